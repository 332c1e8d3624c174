/*
 * Debug on-screen buttons for three snow effects: each named button activates its effect and
 * deactivates the other two, and Close deactivates all three.
 */
using UnityEngine;

public class Snow : MonoBehaviour {
	
	public GameObject Blizzard;
	
	public GameObject FastSnow;
	
	public GameObject FluffySnow;
	
	void OnGUI(){
		if(GUILayout.Button("Blizzard")){
			Blizzard.SetActiveRecursively(true);
			FastSnow.SetActiveRecursively(false);
			FluffySnow.SetActiveRecursively(false);
		}
		if(GUILayout.Button("FastSnow")){
			FastSnow.SetActiveRecursively(true);
			Blizzard.SetActiveRecursively(false);
			FluffySnow.SetActiveRecursively(false);
		}
		if(GUILayout.Button("FluffySnow")){
			FluffySnow.SetActiveRecursively(true);
			Blizzard.SetActiveRecursively(false);
			FastSnow.SetActiveRecursively(false);
		}
		if(GUILayout.Button("Close")){
			Blizzard.SetActiveRecursively(false);
			FastSnow.SetActiveRecursively(false);
			FluffySnow.SetActiveRecursively(false);
		}
	}
	
	/// <summary>
	/// All effects start inactive until a button is pressed.
	/// </summary>
	void Start () {
		Blizzard.SetActiveRecursively(false);
		FastSnow.SetActiveRecursively(false);
		FluffySnow.SetActiveRecursively(false);
	}
}
