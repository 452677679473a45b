// Stand-ins for the StartApp, LeadBolt and Appnext ad SDKs: each call logs the request; no ad is ever shown here.
using UnityEngine;

public static class StartAppWrapper
{
	public static void loadAd() => Debug.Log("StartApp: load ad");
	public static void showAd() => Debug.Log("StartApp: show ad (no ad here)");
}

public static class LeadBoltAds
{
	public static void initialize() => Debug.Log("LeadBolt: initialize");
	public static void loadModuleToCache() => Debug.Log("LeadBolt: load module to cache");
	public static void loadModule() => Debug.Log("LeadBolt: load module (no ad here)");
}

public static class AppnextVideoAndroid
{
	public static void showInterstitial(string placementId, int mode) => Debug.Log("Appnext: show interstitial " + placementId + " (no ad here)");
	public static void cacheInterstitial(string placementId, int mode) => Debug.Log("Appnext: cache interstitial " + placementId);
}
