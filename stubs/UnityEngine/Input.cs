// Stand-in for UnityEngine.Input (Unity 4): keys, mouse, touch count, pads 1 to 4 and axes. The host sets
// what is held (stand-in-only setters below); each frame takes that as its state, so GetKeyDown is true in
// the first frame of a hold.
using System.Collections.Generic;

namespace UnityEngine {
	public static class Input {
		static HashSet<KeyCode> s_Held = new HashSet<KeyCode>();
		static HashSet<KeyCode> s_Now = new HashSet<KeyCode>();
		static HashSet<KeyCode> s_Before = new HashSet<KeyCode>();
		static bool s_MouseHeld;
		static bool s_MouseNow;
		static Vector3 s_MousePositionHeld;
		static Vector3 s_MousePosition;
		static readonly Dictionary<string, float> s_Axes = new Dictionary<string, float>();
		static readonly List<string> s_Joysticks = new List<string>();

		// Stand-in only: the keys held during the coming frames (replaces the previous set).
		public static void SetHeld (IEnumerable<KeyCode> keys) {
			s_Held = new HashSet<KeyCode>(keys);
		}

		// Stand-in only: an axis value from now on (pads: "Joy{n} X" right positive, "Joy{n} Y" up positive).
		public static void SetAxis (string name, float value) {
			s_Axes[name] = value;
		}

		// Stand-in only: the mouse button (and one touch) held or not, at a screen position (pixels, y up).
		public static void SetMouse (bool held, Vector3 position) {
			s_MouseHeld = held;
			s_MousePositionHeld = position;
		}

		// Stand-in only: a pad plugged in; it is listed by GetJoystickNames.
		public static void PlugJoystick (string name) {
			s_Joysticks.Add(name);
		}

		internal static void ResetAll () {
			s_Held = new HashSet<KeyCode>();
			s_Now = new HashSet<KeyCode>();
			s_Before = new HashSet<KeyCode>();
			s_MouseHeld = s_MouseNow = false;
			s_MousePositionHeld = s_MousePosition = Vector3.zero;
			s_Axes.Clear();
			s_Joysticks.Clear();
		}

		internal static void NextFrame () {
			s_Before = s_Now;
			s_Now = new HashSet<KeyCode>(s_Held);
			s_MouseNow = s_MouseHeld;
			s_MousePosition = s_MousePositionHeld;
			if (s_MouseNow)
				s_Now.Add(KeyCode.Mouse0);
		}

		// JoystickButtonN is held when any pad holds button N; a bare JoystickButtonN from the host counts as pad 1's.
		static bool IsHeld (HashSet<KeyCode> keys, KeyCode key) {
			if (keys.Contains(key))
				return true;
			int code = (int)key;
			if (code >= (int)KeyCode.JoystickButton0 && code <= (int)KeyCode.JoystickButton19) {
				int button = code - (int)KeyCode.JoystickButton0;
				for (int pad = 0; pad < 4; pad++) {
					if (keys.Contains((KeyCode)((int)KeyCode.Joystick1Button0 + pad * 20 + button)))
						return true;
				}
			} else if (code >= (int)KeyCode.Joystick1Button0 && code <= (int)KeyCode.Joystick1Button19) {
				return keys.Contains((KeyCode)(code - (int)KeyCode.Joystick1Button0 + (int)KeyCode.JoystickButton0));
			}
			return false;
		}

		public static bool GetKey (KeyCode key) {
			return IsHeld(s_Now, key);
		}

		public static bool GetKeyDown (KeyCode key) {
			return IsHeld(s_Now, key) && !IsHeld(s_Before, key);
		}

		public static bool GetMouseButton (int button) {
			return button == 0 && s_MouseNow;
		}

		public static Vector3 mousePosition {
			get { return s_MousePosition; }
		}

		public static int touchCount {
			get { return s_MouseNow ? 1 : 0; }
		}

		public static string[] GetJoystickNames () {
			return s_Joysticks.ToArray();
		}

		public static float GetAxisRaw (string axisName) {
			float value;
			return s_Axes.TryGetValue(axisName, out value) ? value : 0f;
		}
	}
}
