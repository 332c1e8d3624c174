using UnityEngine;

// The bridge to the phone. There is no device here: analytics and feature views go to the log,
// full-screen ads and rating to the RiseSdk stand-in, chat to the own chat bubble.
public class Platform {
	private static Platform instance;

	public static Platform Instance(){
		if(instance == null){
			instance = new Platform();
		}
		return instance;
	}

	public void TextMessage(string msg){
		PlayerAiming.Instance().ShowChatByText(msg, true);
	}

	public static void HideFeatureView(){
		Debug.Log("Platform: hide feature view");
	}

	public static void ShowFeatureView(){
		Debug.Log("Platform: show feature view");
	}

	public static void FlurryLogEvent(int eventId){
		Debug.Log("Platform: event " + eventId);
	}

	public static void Rating(){
		RiseSdk.Instance.Rate();
	}

	public static void ShowOriginalDialog(int dialogId){
		Debug.Log("Platform: dialog " + dialogId);
	}

	public static void ShowFullScreenSmall(){
		RiseSdk.Instance.ShowAd("passlevel");
	}

	public static long GetServerTime(){
		return ItemManager.server_time;
	}
}
