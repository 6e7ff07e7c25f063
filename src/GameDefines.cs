/// <summary>
/// Input types, input directions, a build id of the input manager and the item types.
/// </summary>
public class GameDefines {
	// input types
	public const int INPUT_TYPE_VIRTUAL_CONTROLLER_01 = 0;
	public const int INPUT_TYPE_VIRTUAL_CONTROLLER_02 = 1;
	public const int INPUT_TYPE_TOUCH = 2;
	public const int INPUT_TYPE_GAMEPAD_01 = 10;
	public const int INPUT_TYPE_GAMEPAD_02 = 11;
	public const int INPUT_TYPE_GAMEPAD_03 = 12;
	public const int INPUT_TYPE_GAMEPAD_04 = 13;
	public const int INPUT_TYPE_KEYBOARD_01 = 20;
	public const int INPUT_TYPE_KEYBOARD_02 = 21;
	public const int INPUT_TYPE_KEYBOARD_03 = 22;
	public const int INPUT_TYPE_KEYBOARD_04 = 23;
	public const int INPUT_TYPE_PLAYSTATION_A = 30;
	public const int INPUT_TYPE_PLAYSTATION_B = 31;
	public const int INPUT_TYPE_PLAYSTATION_C = 32;
	public const int INPUT_TYPE_PLAYSTATION_D = 33;
	public const int INPUT_TYPE_ARTIFICIAL_INTELLIGENCE = 200;
	public const int INPUT_TYPE_NOT_USED = -1;
	
	// directions: 0 is none, 1 to 8 run clockwise from north
	public const int INPUT_DIR_NONE = 0;
	public const int INPUT_DIR_NORTH = 1;
	public const int INPUT_DIR_NORTH_EAST = 2;
	public const int INPUT_DIR_EAST = 3;
	public const int INPUT_DIR_SOUTH_EAST = 4;
	public const int INPUT_DIR_SOUTH = 5;
	public const int INPUT_DIR_SOUTH_WEST = 6;
	public const int INPUT_DIR_WEST = 7;
	public const int INPUT_DIR_NORTH_WEST = 8;
	
	// A build id of IngameInputManager.GetInputType that is no platform.
	public const int BUILD_ANDROID_GOOGLE_PLAY_AMAZON_OUYA = 600;
	
	// Item types are the weapon ids of GlobalDefines. New items are rolled in [GRENADE, MAX).
	public const int ING_ITEM_TYPE_PROPERTY_GRENADE = GlobalDefines.WEAPON_STUNGUN;
	public const int ING_ITEM_TYPE_PROPERTY_ICE_CANNON = GlobalDefines.WEAPON_ASSAULTRIFLE;
	public const int ING_ITEM_TYPE_PROPERTY_GRAVE_DIGGER = GlobalDefines.WEAPON_SUPERSTRENGTH;
	public const int ING_ITEM_TYPE_PROPERTY_POISON_FOG = GlobalDefines.WEAPON_MONSTER;
	public const int ING_ITEM_TYPE_PROPERTY_EAGLE_EYE = GlobalDefines.WEAPON_TORCH;
	public const int ING_ITEM_TYPE_PROPERTY_BAIT = GlobalDefines.WEAPON_BAIT;
	public const int ING_ITEM_TYPE_PROPERTY_MONSTER_SPAWN = GlobalDefines.WEAPON_LASER;
	public const int ING_ITEM_TYPE_PROPERTY_MAX = GlobalDefines.WEAPON_LASER + 1;
}
