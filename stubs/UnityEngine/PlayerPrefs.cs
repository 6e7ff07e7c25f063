// Stand-in for UnityEngine.PlayerPrefs (Unity 4): saved ints, floats and strings, kept in a text file in the
// working folder (one `type<TAB>key<TAB>value` line each), written on every change and read on first use.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine {
	public static class PlayerPrefs {
		public static string FilePath = "PlayerPrefs.prefs";
		static Dictionary<string, object> s_Values;

		// Stand-in only: forgets the values read, so the next access reads the file again.
		public static void Reload () {
			s_Values = null;
		}

		static Dictionary<string, object> Values {
			get {
				if (s_Values == null)
					Read();
				return s_Values;
			}
		}

		public static int GetInt (string key) { return GetInt(key, 0); }
		public static int GetInt (string key, int defaultValue) { return Get(key, defaultValue); }
		public static float GetFloat (string key) { return GetFloat(key, 0f); }
		public static float GetFloat (string key, float defaultValue) { return Get(key, defaultValue); }
		public static string GetString (string key) { return GetString(key, ""); }
		public static string GetString (string key, string defaultValue) { return Get(key, defaultValue); }

		static T Get<T> (string key, T defaultValue) {
			object value;
			if (Values.TryGetValue(key, out value) && value is T)
				return (T)value;
			return defaultValue;
		}

		public static void SetInt (string key, int value) { Set(key, value); }
		public static void SetFloat (string key, float value) { Set(key, value); }
		public static void SetString (string key, string value) { Set(key, value); }

		static void Set (string key, object value) {
			Values[key] = value;
			Save();
		}

		public static bool HasKey (string key) {
			return Values.ContainsKey(key);
		}

		public static void DeleteKey (string key) {
			if (Values.Remove(key))
				Save();
		}

		public static void DeleteAll () {
			Values.Clear();
			Save();
		}

		public static void Save () {
			StringBuilder text = new StringBuilder();
			foreach (KeyValuePair<string, object> pair in Values) {
				string type = pair.Value is int ? "i" : pair.Value is float ? "f" : "s";
				string value = pair.Value is float ? ((float)pair.Value).ToString("R", CultureInfo.InvariantCulture) : Convert.ToString(pair.Value, CultureInfo.InvariantCulture);
				text.Append(type).Append('\t').Append(Escape(pair.Key)).Append('\t').Append(Escape(value)).Append('\n');
			}
			File.WriteAllText(FilePath, text.ToString());
		}

		static void Read () {
			s_Values = new Dictionary<string, object>();
			if (!File.Exists(FilePath))
				return;
			foreach (string line in File.ReadAllLines(FilePath)) {
				string[] parts = line.Split('\t');
				if (parts.Length != 3)
					continue;
				string key = Unescape(parts[1]);
				string value = Unescape(parts[2]);
				if (parts[0] == "i")
					s_Values[key] = int.Parse(value, CultureInfo.InvariantCulture);
				else if (parts[0] == "f")
					s_Values[key] = float.Parse(value, CultureInfo.InvariantCulture);
				else
					s_Values[key] = value;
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
