// Stand-in for UnityEngine.Debug (Unity 4): the console, printed through Host.Out as `[log]`, `[warning]`
// and `[error]` lines.
namespace UnityEngine {
	public static class Debug {
		public static void Log (object message) {
			Host.Out.WriteLine("[log] " + message);
		}

		public static void LogWarning (object message) {
			Host.Out.WriteLine("[warning] " + message);
		}

		public static void LogError (object message) {
			Host.Out.WriteLine("[error] " + message);
		}
	}
}
