/*
 * Keeps one of several scene settings active at a time and reports the current index and that
 * setting's first EffectCloud. The instance is set in Awake and found lazily otherwise.
 */
using UnityEngine;

// the five scene settings of the game scene; one is shown at a time
public class SceneManager : MonoBehaviour {
	public GameObject[] scenes;
	private int sceneIndex;
	private static SceneManager instance;

	public static SceneManager Instance(){
		if(instance == null){
			instance = FindObjectOfType<SceneManager>();
		}
		return instance;
	}

	void Awake(){
		instance = this;
	}

	public void FirstSceneSet(){
		SetScene(0);
	}

	public void SetScene(int level){
		// Out-of-range levels are clamped: with five scenes, 7 selects index 4 and -2 selects 0.
		sceneIndex = Mathf.Clamp(level, 0, scenes.Length - 1);
		for(int i = 0; i < scenes.Length; i++){
			scenes[i].SetActiveRecursively(i == sceneIndex);
		}
	}

	public int GetSceneIndex(){
		return sceneIndex;
	}

	public EffectCloud GetEffectCloud(){
		EffectCloud[] clouds = scenes[sceneIndex].GetComponentsInChildren<EffectCloud>();
		return clouds.Length > 0 ? clouds[0] : null;
	}
}
