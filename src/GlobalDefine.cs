/*
 * Converts the screen's aspect into the UI width, with the UI height fixed at 640.
 */
using UnityEngine;

public class GlobalDefine {
	public const int NGUI_HEIGHT = 640;

	public static void init(){
		GameHelper.nguiWidth = Screen.width * NGUI_HEIGHT / Screen.height;
	}
}
