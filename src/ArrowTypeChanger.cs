/*
 * In the shop it shows only the chosen arrow model and returns it. Elsewhere it gives the default
 * arrow the chosen model's material.
 */
using UnityEngine;

public class ArrowTypeChanger : MonoBehaviour
{
    public GameObject[] arrows;
    public GameObject arrowDefault;

    public GameObject ChangeArrow (int index, bool isShop)
    {
        if (isShop) {
            for (int i = 0; i < arrows.Length; i++) {
                arrows [i].SetActiveRecursively (i == index);
            }
            return arrows [index];
        }
        arrowDefault.GetComponent<Renderer> ().material = arrows [index].GetComponent<Renderer> ().material;
        return arrowDefault;
    }
}
