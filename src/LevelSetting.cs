/// <summary>
/// The level settings, by the values of IngameConstants.
/// </summary>
public enum LevelSetting {
	LAB = IngameConstants.SETTING_LABORATORY,
	MANSION = IngameConstants.SETTING_MANSION,
	FOREST = IngameConstants.SETTING_FOREST
}
