// Stand-in for the ZaldaVo services SDK's ZaldaVoServices: downloads, leaderboard, saved state,
// achievements, analytics and in-app purchases, answered through a named response handler.
// Compile-only for now: every request does nothing, so no response arrives.
public class ZaldaVoServices {
	string m_ResponseHandlerName;

	public void SetResponseHandler (string gameObjectName) {
		m_ResponseHandlerName = gameObjectName;
	}

	public void DownloadPackage (string url) {
	}

	public void DownloadResource (string url) {
	}

	public void LeaderBoard_GetTop50 () {
	}

	public void LeaderBoard_GetRange (int first, int last) {
	}

	public void LeaderBoard_GetNearest (int count, bool above) {
	}

	public void LeaderBoard_SaveScore (int score) {
	}

	public void Game_SaveState (byte[] state) {
	}

	public void Game_LoadState () {
	}

	public void Achievement_GetAllAchievements () {
	}

	public void Achievement_SetAchievementComplete (string achievement) {
	}

	public void Analytics_GameEvent (string gameEvent) {
	}

	public void InAppPurchase_GetPurchasedItems () {
	}

	public void InAppPurchase_GetItemsForPurchase () {
	}

	public void InAppPurchase_PurchaseItem (string itemId) {
	}

	public void InAppPurchase_GetPurchasedItemURL (string itemId) {
	}

	public void TestJNI () {
	}
}
