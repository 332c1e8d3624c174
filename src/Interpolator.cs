/*
 * Linear interpolation from one value to another over a set duration, advanced by frame time.
 */
using UnityEngine;

public class Interpolator {
	public enum EaseType {
		Linear
	}

	private float from;
	private float to;
	private float duration;
	private float time;

	public static Interpolator CREATE(EaseType type, float from, float to, float duration){
		Interpolator interpolator = new Interpolator();
		interpolator.Init(from, to, duration);
		return interpolator;
	}

	public void Init(float from, float to, float duration){
		this.from = from;
		this.to = to;
		this.duration = duration;
		time = 0;
	}

	public void Update(){
		Update(Time.deltaTime);
	}

	public void Update(float deltaTime){
		// The time is clamped to the duration, so Get stops at "to". For example, 0 to 10 over 2 s
		// gives 2.5 after 0.5 s.
		time = Mathf.Min(time + deltaTime, duration);
	}

	public float Get(){
		return from + (to - from) * time / duration;
	}

	public bool IsCompleted(){
		return time >= duration;
	}
}
