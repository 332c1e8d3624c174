/*
 * Switches the player's bow so that only the bow at index stays active, and moves aiming to the
 * matching sign (index 0 uses sign1).
 */
using UnityEngine;

public class PlayerChangeEquiptment : MonoBehaviour
{
    public GameObject[] bows;
    public GameObject bowDefault;
    public int bowIndex;

    public void ChangeBow (int index)
    {
        for (int i = 0; i < bows.Length; i++) {
            bows [i].SetActiveRecursively (i == index);
        }
        bowIndex = index;
        PlayerAiming.Instance ().SetAimingSignTransform (bowDefault.transform.FindChild ("sign" + (index + 1)));
    }
}
