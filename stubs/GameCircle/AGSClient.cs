// Stand-in for Amazon GameCircle's AGSClient. It never reaches a real service and has no sign-in: Init
// prints a `[gamecircle]` line and the stand-in service is ready from then on (ServiceReadyEvent is
// raised at once). Before Init it is not ready. Each run starts not ready, with no handlers.
using System;
using UnityEngine;

public static class AGSClient {
	public static event Action ServiceReadyEvent;
	public static event Action<string> ServiceNotReadyEvent;

	static bool s_Ready;

	static AGSClient () {
		Host.ResetHooks.Add(() => {
			s_Ready = false;
			ServiceReadyEvent = null;
			ServiceNotReadyEvent = null;
		});
	}

	public static bool IsServiceReady () {
		return s_Ready;
	}

	public static void Init (bool enableLogging, bool enableSignIn, bool enableLeaderboards) {
		Host.Out.WriteLine("[gamecircle] init: stand-in service ready (no sign-in, no real service)");
		s_Ready = true;
		if (ServiceReadyEvent != null)
			ServiceReadyEvent();
	}

	// Stand-in only: the line for a call to the service, which fails while it is not ready.
	internal static void Print (string call) {
		Host.Out.WriteLine("[gamecircle] " + call + (s_Ready ? "" : " failed: service not ready"));
	}
}
