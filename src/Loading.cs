/*
 * Loads scene 2 when the pending scene is 3, otherwise scene 1.
 */
using UnityEngine;

public class Loading : MonoBehaviour {
	void Start(){
		Application.LoadLevel(GameHelper.NEXTSCENE == 3 ? 2 : 1);
	}
}
