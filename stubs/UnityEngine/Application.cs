// Stand-in for UnityEngine.Application and SystemLanguage (Unity 4): scene loading (taking effect at the end
// of the frame, see Host.Frame), quitting, and the system language (English here).
namespace UnityEngine {
	public static class Application {
		public static void LoadLevel (string name) {
			Host.RequestLoad(name);
		}

		public static SystemLanguage systemLanguage {
			get { return SystemLanguage.English; }
		}

		public static void Quit () {
			Host.QuitRequested = true;
			Host.Out.WriteLine("[app] quit");
			Host.SendToAll("OnApplicationQuit");
		}
	}

	public enum SystemLanguage {
		Belarusian = 2,
		Dutch = 9,
		English = 10,
		French = 14,
		German = 15,
		Japanese = 22,
		Russian = 30,
		SerboCroatian = 31
	}
}
