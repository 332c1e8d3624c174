using UnityEngine;

// the VS online score board: each side's name, round scores and total, kept up to date while it is shown
public class ScoreBoard : MonoBehaviour
{
    void Update()
    {
        for (int side = 0; side < 2; side++)
        {
            Transform row = transform.Find("side" + side);
            row.Find("name").GetComponent<UILabel>().text = ItemManager.Instance().GetName(side);
            for (int round = 0; round < 5; round++)
            {
                row.Find("round" + round).GetComponent<UILabel>().text = string.Empty + GameVar.scoreArray[side, round];
            }
            row.Find("total").GetComponent<UILabel>().text = string.Empty + GameVar.GetTotalScore(side);
        }
    }
}
