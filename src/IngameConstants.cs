/// <summary>
/// Game modes, player types and level settings of a match.
/// </summary>
public class IngameConstants {
	// game modes
	public const int GAMEMODE_LOCAL_SINGLEPLAYER = 2000;
	public const int GAMEMODE_LOCAL_MULTIPLAYER = 2100;
	public const int GAMEMODE_WIFI_MULTIPLAYER = 2200;
	
	// player types: IngamePlayer treats 0 to 3 as local players and 21 to 23 as computer players
	public const int PLAYERTYPE_LOCAL = 0;
	public const int PLAYERTYPE_LOCAL2 = 1;
	public const int PLAYERTYPE_LOCAL3 = 2;
	public const int PLAYERTYPE_LOCAL4 = 3;
	public const int PLAYERTYPE_COMPUTER = 21;
	public const int PLAYERTYPE_COMPUTER_2 = 22;
	public const int PLAYERTYPE_COMPUTER_3 = 23;
	
	// level settings, 0 to MAX_SETTINGS-1
	public const int SETTING_LABORATORY = 0;
	public const int SETTING_MANSION = 1;
	public const int SETTING_FOREST = 2;
	public const int MIN_SETTINGS = 0;
	public const int MAX_SETTINGS = 3;
}
