/// <summary>
/// Bullet types. A bullet's type is the weapon state of the player who fired it, so these are the
/// weapon ids of GlobalDefines.
/// </summary>
public class IngameWeapon {
	public const int WEAPON_GRENADE = GlobalDefines.WEAPON_STUNGUN;
	public const int WEAPON_TEMPERATURE = GlobalDefines.WEAPON_ASSAULTRIFLE;
	public const int WEAPON_TORCH = GlobalDefines.WEAPON_TORCH;
	public const int WEAPON_BAIT = GlobalDefines.WEAPON_BAIT;
}
