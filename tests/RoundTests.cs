using System.IO;
using UnityEngine;
using Xunit;

// A round in the arena, reached through the menus: the player kinds, the computer players and the
// monster, the skip button and the round's end with the results; then the rules the round rests on.
public class RoundTests
{
	const string ToRules = "wait 5\nclick MainMenu_SinglePlayerButtonSprite\nclick IngameSettingsPopUp_OkButton\nwait 2\n";
	const string ToArena = "click RulesMenu_ContinueButtonSprite\nwait 2\nclick WeaponsMenu_ContinueButtonSprite\nwait 2\n";
	const string Start = "wait 253\n";
	// On a console: pad one's accept button through the menus into a round.
	const string PadToRound = "wait 5\nkeys Joystick1Button0\nkeys Joystick1Button0\nwait 2\nkeys Joystick1Button0\nwait 2\nkeys Joystick1Button0\nwait 2\n"
		+ "keys Joystick1Button0\nwait 75\n" + Start;

	static string LocalPlayers(int players)
	{
		string script = "wait 5\nclick MainMenu_LocalMultiplayerButtonSprite\n";
		for (int i = 2; i < players; i++)
			script += "click IngameSettingsPopUp_Arrow2_R\n";
		script += "click IngameSettingsPopUp_OkButton\nwait 2\n" + ToArena;
		for (int i = 1; i <= players; i++)
			script += GameRun.Pick(i);
		return script + Start;
	}

	[Fact]
	public void OneHumanAndThreeComputerPlayersPlayARoundToTheResults()
	{
		string output = GameRun.PlayFresh(ToRules + ToArena + GameRun.Pick(1) + Start + "keys UpArrow x20\nshow\nwait 2400\n", "--seed", "1");
		Assert.Contains("IngamePlayer1 (320,626.67,8.7)", output);
		Assert.Contains("[audio] OneShotSource oneshot p3 powerup", output);
		Assert.Contains("[audio] OneShotSource oneshot stun grenade throw", output);
		Assert.Contains("[audio] OneShotSource oneshot p4 death", output);
		Assert.Contains("[scene] ResultScene\n[audio] OneShotSource oneshot p1 win", output.Replace("\r", ""));
		Assert.Equal(1, IngameLogic.Instance.GetNumbersOfRoundsWonByCharacter(0));
		Assert.Equal(0, IngameLogic.Instance.GetNumbersOfRoundsWonByCharacter(1) + IngameLogic.Instance.GetNumbersOfRoundsWonByCharacter(2) + IngameLogic.Instance.GetNumbersOfRoundsWonByCharacter(3));
	}

	[Fact]
	public void TwoHumanPlayersPlayARoundUntilThreeAreDead()
	{
		string output = GameRun.PlayFresh(LocalPlayers(2) + "keys RightArrow S x40\nshow\nwait 3600\n", "--seed", "4");
		Assert.Contains("IngamePlayer1 (533.33,540,7.5)", output);
		Assert.Contains("IngamePlayer2 (960,366.67,5.09)", output);
		Assert.Contains("[scene] ResultScene", output);
		Assert.Equal(1, IngameLogic.Instance.GetNumberOfPlayersAlive());
		Assert.True(IngameLogic.Instance.GetPlayer(0).IsAlive());
		Assert.Equal(1, IngameLogic.Instance.GetNumbersOfRoundsWonByCharacter(0));
	}

	[Fact]
	public void PlayersThreeAndFourSteerWithTheirOwnKeys()
	{
		GameRun.PlayFresh(LocalPlayers(4) + "keys Keypad8 x30\nkeys H x30\n", "--seed", "2");
		Assert.Equal(GameDefines.INPUT_TYPE_KEYBOARD_03, IngameLogic.Instance.GetPlayer(2).GetInputType());
		Assert.Equal(310f, GameObject.Find("IngamePlayer3").transform.position.y, 2);
		Assert.Equal(800f, GameObject.Find("IngamePlayer4").transform.position.x, 2);
	}

	// On a console the pad steers player one; once no human is left the skip button slides in and the
	// pad's top button ends the round with everyone left dead.
	[Fact]
	public void OnAConsoleThePadSteersAndItsTopButtonSkipsTheRound()
	{
		string output = GameRun.PlayFresh(PadToRound + "keys Joy1Right x10\nshow\nkeys Joy1Right x20\nwait 100\nshow\nkeys Joystick1Button3\nwait 70\n", "--platform", "300", "--seed", "5");
		string[] shows = output.Split("[show]");
		Assert.Contains("IngamePlayer1 (373.33,540,7.5)", shows[1]);
		Assert.Contains("oneshot p1 death", shows[1]);
		Assert.Contains("IngameSkipRound_OUYA (640,44,-5) sprite=Generic_CTRL_Top", shows[2]);
		Assert.Contains("[scene] ResultScene", shows[2]);
		Assert.Equal(0, IngameLogic.Instance.GetNumberOfPlayersAlive());

		// The D-pad's up and left together steer north-west.
		string dpad = GameRun.PlayFresh(PadToRound + "keys Joystick1Button8 Joystick1Button10 x10\nshow\n", "--platform", "300", "--seed", "5");
		Assert.Contains("IngamePlayer1 (277.33,574.67,7.98)", dpad);
	}

