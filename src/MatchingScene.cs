using UnityEngine;

// The matching stage of the online stage screen: the wheel of heads rolls until the opponent is found.
public class MatchingScene : MonoBehaviour
{
    public Wheel wheel;
    public UILabel textName;
    public UILabel textLevel;
    bool rolling;

    void OnEnable()
    {
        rolling = false;
        textName.text = "Matching...";
        textLevel.text = "";
    }

    void Update()
    {
        if (!rolling)
        {
            rolling = true;
            wheel.StartRolling(100000f, 0, Wheel.STATE_PRE);
        }
    }

    public void ShowResult()
    {
        ItemManager manager = ItemManager.Instance();
        wheel.SetResult(manager.GetIconIndex(1));
        textName.text = manager.GetName(1);
        textLevel.text = "Lv." + manager.GetLevel(1);
        Invoke("StartGame", 2f);
    }

    void StartGame()
    {
        GameHelper.GotoGameScene(GameMode.VsOnline);
    }
}
