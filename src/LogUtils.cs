/*
 * One static method passes its message straight to Debug.Log.
 */
using UnityEngine;

public class LogUtils {
	public static void w(string msg){
		Debug.Log(msg);
	}
}
