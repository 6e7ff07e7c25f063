// Stand-in for the Flurry Android plugin's FlurryAndroid (analytics sessions). Compile-only for now:
// sessions are not recorded.
public static class FlurryAndroid {
	public static void onStartSession (string apiKey, bool enableTestAds, bool enableLogging) {
	}

	public static void onEndSession () {
	}
}
