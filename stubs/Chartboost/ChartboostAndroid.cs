// Stand-in for the Chartboost Android plugin's ChartboostAndroid (ads). There is no ad network here: init
// keeps the app's keys and prints an `[ads]` line, and each cache request is printed and fetches nothing,
// so the caches stay empty and the game asks again. Before init (builds other than Android) the calls do
// nothing, as the Android plugin does elsewhere. Each run starts uninitialised.
using UnityEngine;

public static class ChartboostAndroid {
	static string s_AppId;

	static ChartboostAndroid () {
		Host.ResetHooks.Add(() => s_AppId = null);
	}

	public static void init (string appId, string appSignature, bool shouldRequestInterstitialsInFirstSession) {
		s_AppId = appId;
		Host.Out.WriteLine("[ads] init " + appId + " " + appSignature);
	}

	public static void cacheInterstitial (string location) {
		Request("interstitial " + (location ?? "Default"));
	}

	// Nothing is ever fetched, so no cache holds an ad.
	public static bool hasCachedInterstitial (string location) {
		return false;
	}

	public static void cacheMoreApps () {
		Request("more apps");
	}

	public static bool hasCachedMoreApps () {
		return false;
	}

	static void Request (string what) {
		if (s_AppId != null)
			Host.Out.WriteLine("[ads] cache " + what + ": no ad network, nothing cached");
	}
}
