/// <summary>
/// Ids shared by the whole game: build platforms, game states (the targets of
/// GameManager.LoadNextScene), scene names, languages, in-app features and characters.
/// </summary>
public class Constants {
	
	// build platforms, the values of GameManager.CURRENT_BUILDPLATFORM
	public enum BUILD_PLATFORM {
		iOS_FREE = 100,
		iOS_FULL = 150,
		ANDROID_FREE = 200,
		ANDROID_FULL = 250,
		OUYA = 300,
		GAMESTICK = 320,
		AMAZON_CONSOLE = 340,
		PC_ONE = 400,
		PC_TWO = 450,
		PS3 = 500
	}
	
	// game states, the targets of GameManager.LoadNextScene
	public enum GAMESTATE {
		MAINMENU = 100,
		RULES = 200,
		WEAPONS = 300,
		LOAD_CHAR_SELECT = 500,
		LOAD_FIRST_ROUND = 900,
		INGAME = 1000,
		RESULTS = 1100,
		DONATEMENU = 1200
	}
	
	// scene names
	public const string GLOBAL_MAIN_MENU = "MainMenu";
	public const string GLOBAL_RULES_MENU = "RulesMenu";
	public const string GLOBAL_WEAPONS_MENU = "WeaponsMenu";
	public const string GLOBAL_DONATE_MENU = "DonateMenu";
	public const string GLOBAL_CHARACTER_MENU = "CharacterMenu";
	public const string GLOBAL_LOADGAME_SCENE = "LoadGame";
	public const string GLOBAL_MAIN_SCENE = "MainScene";
	public const string GLOBAL_RESULT_SCENE = "ResultScene";
	
	// languages, the values SaveGame stores
	public const int LANG_ENGLISH = 6000;
	public const int LANG_GERMAN = 6001;
	public const int LANG_FRENCH = 6002;
	public const int LANG_RUSSIAN = 6003;
	public const int LANG_DUTCH = 6004;
	public const int LANG_JAPANESE = 6005;
	
	// features, see GameManager.IsFeatureEnabledOnCurrentPlatform
	public const int IAP_CHAR_FREE = 5000;
	public const int IAP_CHAR_PREMIUM = 5001;
	public const int IAP_CHAR_SPECIAL = 5002;
	public const int IAP_INAPP_NO_AD = 5003;
	public const int IAP_MULTIPLAYER_BLUETOOTH_WIFI = 5004;
	
	// characters, the index chosen in the character selection
	public const int CHAR_CAPTAIN_GRITT = 0;
	public const int CHAR_POLLY_DEVEAUX = 1;
	public const int CHAR_P30 = 2;
	public const int CHAR_SKIP_SMALLMAN = 3;
}
