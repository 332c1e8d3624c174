using UnityEngine;

// Hides what the character holds in the game (bow, arrow) while the shop shows it.
public class PlayerPartHider : MonoBehaviour {
	public GameObject[] parts;

	public void HideParts(){
		foreach(GameObject part in parts){
			part.SetActive(false);
		}
	}
}
