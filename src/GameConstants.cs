/// <summary>
/// The scenes IngameLogic asks for after a round. They are game states of Constants.GAMESTATE:
/// the results after each round, the arena again for the next round in the same setting, and the
/// loading scene when the setting changes.
/// </summary>
public class GameConstants {
	public const int GAMESTATE_LEVELSELECT = (int)Constants.GAMESTATE.RESULTS;
	public const int GAMESTATE_MONSTER_INTRO = (int)Constants.GAMESTATE.INGAME;
	public const int GAMESTATE_INGAME_LOADING = (int)Constants.GAMESTATE.LOAD_FIRST_ROUND;
}
