/*
 * Each test starts the game straight in a test scene with --scene and drives it with pad presses
 * or gui button commands. It then matches the lines the screen prints after a show.
 */
using Xunit;

// The two test screens, each started in a scene of its own: the controller test and the service test panel.
public class TestScreensTests
{
	[Fact]
	public void ControllerTestWritesAcceptAndBackOfTwoPads()
	{
		// Button 0 of a pad is written as Accept and button 1 as Back, each with its pad's number,
		// one line per press in press order.
		string output = GameRun.PlayFresh("pad Pad 1\npad Pad 2\nkeys Joystick1Button0\nkeys Joystick2Button1\nkeys Joystick2Button0\nshow\n",
			"--scene", "ControllerTest");
		Assert.Contains("[gui] \n---------------------------------\nAccept: 1\nBack: 2\nAccept: 2\n", output);
	}

	[Fact]
	public void ServicePanelSavesThenReadsAScoreAndAGameState()
	{
		// The score of 1234 saved first is found at rank 1 by all three queries, and after
		// Game_SaveState the state load reads back five bytes.
		string output = GameRun.PlayFresh("wait 1\ngui LeaderBoard_SaveScore\ngui LeaderBoard_GetTop50\ngui LeaderBoard_GetRange\n"
			+ "gui LeaderBoard_GetNearest\ngui Game_SaveState\ngui Game_LoadState\nshow\n", "--scene", "ServiceTest");
		Assert.Contains("[gui] LeaderBoard_SaveScore: saved 1234 at #1\n", output);
		Assert.Contains("[gui] LeaderBoard_GetTop50: #1 1234\n", output);
		Assert.Contains("[gui] LeaderBoard_GetRange: #1 1234\n", output);
		Assert.Contains("[gui] LeaderBoard_GetNearest: #1 1234\n", output);
		Assert.Contains("[gui] Game_LoadState: 00-01-02-03-04 (5 bytes)\n", output);
	}

	[Fact]
	public void ServicePanelAnswersFailuresUnpaidAndClearsAndQuits()
	{
		string output = GameRun.PlayFresh("wait 1\ngui Game_LoadState\ngui InAppPurchase_PurchaseItem\ngui InAppPurchase_GetPurchasedItems\n"
			+ "gui InAppPurchase_GetPurchasedItemURL\ngui DownloadPackage\nshow\ngui clear results\nshow\ngui exit\nshow\n", "--scene", "ServiceTest");
		Assert.Contains("[gui] Game_LoadState failed: no saved state\n", output);
		Assert.Contains("[gui] InAppPurchase_PurchaseItem failed: item 0 not purchased: no payment\n", output);
		Assert.Contains("[gui] InAppPurchase_GetPurchasedItems: none\n", output);
		Assert.Contains("[gui] InAppPurchase_GetPurchasedItemURL failed: item 0 is not purchased: no URL\n", output);
		Assert.Contains("[gui] DownloadPackage failed: no network", output);
		// After clear results the last show holds no failure line, and nothing follows the quit,
		// not even the final show.
		string afterClear = output.Substring(output.LastIndexOf("[show]"));
		Assert.DoesNotContain("failed", afterClear);
		Assert.EndsWith("[app] quit\n", output);
	}
}
