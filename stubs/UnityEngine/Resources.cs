// Stand-in for UnityEngine.Resources and TextAsset (Unity 4): assets read from the Resources folder beside
// the build. A `.txt` file gives a TextAsset; any other file (a blank placeholder) gives a blank asset of the
// asked type, an AudioClip when none is asked; no file gives null.
using System;
using System.IO;

namespace UnityEngine {
	public static class Resources {
		public static Object Load (string path) {
			return Load(path, null);
		}

		public static Object Load (string path, Type systemTypeInstance) {
			string file = FindFile(path);
			if (file == null)
				return null;
			string name = Path.GetFileNameWithoutExtension(file);
			Object asset;
			if (Path.GetExtension(file).ToLowerInvariant() == ".txt")
				asset = new TextAsset(File.ReadAllText(file));
			else if (systemTypeInstance == null || systemTypeInstance == typeof(AudioClip))
				asset = new AudioClip();
			else
				asset = (Object)Activator.CreateInstance(systemTypeInstance, true);
			if (systemTypeInstance != null && !systemTypeInstance.IsInstanceOfType(asset))
				return null;
			asset.name = name;
			return asset;
		}

		public static void UnloadUnusedAssets () {
		}

		static string FindFile (string path) {
			string root = Path.Combine(AppContext.BaseDirectory, "Resources");
			string folder = Path.Combine(root, Path.GetDirectoryName(path) ?? "");
			string wanted = Path.GetFileName(path);
			if (!Directory.Exists(folder))
				return null;
			string loose = null;
			foreach (string file in Directory.GetFiles(folder)) {
				string name = Path.GetFileNameWithoutExtension(file);
				if (name == wanted)
					return file;
				if (loose == null && string.Equals(name, wanted, StringComparison.OrdinalIgnoreCase))
					loose = file;
			}
			return loose;
		}
	}

	public class TextAsset : Object {
		string m_Text;

		public TextAsset () : this("") {
		}

		internal TextAsset (string text) {
			m_Text = text;
		}

		public string text {
			get { return m_Text; }
		}
	}
}
