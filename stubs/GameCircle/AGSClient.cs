// Stand-in for Amazon GameCircle's AGSClient. Compile-only for now: the service is never ready and
// its events never fire.
using System;

public static class AGSClient {
	public static event Action ServiceReadyEvent;
	public static event Action<string> ServiceNotReadyEvent;

	public static bool IsServiceReady () {
		return false;
	}

	public static void Init (bool supportsLeaderboards, bool supportsAchievements, bool supportsWhispersync) {
	}
}
