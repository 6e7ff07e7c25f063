// Stand-in for UnityEngine.Random (Unity 4): Range(int,int) excludes the top, Range(float,float) includes
// it, value lies in [0,1]. Deterministic: a System.Random seeded with `seed` (1 unless set).
namespace UnityEngine {
	public static class Random {
		internal const int DefaultSeed = 1;
		static int s_Seed = DefaultSeed;
		static System.Random s_Random = new System.Random(DefaultSeed);

		public static int seed {
			get { return s_Seed; }
			set {
				s_Seed = value;
				s_Random = new System.Random(value);
			}
		}

		// In [0,1], both ends included.
		public static float value {
			get { return (float)(s_Random.Next(0, 16777217) / 16777216.0); }
		}

		public static int Range (int min, int max) {
			if (max <= min)
				return min;
			return s_Random.Next(min, max);
		}

		public static float Range (float min, float max) {
			return min + (max - min) * value;
		}
	}
}
