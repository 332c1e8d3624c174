using UnityEngine;

// counts the coins of the online game's result up on the child label "Label"
public class CoinEffect : MonoBehaviour
{
    private UILabel label;
    private int coin;
    private float duration = 1f;
    private float timer;

    void Awake ()
    {
        label = transform.Find ("Label").GetComponent<UILabel> ();
    }

    public void Init (bool countUp, int coin, float duration, bool loop, Transform from, Transform to, bool fromShown, bool toShown)
    {
        this.coin = coin;
        this.duration = duration;
        timer = 0;
    }

    void Update ()
    {
        timer += Time.deltaTime;
        label.text = string.Empty + (int)(coin * Mathf.Clamp01 (timer / duration));
    }
}
