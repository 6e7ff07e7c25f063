// Stand-in for UnityEngine.Time (Unity 4): a fixed step of 1/60 s a frame, advanced by Host.Frame.
namespace UnityEngine {
	public static class Time {
		public const float Step = 1f / 60f;
		static int s_FrameCount;

		public static float time {
			get { return s_FrameCount * Step; }
		}

		public static float deltaTime {
			get { return Step; }
		}

		public static float fixedDeltaTime {
			get { return Step; }
		}

		public static int frameCount {
			get { return s_FrameCount; }
		}

		internal static void Advance () {
			s_FrameCount++;
		}

		internal static void Reset () {
			s_FrameCount = 0;
		}
	}
}
