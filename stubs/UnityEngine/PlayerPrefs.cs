// Stand-in for UnityEngine.PlayerPrefs (Unity 4): saved ints (the only kind the game keeps), kept in a text
// file in the working folder (one `i<TAB>key<TAB>value` line each), written on every change and read on first use.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine {
	public static class PlayerPrefs {
		public static string FilePath = "PlayerPrefs.prefs";
		static Dictionary<string, int> s_Values;

		// Stand-in only: forgets the values read, so the next access reads the file again.
		public static void Reload () {
			s_Values = null;
		}

		static Dictionary<string, int> Values {
			get {
				if (s_Values == null)
					Read();
				return s_Values;
			}
		}

		public static int GetInt (string key) {
			int value;
			return Values.TryGetValue(key, out value) ? value : 0;
		}

		public static void SetInt (string key, int value) {
			Values[key] = value;
			Save();
		}

		public static bool HasKey (string key) {
			return Values.ContainsKey(key);
		}

		static void Save () {
			StringBuilder text = new StringBuilder();
			foreach (KeyValuePair<string, int> pair in Values)
				text.Append("i\t").Append(Escape(pair.Key)).Append('\t').Append(pair.Value.ToString(CultureInfo.InvariantCulture)).Append('\n');
			File.WriteAllText(FilePath, text.ToString());
		}

		static void Read () {
			s_Values = new Dictionary<string, int>();
			if (!File.Exists(FilePath))
				return;
			foreach (string line in File.ReadAllLines(FilePath)) {
				string[] parts = line.Split('\t');
				if (parts.Length == 3 && parts[0] == "i")
					s_Values[Unescape(parts[1])] = int.Parse(parts[2], CultureInfo.InvariantCulture);
			}
		}

		static string Escape (string s) {
			return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");
		}

		static string Unescape (string s) {
			StringBuilder result = new StringBuilder();
			for (int i = 0; i < s.Length; i++) {
				char c = s[i];
				if (c == '\\' && i + 1 < s.Length) {
					i++;
					c = s[i] == 't' ? '\t' : s[i] == 'n' ? '\n' : s[i] == 'r' ? '\r' : s[i];
				}
				result.Append(c);
			}
			return result.ToString();
		}
	}
}
