using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// The results after each round and the match around them: scores and ranking, the next round in the
// same setting or a new one, quitting mid-match, and the match's end.
public class ResultsTests
{
	// A loading screen and a whole round, to the results.
	const string ROUND = "wait 4000\n";

	// From the main menu into a single-player round, the rounds to win lowered from 5 with the pop-up's arrow.
	static string ToRound(int roundsToWin)
	{
		string script = "wait 3\nclick MainMenu_SinglePlayerButtonSprite\n";
		for (int i = roundsToWin; i < 5; i++)
			script += "click IngameSettingsPopUp_Arrow_L\n";
		return script + "click IngameSettingsPopUp_OkButton\nwait 3\nclick RulesMenu_ContinueButtonSprite\nwait 3\n"
			+ "click WeaponsMenu_ContinueButtonSprite\nwait 3\nclick Character_01\nclick CharacterSelection_ContinueButtonSprite\n";
	}

	[Theory]
	[InlineData(1)]
	[InlineData(2)]
	public void AMatchIsOverWhenACharacterHasWonTheRoundsToWin(int roundsToWin)
	{
		GameRun.NewPrefsFile();
		SaveGame save = new SaveGame();
		save.LoadFromDisc();
		save.SetLanguage(Constants.LANG_GERMAN);
		save.SaveToDisc();
		// Next round after each round until the match is over; after that it is ignored.
		string script = ToRound(roundsToWin);
		for (int round = 0; round < 4 * (roundsToWin - 1) + 1; round++)
			script += ROUND + "click ResultScene_NextRoundButton\n";
		string output = GameRun.Play(script);

		IngameLogic logic = IngameLogic.Instance;
		Assert.Equal("ResultScene", Host.CurrentScene);
		int winner = logic.GetCharacterWonLastRound(), rounds = 0;
		for (int c = 0; c < 4; c++)
		{
			int won = logic.GetNumbersOfRoundsWonByCharacter(c);
			rounds += won;
			Assert.Equal("0" + won, GameRun.Shown("ResultScenePlayer" + (c + 1) + "_Score"));
			int place = logic.GetPositionOfCharacterInLastRound(c);
			Assert.Equal(-52f * (place - 1), GameObject.Find("ResultSceneRankingP" + (c + 1)).transform.localPosition.y);
		}
		Assert.Equal(roundsToWin, logic.GetNumbersOfRoundsWonByCharacter(winner));
		Assert.Equal(rounds, Regex.Matches(output, @"\[scene\] ResultScene").Count);
		Assert.Contains("[audio] OneShotSource oneshot p" + (winner + 1) + " win", output.Substring(output.LastIndexOf("[scene] ResultScene")));
		Assert.Equal(new[] { "menu winner gritt", "menu winner polly", "menu winner p30", "menu winner skip" }[winner],
			GameObject.Find("ResultSceneWinnerSprite").GetComponent<tk2dSprite>().SpriteName);
		Assert.Equal("Spiel vorbei", GameRun.Shown("ResultScene_GameOverText"));
		Assert.Equal("", GameRun.Shown("ResultScene_NextRoundText"));
		Assert.Equal("Spieler 1", GameRun.Shown("ResultScenePlayer1_BubbleText"));
		bool humanWon = logic.GetPlayer(0).GetNumberOfRoundsWon() == roundsToWin;
		Assert.Equal(humanWon ? "Spieler 1" : "Der Gegner gewinnt", GameRun.Shown("ResultScene_WinLosePlayerText"));
		Assert.Equal(humanWon ? "Herzlichen Glückwunsch!" : "Mehr Glück beim nächsten Mal!", GameRun.Shown("ResultScene_WinLoseText"));

		// Once the match is over the main menu asks nothing.
		Host.Click(GameObject.Find("ResultSceneMainMenu_Button"));
		Host.Frame();
		Assert.Equal("MainMenu", Host.CurrentScene);
	}

	[Fact]
	public void NextRoundKeepsTheSettingOnceThenTheLoadingScreenShowsTheNextSetting()
	{
		// A pad plugged in turns on controller mode: the pad's accept, then Return, choose the next round.
		string output = GameRun.PlayFresh("pad Gamepad\n" + ToRound(5) + ROUND + "keys JoystickButton0\n" + ROUND + "keys Return\nwait 3\n");

		string scenes = string.Join(" ", Regex.Matches(output, @"\[scene\] (\w+)").Select(m => m.Groups[1].Value));
		Assert.EndsWith("LoadGame MainScene ResultScene MainScene ResultScene LoadGame", scenes);
		int setting = IngameLogic.Instance.GetCurrentSetting();
		string[] music = { "Lab", "Mansion", "Forest" };
		Assert.Contains("[audio] MusicSource play " + music[(setting + 2) % 3], output);
		Assert.Contains("[audio] MusicSource play " + music[setting], output.Substring(output.LastIndexOf("[scene] LoadGame")));
		Assert.Equal(new[] { "GlassworkLab_Loading_bg", "MartianMansion_Loading_bg", "ToxicForest_Loading_bg" }[setting],
			GameObject.Find("EnteringSceneBackground").GetComponent<tk2dSprite>().SpriteName);
	}

	[Theory]
	[InlineData(Constants.BUILD_PLATFORM.PC_TWO, "MainMenu")]
	[InlineData(Constants.BUILD_PLATFORM.OUYA, "DonateMenu")]
	public void MainMenuMidMatchAsksFirstAndNoStays(Constants.BUILD_PLATFORM platform, string yesLeadsTo)
	{
		string output = GameRun.PlayFresh(ToRound(5) + ROUND + "click ResultSceneMainMenu_Button\nshow\nclick ResultSceneSafetyPopUp_No_Button\nshow\n"
			+ "click ResultSceneMainMenu_Button\nclick ResultSceneSafetyPopUp_Yes_Button\n", "--platform", ((int)platform).ToString());

		string[] shows = output.Split("[show] scene ");
		Assert.StartsWith("ResultScene", shows[1]);
		Assert.Contains("ResultSceneSafetyPopUp_QuestionText (640,84,-1) text=\"Really quit the match?\"", shows[1]);
		Assert.StartsWith("ResultScene", shows[2]);
		Assert.Contains("ResultSceneSafetyPopUp_Yes (640,-512,-1)", shows[2]);
		Assert.Equal(yesLeadsTo, Host.CurrentScene);
	}
}
