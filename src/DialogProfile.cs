/*
 * Shows a player's name, level, wins and head icon. The "who" index selects ItemManager's player
 * slot: 0 is self and 1 is the opponent. The achievements button is shown only when Init was given
 * a callback, and pressing it runs that callback. The close button dismisses the dialog.
 */
using UnityEngine;

public class DialogProfile : MonoBehaviour, OnButtonClickListener
{
    public UILabel textName;
    public UILabel textLevel;
    public UILabel textWins;
    public UISprite head;
    public GameObject buttonAchievements;
    public GameObject buttonClose;
    EventDelegate onAchievement;

    void Awake()
    {
        GameHelper.InitButtonClickListener(buttonAchievements, 0, this);
        GameHelper.InitButtonClickListener(buttonClose, 1, this);
    }

    void OnEnable()
    {
        // Visibility follows the callback from the most recent Init, so Init must run before the
        // dialog is activated for the button to match.
        buttonAchievements.SetActive(onAchievement != null);
    }

    public void Init(int who, EventDelegate onAchievement)
    {
        ItemManager manager = ItemManager.Instance();
        this.onAchievement = onAchievement;
        textName.text = manager.GetName(who);
        textLevel.text = "Lv." + manager.GetLevel(who);
        textWins.text = "Wins: " + manager.GetPlayer(who).wins;
        head.spriteName = "head" + manager.GetIconIndex(who);
    }

    public void OnButtonClick(int buttonId)
    {
        if (buttonId == 0)
        {
            onAchievement.Execute();
        }
        else
        {
            GameHelper.DismissDialog(this);
        }
    }
}
