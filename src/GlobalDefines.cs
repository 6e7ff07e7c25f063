using UnityEngine;

/// <summary>
/// Platform, language, setting, weapon and wall ids used across the game, the arena's wall
/// layout, the menu sounds, and the helpers that turn angles and positions into the eight
/// directions (0 is none, 1 to 8 run clockwise from north).
/// </summary>
public class GlobalDefines {
	
	/// <summary>
	/// Menu features, as the ids GameManager.IsFeatureEnabledOnCurrentPlatform knows.
	/// </summary>
	public static class Features {
		public const int SINGLEPLAYER = Constants.IAP_CHAR_FREE;
		public const int LOCAL_MULTITPLAYER = Constants.IAP_CHAR_PREMIUM;
		public const int LOCALMUTLIPLAYER_2_4_PLAYERS = Constants.IAP_CHAR_SPECIAL;
		public const int NETWORK_MULTIPLAYER = Constants.IAP_MULTIPLAYER_BLUETOOTH_WIFI;
	}
	
	// platforms (Tolex is the Amazon console)
	public const int OUYA = (int)Constants.BUILD_PLATFORM.OUYA;
	public const int TOLEX = (int)Constants.BUILD_PLATFORM.AMAZON_CONSOLE;
	public const int GPLAY = (int)Constants.BUILD_PLATFORM.ANDROID_FREE;
	
	// languages
	public const int ENGLISH = Constants.LANG_ENGLISH;
	public const int GERMAN = Constants.LANG_GERMAN;
	public const int FRENCH = Constants.LANG_FRENCH;
	public const int RUSSIAN = Constants.LANG_RUSSIAN;
	public const int DUTCH = Constants.LANG_DUTCH;
	public const int JAPANESE = Constants.LANG_JAPANESE;
	
	public const int MAX_NUMBER_OF_PLAYERS = 4;
	
	// level settings
	public const int SETTING_LAB = IngameConstants.SETTING_LABORATORY;
	public const int SETTING_MANSION = IngameConstants.SETTING_MANSION;
	public const int SETTING_FOREST = IngameConstants.SETTING_FOREST;
	
	// Weapons. Items, weapon states and bullet types use the same ids: 1 is the stun grenade,
	// 2 the freeze gun, 6 the bait gun; torch and laser act at once and are never held.
	public const int WEAPON_NOWEAPON = 0;
	public const int WEAPON_STUNGUN = 1;
	public const int WEAPON_ASSAULTRIFLE = 2;
	public const int WEAPON_SUPERSTRENGTH = 3;
	public const int WEAPON_MONSTER = 4;
	public const int WEAPON_TORCH = 5;
	public const int WEAPON_BAIT = 6;
	public const int WEAPON_LASER = 7;
	
	// walls
	public const int WALL_TYPE_UP = 0;
	public const int WALL_TYPE_RIGHT = 1;
	public const int WALL_TYPE_DOWN = 2;
	public const int WALL_TYPE_LEFT = 3;
	
	// Start positions of the wall centres on the 1280 by 720 field. The walls are 336 thick, so
	// their inner edges start 40 units inside the field.
	public static readonly Vector3 INGAME_WALL_POSITION_UP = new Vector3(640f, 864f, -1f);
	public static readonly Vector3 INGAME_WALL_POSITION_RIGHT = new Vector3(1408f, 360f, -1f);
	public static readonly Vector3 INGAME_WALL_POSITION_DOWN = new Vector3(640f, -108f, -1f);
	public static readonly Vector3 INGAME_WALL_POSITION_LEFT = new Vector3(-128f, 360f, -1f);
	
	// How far the walls move in, 30 seconds at their speeds of 6 and 5 units a second.
	public const float INGAME_WALL_MOVEMENT_X = 180f;
	public const float INGAME_WALL_MOVEMENT_Y = 150f;
	
	// sound resources
	public const string MAINMENU_THEME = "MainMenu";
	public const string MENU_SELECT_SFX = "menu select";
	
	/// <summary>
	/// The donation screen uses the OUYA store, so only the OUYA build offers it.
	/// </summary>
	public static bool DonationEnabled () {
		return GameManager.Instance.CURRENT_BUILDPLATFORM == OUYA;
	}
	
	/// <summary>
	/// Angle in degrees of the line from one point to another: 0 is east, counter-clockwise is
	/// positive, from -180 to 180.
	/// </summary>
	public static float Angle (Vector2 from, Vector2 to) {
		return Mathf.Atan2(to.y - from.y, to.x - from.x) * 180f / Mathf.PI;
	}
	
	/// <summary>
	/// The nearest of the eight directions to an angle given as Angle gives it; never 0.
	/// </summary>
	public static int GetAngleDirection (float angle) {
		// degrees clockwise from north, 0 to 360
		float fromNorth = (90f - angle) % 360f;
		if (fromNorth < 0f) {
			fromNorth += 360f;
		}
		// each direction covers 45 degrees centred on it
		return ((int)((fromNorth + 22.5f) / 45f)) % 8 + 1;
	}
	
	public static int GetDirectionTowards (Vector2 from, Vector2 to) {
		return GetAngleDirection(Angle(from, to));
	}
	
	/// <summary>
	/// The direction turned by 180 degrees; no direction stays no direction.
	/// </summary>
	public static int GetOppositeDirection (int direction) {
		if (direction < 1 || direction > 8) {
			return GameDefines.INPUT_DIR_NONE;
		}
		return (direction + 3) % 8 + 1;
	}
	
	/// <summary>
	/// The z rotation that turns a sprite drawn facing north to face the direction. Positive z
	/// turns counter-clockwise, so the clockwise directions give negative angles.
	/// </summary>
	public static float GetDirectionAngle (int direction) {
		if (direction < 1 || direction > 8) {
			return 0f;
		}
		float angle = -45f * (direction - 1);
		// west is 90 rather than -270
		if (angle < -180f) {
			angle += 360f;
		}
		return angle;
	}
}
