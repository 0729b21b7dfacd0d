// Stand-in for the AdMob plug-in (an ad service, not rebuilt): it logs what it is asked; no ad is shown.
using UnityEngine;

public static class AdMob
{
	static bool loaded;
	public static void requestInterstital(string androidId, string iosId) { loaded = true; Debug.Log("AdMob: interstitial loaded (" + androidId + ", " + iosId + ")"); }
	public static void displayInterstital() { Debug.Log(loaded ? "AdMob: interstitial shown" : "AdMob: no interstitial loaded"); loaded = false; }
}
