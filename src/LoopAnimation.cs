using UnityEngine;

// Plays two animations of a shop model one after the other, over and over.
public class LoopAnimation : MonoBehaviour {
	public float length = 2f;
	public string animationName;
	string[] names;
	int current;
	float timer;

	public void SetAnimationNames(string a, string b){
		names = new string[]{a, b};
		current = 0;
		timer = 0;
		animationName = a;
	}

	void Update(){
		if(names == null){
			return;
		}
		timer += Time.deltaTime;
		if(timer >= length){
			timer = 0;
			current = 1 - current;
			animationName = names[current];
		}
	}
}
