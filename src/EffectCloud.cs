using UnityEngine;

// clouds drifting with the wind, wrapping within range of their start
public class EffectCloud : MonoBehaviour {
	public float speed;
	public float range = 30f;
	private float startX;

	void Awake(){
		startX = transform.localPosition.x;
	}

	void Update(){
		Vector3 position = transform.localPosition;
		position.x = startX + Mathf.Repeat(position.x - startX + range + speed * Time.deltaTime, 2 * range) - range;
		transform.localPosition = position;
	}
}
