/*
 * Formats the absolute value of a float to one decimal, and treats a null or whitespace-only
 * string as empty.
 */
using UnityEngine;

public class Utils {
	public static string GetFloatString(float value){
		return Mathf.Abs(value).ToString("0.0");
	}

	public static bool isNull(string s){
		return s == null || s.Trim().Length == 0;
	}
}
