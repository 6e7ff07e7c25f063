// Stand-in for the Flurry Android plugin's FlurryAndroid (analytics sessions). Nothing is sent anywhere:
// starting and ending a session are printed as `[analytics]` lines. Ending with no session open (builds
// other than Android, or a second end) does nothing. Each run starts with no session.
using UnityEngine;

public static class FlurryAndroid {
	static string s_SessionKey;

	static FlurryAndroid () {
		Host.ResetHooks.Add(() => s_SessionKey = null);
	}

	public static void onStartSession (string apiKey, bool enableTestAds, bool enableLogging) {
		s_SessionKey = apiKey;
		Host.Out.WriteLine("[analytics] session start " + apiKey);
	}

	public static void onEndSession () {
		if (s_SessionKey == null)
			return;
		Host.Out.WriteLine("[analytics] session end " + s_SessionKey);
		s_SessionKey = null;
	}
}