	// The PS3 build is a console too: player one on the first pad, the others computer players.
	[Fact]
	public void OnThePs3BuildPlayerOneIsOnAPadAndTheOthersAreComputerPlayers()
	{
		GameRun.PlayFresh(PadToRound, "--platform", "500");
		Assert.Equal(GameDefines.INPUT_TYPE_GAMEPAD_01, IngameLogic.Instance.GetPlayer(0).GetInputType());
		for (int i = 1; i < 4; i++)
			Assert.Equal(GameDefines.INPUT_TYPE_ARTIFICIAL_INTELLIGENCE, IngameLogic.Instance.GetPlayer(i).GetInputType());
	}

	[Fact]
	public void OnMobileTheOnScreenStickOrATouchSteersPlayerOne()
	{
		string vc = GameRun.PlayFresh(ToRules + "click RulesMobileChoose_VC\n" + ToArena + GameRun.Pick(1) + Start + "stick 1 0 x10\nshow\nstick 1 0 x20\nwait 100\nclick IngameSkipRoundButton\nwait 70\n", "--platform", "100", "--seed", "5");
		Assert.Contains("IngamePlayer1 (373.33,540,7.5)", vc);
		Assert.Contains("[scene] ResultScene", vc);
		Assert.Equal(0, IngameLogic.Instance.GetNumberOfPlayersAlive());

		string touch = GameRun.PlayFresh(ToRules + "click RulesMobileChoose_Touch\n" + ToArena + GameRun.Pick(1) + Start + "mouse 1280 540 x10\nshow\n", "--platform", "100", "--seed", "5");
		Assert.Contains("IngamePlayer1 (373.33,540,7.5)", touch);
	}

	// The rules, in a round of four players on the keyboard who stand still unless moved here, with the
	// monster parked in the far corner.

	static IngamePlayer[] Arena()
	{
		GameRun.PlayFresh(LocalPlayers(4), "--seed", "1");
		IngameLogic.Instance.GetMonster().GetAccordingGameObject().transform.position = new Vector3(1150f, 650f, 9f);
		IngamePlayer[] players = new IngamePlayer[4];
		for (int i = 0; i < 4; i++)
			players[i] = IngameLogic.Instance.GetPlayer(i);
		return players;
	}

	static void Hold(int frames, params KeyCode[] keys)
	{
		Input.SetHeld(keys);
		Host.Frames(frames);
		Input.SetHeld(new KeyCode[0]);
		Host.Frame();
	}

	[Fact]
	public void ABulletHitsOnlyOtherPlayers()
	{
		IngamePlayer[] players = Arena();
		players[0].ForcePosition(new Vector2(400f, 300f));
		players[1].ForcePosition(new Vector2(560f, 300f));
		players[0].CollectWeapon(GlobalDefines.WEAPON_ASSAULTRIFLE);
		Hold(1, KeyCode.RightArrow);
		Hold(1, KeyCode.Space);
		Host.Frames(20);
		Assert.True(players[0].CanBeHitByBullet());
		Assert.False(players[1].CanMove());
		Assert.Same(players[1].GetAccordingGameObject().transform, GameObject.Find("HitByFreezeGun").transform.parent);
		Assert.Equal(23, players[0].GetCurrentNumberOfBullets());
	}

	// With a low-numbered player dead, a computer player's gun still aims at one of the others alive.
	[Fact]
	public void AComputerPlayerAimsItsGunAtAnOpponentStillAlive()
	{
		IngamePlayer[] players = Arena();
		players[0].StartSkipKill(Time.time);
		players[1].ForcePosition(new Vector2(400f, 360f));
		players[2].ForcePosition(new Vector2(400f, 600f));
		players[3].ForcePosition(new Vector2(400f, 120f));
		players[1].CollectWeapon(GlobalDefines.WEAPON_ASSAULTRIFLE);
		int shots = 0;
		for (int i = 0; i < 20; i++)
		{
			IngameInputManager.InputPair input = new IngamePlayerAI(players[1]).GetAIInput();
			if (!input.Action)
				continue;
			shots++;
			Assert.True(input.Direction == GameDefines.INPUT_DIR_NORTH || input.Direction == GameDefines.INPUT_DIR_SOUTH, "aimed " + input.Direction);
		}
		Assert.True(shots > 0);
	}

