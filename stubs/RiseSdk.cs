// Stand-in for the RiseSdk ad and rating SDK: there are no ads or store here; every call only says so in the log.
using UnityEngine;

public class RiseSdk
{
    public static readonly RiseSdk Instance = new RiseSdk();

    public void ShowBanner(int pos) { Debug.Log("RiseSdk: no banner ad here (position " + pos + ")"); }
    public void CloseBanner() { Debug.Log("RiseSdk: no banner ad to close"); }
    public void ShowAd(string tag) { Debug.Log("RiseSdk: no full-screen ad here (" + tag + ")"); }
    public void Rate() { Debug.Log("RiseSdk: no store to rate the game in"); }
}
