/*
 * Each test plays the game from a script of waits, clicks, key presses and pad plugs. It then
 * checks the printed scene, audio and log lines and the snapshots each `show` prints, along with
 * the state left in GameManager and IngameLogic. Output is split on "[show]" so each snapshot can
 * be checked in order. The language test keeps one prefs file across two runs so the second run
 * starts with what the first saved.
 */
using UnityEngine;
using Xunit;

// From the main menu into a round: the two local game modes, the language switch, pads and the
// character selection.
public class MenuTests
{
	/// <summary>
	/// With the settings popup open, this presses OK, then continues through the rules and weapons
	/// screens. It waits two frames after each step for the next scene.
	/// </summary>
	const string ToCharacterSelection = "click IngameSettingsPopUp_OkButton\nwait 2\nclick RulesMenu_ContinueButtonSprite\nwait 2\nclick WeaponsMenu_ContinueButtonSprite\nwait 2\n";

	[Fact]
	public void SinglePlayerStartsARoundForOneHumanAgainstThreeComputerPlayers()
	{
		// Pick(3) clicks Character_03 and the player's character then reads 2, so the game counts
		// characters from 0. The final 183 frames let the round start after its countdown sound.
		string output = GameRun.PlayFresh("wait 5\nclick MainMenu_SinglePlayerButtonSprite\nclick IngameSettingsPopUp_Arrow_R\nshow\n" + ToCharacterSelection + GameRun.Pick(3) + "wait 183\n");
		Assert.Contains("IngameSettingsPopUp_HeaderText (612,300,-5) text=\"Start Game\"", output);
		Assert.Contains("[log] STARTING GAME MODE: 2000", output);
		Assert.Contains("[audio] OneShotSource oneshot p3 chosen", output);
		Assert.Contains("[scene] LoadGame", output);
		Assert.Contains("[scene] MainScene", output);
		Assert.Contains("[audio] OneShotSource oneshot 321 louder", output);
		// Only player 0 is human; the other three seats are filled by the computer.
		Assert.Equal(2, IngameLogic.Instance.GetPlayer(0).GetCharacter());
		for (int i = 1; i < 4; i++)
			Assert.Equal(GameDefines.INPUT_TYPE_ARTIFICIAL_INTELLIGENCE, IngameLogic.Instance.GetPlayer(i).GetInputType());
	}

	// A console build drives the menus with pads: four players, each picking with their own pad.
	[Fact]
	public void LocalMultiplayerOnAConsoleStartsARoundForFourPadPlayers()
	{
		// The menu is driven only with pad keys. The popup's second row is raised twice to four
		// players, and each pad's button 0 picks for its own player, with 75 frames between turns.
		string output = GameRun.PlayFresh("wait 5\nkeys Joy1Down\nkeys Joystick1Button0\nkeys Joy1Down\nkeys Joy1Right\nkeys Joy1Right\nkeys Joystick1Button0\nwait 2\n"
			+ "keys Joystick1Button0\nwait 2\nkeys Joystick1Button0\nwait 2\nkeys Joystick1Button0\nwait 75\nkeys Joystick2Button0\nwait 75\n"
			+ "keys Joystick3Button0\nwait 75\nkeys Joystick4Button0\nwait 75\nshow\nwait 183\n", "--platform", "300");
		Assert.Contains("[log] STARTING GAME MODE: 2100", output);
		Assert.Contains("EnteringScenePlayer4_BubbleText (0,0,0) text=\"Player 4\"", output);
		Assert.Contains("[audio] OneShotSource oneshot 321 louder", output);
		// Input types run in sequence, so player i uses pad i + 1.
		Assert.Equal(4, IngameLogic.Instance.GetNumberOfLocalPlayers());
		for (int i = 0; i < 4; i++)
			Assert.Equal(GameDefines.INPUT_TYPE_GAMEPAD_01 + i, IngameLogic.Instance.GetPlayer(i).GetInputType());
	}

