// Stand-in for UnityEngine.Mathf (Unity 4): float maths.
using System;

namespace UnityEngine {
	public static class Mathf {
		public const float PI = 3.14159274f;

		public static float Ceil (float f) { return (float)Math.Ceiling(f); }
		public static float Atan2 (float y, float x) { return (float)Math.Atan2(y, x); }
		public static float Max (float a, float b) { return Math.Max(a, b); }

		/// <summary>
		/// Internal in this stub, while Unity's Mathf.Clamp01 is public.
		/// </summary>
		internal static float Clamp01 (float value) {
			return value < 0f ? 0f : value > 1f ? 1f : value;
		}
	}
}
