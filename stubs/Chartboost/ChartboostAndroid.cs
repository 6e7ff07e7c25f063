// Stand-in for the Chartboost Android plugin's ChartboostAndroid. Compile-only for now: nothing is
// ever cached, so no ad can show.
public static class ChartboostAndroid {
	public static void init (string appId, string appSignature, bool shouldRequestInterstitialsInFirstSession) {
	}

	public static void cacheInterstitial (string location) {
	}

	public static bool hasCachedInterstitial (string location) {
		return false;
	}

	public static void cacheMoreApps () {
	}

	public static bool hasCachedMoreApps () {
		return false;
	}
}
