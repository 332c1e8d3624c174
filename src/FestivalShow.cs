/*
 * Hides this object and its children on Awake unless the game's festival type matches
 * FESTIVAL_TYPE; Show can switch them back on or off later.
 */
using UnityEngine;

public class FestivalShow : MonoBehaviour {
	
	public Festivals FESTIVAL_TYPE = Festivals.Christmas;
	
	void Awake() {
		if (GameHelper.GetFestivalType() != FESTIVAL_TYPE) {
			gameObject.SetActiveRecursively(false);
		}
	}
	public void Show(bool visible){		
	    gameObject.SetActiveRecursively(visible);
	}
}