	// After the first item each next one draws a wait of its own, of 2-6 s.
	[Fact]
	public void LaterItemsEachDrawTheirShorterWait()
	{
		Arena();
		IngameItemManager item = new IngameItemManager();
		item.ResetForNextRound();
		item.SetAccordingGameObject(GameObject.CreatePlaceholder("IngameItem"));
		int shortest = int.MaxValue;
		for (int i = 0; i < 6; i++)
		{
			for (int frames = 0; !item.CollectItem(); frames++)
			{
				Assert.True(frames < 600, "item " + (i + 1) + " never came");
				Host.Frame();
				item.Update();
			}
			int waited = 0;
			for (; !item.IsOnMap() && waited <= 600; waited++)
			{
				Host.Frame();
				item.Update();
			}
			Assert.True(waited <= (0.15f + 6f) * 60 + 2, "item " + (i + 2) + " came after " + waited + " frames");
			shortest = System.Math.Min(shortest, waited);
		}
		// The first item's wait is never under 4 s.
		Assert.True(shortest < 4 * 60, "the shortest wait was " + shortest + " frames");
	}

	[Fact]
	public void AClosingWallPushesAPlayerInward()
	{
		IngamePlayer[] players = Arena();
		Transform wall = GameObject.Find("IngameWall_3").transform;
		players[2].ForcePosition(new Vector2(wall.position.x + 168f + 30.01f, 300f));
		float start = players[2].GetAccordingGameObject().transform.position.x;
		float wallStart = wall.position.x;
		Host.Frames(60);
		Assert.True(wall.position.x > wallStart + 5.9f);
		Assert.Equal(wall.position.x - wallStart, players[2].GetAccordingGameObject().transform.position.x - start, 1);
	}

	[Fact]
	public void SuperStrengthCarriesTheVictimThenThrowsIt()
	{
		IngamePlayer[] players = Arena();
		players[0].ForcePosition(new Vector2(700f, 200f));
		players[1].ForcePosition(new Vector2(630f, 200f));
		players[0].CollectWeapon(GlobalDefines.WEAPON_SUPERSTRENGTH);
		Hold(1, KeyCode.LeftArrow);
		Hold(3, KeyCode.Space);
		Assert.True(players[1].IsCarried());
		Assert.Equal(82f, players[1].GetAccordingGameObject().transform.position.y - players[0].GetAccordingGameObject().transform.position.y, 2);
		Assert.False(players[0].CanMove());

		StringWriter log = GameRun.Listen();
		Hold(50, KeyCode.Space);
		Assert.Contains("oneshot super strength throw", log.ToString());
		Assert.False(players[1].IsCarried());
		Assert.True(players[0].HasNoWeapon());
		Assert.True(players[1].GetAccordingGameObject().transform.position.x < players[0].GetAccordingGameObject().transform.position.x - 300f);
	}

	[Fact]
	public void TheGrenadeStunsOthersWithinItsReachOnly()
	{
		IngamePlayer[] players = Arena();
		players[0].ForcePosition(new Vector2(300f, 300f));
		players[1].ForcePosition(new Vector2(500f, 300f));
		players[2].ForcePosition(new Vector2(800f, 300f));
		players[0].CollectWeapon(GlobalDefines.WEAPON_STUNGUN);
		// The grenade comes down about 180 to the right: the thrower stays within 200 of it, but is spared.
		StringWriter log = GameRun.Listen();
		Hold(1, KeyCode.RightArrow);
		Hold(1, KeyCode.Space);
		Host.Frames(60);
		Assert.Contains("oneshot stun grenade throw", log.ToString());
		Assert.Contains("oneshot stun grenade explosion", log.ToString());
		Assert.True(players[1].IsStunned());
		Assert.False(players[0].IsStunned() || players[2].IsStunned());
		Assert.NotNull(GameObject.Find("Stunned"));
	}

	[Fact]
	public void TheLaserHomesInOnAnOpponentAndSparesItsOwner()
	{
		IngamePlayer[] players = Arena();
		players[2].StartSkipKill(Time.time);
		players[3].StartSkipKill(Time.time);
		players[0].ForcePosition(new Vector2(700f, 360f));
		players[1].ForcePosition(new Vector2(500f, 360f));
		players[0].CollectWeapon(GlobalDefines.WEAPON_LASER);
		Host.Frames(130);
		// Its target dies, and no other opponent is left to pick: the laser must not turn to its owner.
		players[1].StartKill(IngameLogic.Instance.GetMonster().GetAccordingGameObject());
		Host.Frames(148);
		Assert.False(players[0].IsBurnedToAshes());
		Assert.True(players[0].IsAlive());
	}
}