	[Fact]
	public void TheLanguageSwitchCyclesAndIsKeptInTheNextRun()
	{
		// Takes the path itself instead of calling PlayFresh, so the second run can reload the
		// same file.
		string prefs = GameRun.NewPrefsFile();
		// RightArrow moves to the language switch, and each Return steps to the next language,
		// with a snapshot after each press.
		string presses = "keys RightArrow\nkeys Return\nshow\nkeys Return\nshow\nkeys Return\nshow\n";
		// A pad is plugged in first, because without one the PC menu ignores keys.
		string first = GameRun.Play("pad Gamepad\nwait 12\n" + presses);
		int german = first.IndexOf("text=\"Spiel starten\"");
		// The order starts from English: German, then French, then Dutch.
		Assert.True(german > 0 && german < first.IndexOf("text=\"Jouer\"") && first.IndexOf("text=\"Jouer\"") < first.IndexOf("text=\"Start spel\""));

		GameRun.UsePrefs(prefs);
		// The run starts in Dutch, the language saved by the first run. Three more presses go to
		// Russian, then Japanese, then wrap back to English.
		string next = GameRun.Play("wait 5\nshow\npad Gamepad\nwait 12\n" + presses);
		int dutch = next.IndexOf("text=\"Start spel\"");
		Assert.True(dutch > 0 && dutch < next.IndexOf("text=\"Начать игру\"") && next.IndexOf("text=\"Начать игру\"") < next.IndexOf("text=\"ゲームスタート\""));
		Assert.Equal("Start Game", GameRun.Shown("MainMenu_SinglePlayerButton"));
	}

	[Fact]
	public void ATakenCharacterCannotBePickedAndBackStepsToThePreviousPlayerThenTheWeapons()
	{
		string output = GameRun.PlayFresh("wait 5\nclick MainMenu_LocalMultiplayerButtonSprite\n" + ToCharacterSelection + GameRun.Pick(2)
			+ "click Character_02\nclick CharacterSelection_ContinueButtonSprite\nwait 75\nshow\n"
			+ "click CharacterSelection_BackButtonSprite\nwait 2\nshow\nclick CharacterSelection_BackButtonSprite\nwait 2\n");
		// Splitting leaves one piece before the first snapshot, so three pieces mean two
		// snapshots.
		string[] shows = output.Split("[show]");
		Assert.Equal(3, shows.Length);
		// The phrase occurs once, so clicking the taken Character_02 a second time played no
		// choice sound.
		Assert.Equal(2, output.Split("oneshot p2 chosen").Length);
		// After the refused pick it is still player 2's turn. Character 02 carries player 1's
		// bubble and no name is shown.
		Assert.Contains("CharacterPlayerText (0,0,0) text=\"Player 2\"", shows[1]);
		Assert.Contains("CharacterBubble_02Text (0,0,0) text=\"Player 1\"", shows[1]);
		Assert.Contains("CharacterDescription_NameText (0,0,0) text=\"\"", shows[1]);
		// The first back returns the turn to player 1 and frees that bubble. The second back
		// leaves for the weapons screen.
		Assert.Contains("CharacterPlayerText (0,0,0) text=\"Player 1\"", shows[2]);
		Assert.Contains("CharacterBubble_02Text (0,0,0) text=\"\"", shows[2]);
		Assert.Contains("[scene] WeaponsMenu", shows[2]);
	}

	// The rules the ways rest on: the popup's bounds and Escape, the pad detection, the mobile
	// control choice, and the entries a platform leaves out.

