using Xunit;

// The start: the boot scene leads to the main menu with its localized texts and music.
public class BootTests
{
	[Fact]
	public void BootReachesTheMainMenuWithItsTextsAndMusic()
	{
		string output = GameRun.PlayFresh("wait 5\nshow\n");
		Assert.Contains("[scene] MainMenu", output);
		Assert.Contains("[audio] MusicSource play MainMenu", output);
		Assert.Contains("MainMenu_SinglePlayerButton (0,0,0) text=\"Start Game\"", output);
		Assert.Contains("MainMenu_LocalMultiplayerButton (0,0,0) text=\"Local Multiplayer\"", output);
		Assert.Contains("IngameSettingsPopUp_RoundsText (612,300,100) text=\"Rounds to win\"", output);
		Assert.Contains("MainMenuLanguage (0,0,0) sprite=MainMenu_GUI_Language_ENG", output);
	}
}
