// Stand-in for UnityEngine.Time (Unity 4): a fixed step of 1/60 s a frame, advanced by Host.Frame. Time.time
// counts from the host's last reset (a new run); frameCount goes on across resets and never goes back, as
// Unity's within one process.
namespace UnityEngine {
	public static class Time {
		public const float Step = 1f / 60f;
		static int s_FrameCount;
		static int s_FirstFrame;

		public static float time {
			get { return (s_FrameCount - s_FirstFrame) * Step; }
		}

		public static float deltaTime {
			get { return Step; }
		}

		public static int frameCount {
			get { return s_FrameCount; }
		}

		internal static void Advance () {
			s_FrameCount++;
		}

		internal static void Reset () {
			s_FirstFrame = s_FrameCount;
		}
	}
}
