/*
 * Activates this object, shows only the part at index, and tints that part gray when status is 0
 * and white otherwise.
 */
using UnityEngine;

public class ShopPartShowManager : MonoBehaviour {
	public GameObject[] parts;

	public void ShowPart(int index, int status){
		gameObject.SetActive(true);
		for(int i=0;i<parts.Length;i++){
			parts[i].SetActive(i == index);
		}
		parts[index].GetComponent<Renderer>().material.color = status == 0 ? Color.gray : Color.white;
	}
}