	[Fact]
	public void ThePopupArrowsStopAtTheirBoundsAndEscapeClosesIt()
	{
		// Rounds are lowered five times and then raised ten times, and players are lowered once
		// and then raised three times. Each count stops at its bound: rounds 1 to 10, players 2 to
		// 4.
		string output = GameRun.PlayFresh("wait 5\nclick MainMenu_LocalMultiplayerButtonSprite\n"
			+ "click IngameSettingsPopUp_Arrow_L\nclick IngameSettingsPopUp_Arrow_L\nclick IngameSettingsPopUp_Arrow_L\nclick IngameSettingsPopUp_Arrow_L\nclick IngameSettingsPopUp_Arrow_L\n"
			+ "click IngameSettingsPopUp_Arrow2_L\nshow\nclick IngameSettingsPopUp_Arrow2_R\nclick IngameSettingsPopUp_Arrow2_R\nclick IngameSettingsPopUp_Arrow2_R\n"
			+ "click IngameSettingsPopUp_Arrow_R\nclick IngameSettingsPopUp_Arrow_R\nclick IngameSettingsPopUp_Arrow_R\nclick IngameSettingsPopUp_Arrow_R\nclick IngameSettingsPopUp_Arrow_R\n"
			+ "click IngameSettingsPopUp_Arrow_R\nclick IngameSettingsPopUp_Arrow_R\nclick IngameSettingsPopUp_Arrow_R\nclick IngameSettingsPopUp_Arrow_R\nclick IngameSettingsPopUp_Arrow_R\nshow\nkeys Escape\n");
		string[] shows = output.Split("[show]");
		Assert.Contains("IngameSettingsPopUp_RoundsNumber (612,300,-5) text=\"1\"", shows[1]);
		Assert.Contains("IngameSettingsPopUp_LocalPlayersNumber (612,300,-5) text=\"2\"", shows[1]);
		Assert.Contains("IngameSettingsPopUp_RoundsNumber (612,300,-5) text=\"10\"", shows[2]);
		Assert.Contains("IngameSettingsPopUp_LocalPlayersNumber (612,300,-5) text=\"4\"", shows[2]);
		// Escape moves the popup back to z 100, where it rests at boot; while open it sits at -5.
		Assert.Equal(100f, GameObject.Find("MainMenuIngameSettingsPopUp").transform.position.z);
		Assert.DoesNotContain("[scene] RulesMenu", output);
	}

	[Fact]
	public void WithoutAPadThePcMenuIgnoresKeysAndEachPluggedInPadIsSeen()
	{
		// With no pad, Return selects nothing. Once pad First is plugged in, the 300 frames let it
		// be detected without any warning.
		string output = GameRun.PlayFresh("wait 20\nkeys Return\npad First\nwait 300\n");
		Assert.DoesNotContain("menu select", output);
		Assert.DoesNotContain("[warning]", output);
		Assert.True(GameManager.Instance.UseMenuControllerInput());
		Assert.False(GameManager.Instance.ControllerTwoEnabled());
		// The second run plugs in both pads, and both controllers then read as enabled.
		GameRun.Play("pad First\npad Second\n");
		Assert.True(GameManager.Instance.ControllerOneEnabled() && GameManager.Instance.ControllerTwoEnabled());
	}

	[Fact]
	public void OnMobileTheRulesScreenSetsPlayerOnesControlChoice()
	{
		// Platform 100 gives the rules screen a control choice. Clicking VC ticks its checkbox and
		// sets player 0's input to the first virtual controller.
		string output = GameRun.PlayFresh("wait 5\nclick MainMenu_SinglePlayerButtonSprite\nclick IngameSettingsPopUp_OkButton\nwait 2\n"
			+ "click RulesMobileChoose_VC\nshow\nclick RulesMenu_ContinueButtonSprite\nwait 2\n", "--platform", "100");
		Assert.Contains("RulesMobileChoose_VC_Checkbox (0,0,0) sprite=Checkbox_full", output);
		Assert.Contains("[scene] WeaponsMenu", output);
		Assert.Equal(GameDefines.INPUT_TYPE_VIRTUAL_CONTROLLER_01, IngameLogic.Instance.GetPlayer(0).GetInputType());
	}

	[Fact]
	public void AnEntryThePlatformLeavesOutShowsGreyedAndOpensNothing()
	{
		// Platform 200 covers local multiplayer with a "Full Only" overlay, fades its text to
		// alpha 0.3 (checked to three decimals), and a click on it selects nothing.
		string output = GameRun.PlayFresh("wait 5\nclick MainMenu_LocalMultiplayerButtonSprite\nshow\n", "--platform", "200");
		Assert.Contains("MainMenu_LocalMultiplayerButtonOverlay (0,0,0) sprite=Full Only", output);
		Assert.Equal(0.3f, GameObject.Find("MainMenu_LocalMultiplayerButton").GetComponent<tk2dTextMesh>().color.a, 3);
		Assert.DoesNotContain("menu select", output);
	}
}
