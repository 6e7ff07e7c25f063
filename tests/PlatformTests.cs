using System.IO;
using UnityEngine;
using Xunit;

// The platform services: pausing and resuming the app's music, and the achievements and stats kept in the
// save (GameManager's own calls, which no scene makes).
public class PlatformTests
{
	// What the game prints while it counts `alias` won `times` times.
	static string Wins(string alias, int times)
	{
		StringWriter output = GameRun.Listen();
		for (int i = 0; i < times; i++)
			GameManager.Instance.AddAchievementProgress(alias);
		return output.ToString();
	}

	[Fact]
	public void PausingTheAppPausesTheMusicAndResumingPlaysItOn()
	{
		// On OUYA both the app's messages and the SDK's listeners pause and resume.
		string output = GameRun.PlayFresh("wait 5\npause\nwait 2\nresume\nwait 2\n", "--platform", "300");
		int play = output.IndexOf("[audio] MusicSource play MainMenu");
		int pause = output.IndexOf("[audio] MusicSource pause MainMenu");
		int resume = output.IndexOf("[audio] MusicSource resume MainMenu");
		Assert.True(play >= 0 && play < pause && pause < resume, output);
		Assert.Equal(play, output.LastIndexOf("[audio] MusicSource play MainMenu"));

		// On Android the analytics session ends with the pause and starts again on the return.
		string android = GameRun.PlayFresh("wait 5\npause\nwait 2\nresume\nwait 2\n", "--platform", "200");
		int end = android.IndexOf("[analytics] session end");
		Assert.True(end >= 0 && android.IndexOf("[analytics] session start", end) > end, android);
	}

	[Fact]
	public void WonRoundsAndMatchesUnlockTheirMilestonesWhichStayInTheNextRun()
	{
		GameRun.PlayFresh("wait 2\n", "--platform", "340");
		string rounds = Wins("WON_ROUND", 3);
		Assert.Contains("[gamecircle] leaderboard LEADID_SCIFI_ROUNDS_OFFLINE score 3", rounds);
		Assert.Contains("[gamecircle] achievement ACHID_SCIFI_WIN_3ROUNDS progress 100", rounds);
		Assert.DoesNotContain("failed", rounds);
		string fourth = Wins("WON_ROUND", 1);
		Assert.Contains("score 4", fourth);
		Assert.DoesNotContain("achievement", fourth);
		Assert.Contains("[gamecircle] achievement ACHID_SCIFI_WIN_1MATCH progress 100", Wins("WON_5_ROUND_MATCH", 1));

		// The next run reads the save from the file again.
		GameRun.UsePrefs(PlayerPrefs.FilePath);
		GameRun.Play("wait 2\n", "--platform", "340");
		string more = Wins("WON_ROUND", 11);
		Assert.Contains("score 15", more);
		Assert.Contains("[gamecircle] achievement ACHID_SCIFI_WIN_15ROUNDS progress 100", more);
		Assert.DoesNotContain("WIN_3ROUNDS", more);
		// Saving writes back the trophies the save loaded.
		GameManager.Instance.ChangeLoka(GameManager.Instance.GetLanguage());
		Assert.Equal(1, PlayerPrefs.GetInt("Trophy_5"));
		Assert.Equal(1, PlayerPrefs.GetInt("Trophy_10"));
	}

	[Fact]
	public void OnlyAmazonBuildsSubmitAndAnUnknownAchievementIsIgnored()
	{
		GameRun.PlayFresh("wait 2\n", "--platform", "450");
		Assert.DoesNotContain("[gamecircle]", Wins("WON_ROUND", 3));
		Assert.Equal(3, PlayerPrefs.GetInt("m_NumberOfRoundsWon"));
		Assert.Equal(1, PlayerPrefs.GetInt("Trophy_5"));

		GameRun.PlayFresh("wait 2\n", "--platform", "340");
		StringWriter output = GameRun.Listen();
		GameManager.Instance.ReportAchievement("ACHID_NOT_OF_THIS_GAME");
		Assert.Equal("", output.ToString());
		for (int i = 0; i < 18; i++)
			Assert.False(PlayerPrefs.HasKey("Trophy_" + i));
	}
}
