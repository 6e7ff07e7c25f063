/*
 * Each test boots a fresh run on platform 100 with the --photon switch and plays a script of waits
 * and clicks. It then checks the printed log and the live state left behind: the current scene,
 * and the Photon and GameManager player lists.
 */
using UnityEngine;
using Xunit;

// Network play on an iOS build with Photon included: the main menu's network entry, the rules screen
// connecting and getting a room of its own, and waiting there for a second player.
public class NetworkTests
{
	[Fact]
	public void TheNetworkEntryConnectsAndTheRulesScreenWaitsForASecondPlayer()
	{
		// Continue and then Back are pressed on the rules screen while the player is alone in the
		// room. The scene check below expects the run to still be on the rules menu afterwards.
		string output = GameRun.PlayFresh("wait 5\nclick MainMenu_WiFiMultiplayerButtonSprite\nwait 3\n"
			+ "click RulesMenu_ContinueButtonSprite\nclick RulesMenu_BackButtonSprite\nwait 2\nshow\n", "--platform", "100", "--photon");
		Assert.Contains("[log] STARTING GAME MODE: 2200", output);
		Assert.Contains("[log] Instantiate Random Connector", output);
		Assert.DoesNotContain("Waiting for Connection", output);
		Assert.Contains("[log] Waiting for Players", output);
		Assert.Contains("  [gui] 1 players in this room.", output);
		Assert.Contains("  [gui] Waiting for another player to let you start the game", output);
		Assert.Equal(Constants.GLOBAL_RULES_MENU, Host.CurrentScene);
		Assert.True(PhotonNetwork.isMasterClient);
		// Alone in the room, the master has no client players, yet its own player is still found
		// by its ID.
		Assert.Empty(GameManager.Instance.GetAllClientPhotonPlayers());
		Assert.Same(PhotonNetwork.player, GameManager.Instance.GetPhotonPlayerFromId(PhotonNetwork.player.ID));
	}

	[Fact]
	public void OnlyTheNetworkModeConnectsAndOtherModesGoOnWithoutAConnection()
	{
		string output = GameRun.PlayFresh("wait 5\nclick MainMenu_SinglePlayerButtonSprite\nclick IngameSettingsPopUp_OkButton\nwait 3\n"
			+ "click RulesMenu_ContinueButtonSprite\nwait 2\n", "--platform", "100", "--photon");
		Assert.Contains("[log] STARTING GAME MODE: 2000", output);
		Assert.DoesNotContain("Instantiate Random Connector", output);
		Assert.DoesNotContain("Waiting for Connection", output);
		Assert.Equal(Constants.GLOBAL_WEAPONS_MENU, Host.CurrentScene);
	}
}
