using UnityEngine;

public class MathUtil {
	public static float RandomRange(float min, float max){
		return Random.Range(min, max);
	}

	// the angle brought into (-180, 180] before clamping, so 350 reads as -10
	public static float ClampAngle(float angle, float min, float max){
		return Mathf.Clamp(Mathf.Repeat(angle + 180f, 360f) - 180f, min, max);
	}

	// unclamped: ratio may leave 0..1
	public static Vector3 LerpX(Vector3 from, Vector3 to, float ratio){
		return from + (to - from) * ratio;
	}
}
