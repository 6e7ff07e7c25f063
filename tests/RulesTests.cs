/*
 * Each test builds walls and players by hand on a booted game, not through a round. It checks
 * IngameCollisionDetector's overlap tests and per-axis intersection amounts, the walls' push
 * directions and closing movement, and that SaveGame carries the language and trophies through
 * PlayerPrefs.
 */
using UnityEngine;
using Xunit;

// The collision and push rules between players and walls, and the save keeping the language.
public class RulesTests
{
	/// <summary>
	/// Gives a wall of the given type, bound to a new object and reset to its start position and
	/// held, so every test starts from the same place.
	/// </summary>
	static IngameWall Wall(int type)
	{
		IngameWall wall = new IngameWall(type);
		wall.SetAccordingGameObjects(new GameObject("Wall" + type));
		wall.ResetToStartPositionAndHold();
		return wall;
	}

	// The players are made in the booted game, on the arena's objects, as IngameLogic.SetupLevel does.
	static IngamePlayer PlayerAt(float x, float y)
	{
		// Each call boots a fresh run; a second player made afterwards, as in
		// TouchingEdgesCollideAndAGapDoesNot, joins that same run.
		GameRun.PlayFresh("wait 2\n");
		foreach (string name in new string[] { "IngamePlayer1Sprite", "IngamePlayerGUI_01_Icon", "IngamePlayerGUI_01_Text", "IngamePlayerGUI_01_AmmuText", "IngameSkipRoundText" })
			GameObject.CreatePlaceholder(name);
		IngamePlayer player = new IngamePlayer();
		player.SetCharacter(0);
		player.SetAccordingGameObjects(GameObject.CreatePlaceholder("IngamePlayer1"));
		player.ForcePosition(new Vector2(x, y));
		return player;
	}

	[Fact]
	public void AWallHitsOnlyThePlayersItReachesAndPushesThemInward()
	{
		IngamePlayer player = PlayerAt(640, 360);
		IngameWall left = Wall(IngameWall.TYPE_WALL_LEFT);
		Assert.False(IngameCollisionDetector.CheckCollision(left, player));

		// Player boxes are centred on their position, 60 wide and 20 high. At inner + 20 the
		// player's left edge lies at inner - 10, so the wall overlaps it by 10.
		float inner = left.CollisionRect.x + left.CollisionRect.width;
		player.ForcePosition(new Vector2(inner + 20, 360));
		Assert.True(IngameCollisionDetector.CheckCollision(left, player));
		Assert.Equal(10f, IngameCollisionDetector.GetAbsoluteIntersectionAmountOnXAxis(left, player), 3);
		// A box lying inside the other's span overlaps it by its own size on that axis.
		Assert.Equal(player.CollisionRect.height, IngameCollisionDetector.GetAbsoluteIntersectionAmountOnYAxis(left, player), 3);
		Assert.Equal(IngameInputManager.DIRECTION_THREEOCLOCK, left.PushDirection());

		IngameWall top = Wall(IngameWall.TYPE_WALL_TOP);
		Assert.Equal(IngameInputManager.DIRECTION_SIXOCLOCK, top.PushDirection());
		player.ForcePosition(new Vector2(640, top.CollisionRect.y + 5));
		Assert.True(IngameCollisionDetector.CheckCollision(top, player));
		// Five into the wall plus the half height of 10 gives the overlap of 15.
		Assert.Equal(15f, IngameCollisionDetector.GetAbsoluteIntersectionAmountOnYAxis(top, player), 3);
		Assert.Equal(player.CollisionRect.width, IngameCollisionDetector.GetAbsoluteIntersectionAmountOnXAxis(top, player), 3);
	}

	[Fact]
	public void WallsCloseInUntilTheirDistanceIsCovered()
	{
		GameRun.PlayFresh("wait 2\n");
		IngameWall right = Wall(IngameWall.TYPE_WALL_RIGHT);
		float start = right.GetAccordingGameObject().transform.position.x;
		// One Move(1f) shifts the right wall 6 inward and returns true; the loop below runs until
		// Move returns false, once its distance is covered.
		Assert.True(right.Move(1f));
		Assert.Equal(start - 6f, right.GetAccordingGameObject().transform.position.x, 3);
		right.StartMoving();
		while (right.Move(1f)) { }
		Assert.True(right.GetAccordingGameObject().transform.position.x < start - GlobalDefines.INGAME_WALL_MOVEMENT_X);
		right.ResetToStartPositionAndHold();
		Assert.Equal(start, right.GetAccordingGameObject().transform.position.x, 3);
	}

	[Fact]
	public void TouchingEdgesCollideAndAGapDoesNot()
	{
		IngamePlayer first = PlayerAt(100, 100);
		IngamePlayer second = new IngamePlayer();
		second.SetCharacter(0);
		second.SetAccordingGameObjects(GameObject.CreatePlaceholder("IngamePlayer1"));
		second.ForcePosition(new Vector2(160, 100));
		// Centres 60 apart put both edges at 130, and touching edges count as a collision with
		// zero overlap. At 161 a gap of 1 remains.
		Assert.True(IngameCollisionDetector.CheckCollision(first, second));
		Assert.Equal(0f, IngameCollisionDetector.GetAbsoluteIntersectionAmountOnXAxis(first, second), 3);
		second.ForcePosition(new Vector2(161, 100));
		Assert.False(IngameCollisionDetector.CheckCollision(first, second));
		// The box spans y 90 to 110, so a rect starting at 111 misses it by 1.
		Assert.False(IngameCollisionDetector.CheckCollision(first, new Rect(100, 111, 10, 10)));
	}

	[Fact]
	public void TheChosenLanguageAndEveryTrophyAreKeptFromOneSaveGameToTheNext()
	{
		GameRun.NewPrefsFile();
		SaveGame first = new SaveGame();
		first.LoadFromDisc();
		first.SetLanguage(Constants.LANG_DUTCH);
		first.ReportAchievement(17);
		first.SaveToDisc();

		// After the reload the second SaveGame reads what SaveToDisc wrote; trophy 16, never
		// reported, stays unwon.
		PlayerPrefs.Reload();
		SaveGame next = new SaveGame();
		next.LoadFromDisc();
		Assert.Equal(Constants.LANG_DUTCH, next.GetLanguage());
		Assert.True(next.HasWonAchievement(17));
		Assert.False(next.HasWonAchievement(16));
	}
}
