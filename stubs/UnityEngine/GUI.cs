// Stand-in for UnityEngine.GUI, GUILayout and TextAnchor (Unity 4 immediate-mode GUI).
// Nothing is drawn: the texts of labels and buttons drawn in a frame's OnGUI are kept for Host.Show, and
// GUI.Button returns true in the frame the host pressed the button with that label (Host.PressGuiButton).
using System.Collections.Generic;

namespace UnityEngine {
	public static class GUI {
		static readonly List<string> s_Pressed = new List<string>();
		static List<string> s_Drawing = new List<string>();
		static List<string> s_Drawn = new List<string>();
		static Color s_ContentColor = new Color(1f, 1f, 1f, 1f);

		public static Color contentColor {
			get { return s_ContentColor; }
			set { s_ContentColor = value; }
		}

		public static void Label (Rect position, string text) {
			s_Drawing.Add(text);
		}

		// True once for each press of this label the host made for this frame.
		public static bool Button (Rect position, string text) {
			s_Drawing.Add(text);
			return s_Pressed.Remove(text);
		}

		internal static IEnumerable<string> DrawnLabels {
			get { return s_Drawn; }
		}

		internal static void Draw (string text) {
			s_Drawing.Add(text);
		}

		internal static void BeginFrame (List<string> pressed) {
			s_Pressed.Clear();
			s_Pressed.AddRange(pressed);
			s_Drawing = new List<string>();
		}

		internal static void EndFrame () {
			s_Drawn = s_Drawing;
			s_Drawing = new List<string>();
		}

		internal static void Reset () {
			s_Pressed.Clear();
			s_Drawing = new List<string>();
			s_Drawn = new List<string>();
			s_ContentColor = new Color(1f, 1f, 1f, 1f);
		}
	}

	public static class GUILayout {
		public static void BeginArea (Rect screenRect) {
		}

		public static void EndArea () {
		}

		public static void Label (string text) {
			GUI.Draw(text);
		}
	}

	public enum TextAnchor {
		MiddleLeft = 3
	}
}
