// Stand-in for the ZaldaVo services SDK's ZaldaVoServices: downloads, leaderboard, saved state,
// achievements, analytics and in-app purchases, answered through a named response handler.
// The service lives in memory for the life of this object: the leaderboard keeps every saved score,
// the saved state, the achievements set complete and the analytics events. The store is unpaid
// (nothing is purchased, so no item has a URL), and with no network here the downloads fail.
// Each request answers at once: the handler component on the object of the registered name gets
// OnResponse(request, succeeded, result).
using System.Collections.Generic;
using UnityEngine;

public class ZaldaVoServices {
	string m_ResponseHandlerName;
	List<int> m_Scores = new List<int>();
	int m_LastScoreRank = -1;
	byte[] m_State;
	List<string> m_Achievements = new List<string>();
	List<string> m_Events = new List<string>();

	public void SetResponseHandler (string gameObjectName) {
		m_ResponseHandlerName = gameObjectName;
	}

	public void DownloadPackage (string url) {
		Respond("DownloadPackage", false, "no network to reach " + url);
	}

	public void DownloadResource (string url) {
		Respond("DownloadResource", false, "no network to reach " + url);
	}

	public void LeaderBoard_GetTop50 () {
		Respond("LeaderBoard_GetTop50", true, Entries(0, 49));
	}

	// Ranks first to last, counted from 0.
	public void LeaderBoard_GetRange (int first, int last) {
		Respond("LeaderBoard_GetRange", true, Entries(first, last));
	}

	// The player's last saved score and up to count entries next to it, above (better) or below.
	public void LeaderBoard_GetNearest (int count, bool above) {
		if (m_LastScoreRank < 0) {
			Respond("LeaderBoard_GetNearest", false, "no score saved");
			return;
		}
		if (above) {
			Respond("LeaderBoard_GetNearest", true, Entries(m_LastScoreRank - count, m_LastScoreRank));
		} else {
			Respond("LeaderBoard_GetNearest", true, Entries(m_LastScoreRank, m_LastScoreRank + count));
		}
	}

	public void LeaderBoard_SaveScore (int score) {
		// A score ranks below the equal ones saved before it.
		int rank = 0;
		while (rank < m_Scores.Count && m_Scores[rank] >= score) {
			rank++;
		}
		m_Scores.Insert(rank, score);
		m_LastScoreRank = rank;
		Respond("LeaderBoard_SaveScore", true, "saved " + score + " at #" + (rank + 1));
	}

	public void Game_SaveState (byte[] state) {
		m_State = (byte[])state.Clone();
		Respond("Game_SaveState", true, "saved " + m_State.Length + " bytes");
	}

	public void Game_LoadState () {
		if (m_State == null) {
			Respond("Game_LoadState", false, "no saved state");
			return;
		}
		Respond("Game_LoadState", true, System.BitConverter.ToString(m_State) + " (" + m_State.Length + " bytes)");
	}

	public void Achievement_GetAllAchievements () {
		Respond("Achievement_GetAllAchievements", true, m_Achievements.Count == 0 ? "none" : string.Join(", ", m_Achievements.ConvertAll(a => a + " (complete)")));
	}

	public void Achievement_SetAchievementComplete (string achievement) {
		if (!m_Achievements.Contains(achievement)) {
			m_Achievements.Add(achievement);
		}
		Respond("Achievement_SetAchievementComplete", true, achievement + " complete");
	}

	public void Analytics_GameEvent (string gameEvent) {
		m_Events.Add(gameEvent);
		Respond("Analytics_GameEvent", true, "recorded " + gameEvent + " (events recorded: " + m_Events.Count + ")");
	}

	public void InAppPurchase_GetPurchasedItems () {
		Respond("InAppPurchase_GetPurchasedItems", true, "none");
	}

	public void InAppPurchase_GetItemsForPurchase () {
		Respond("InAppPurchase_GetItemsForPurchase", true, "none");
	}

	public void InAppPurchase_PurchaseItem (string itemId) {
		Respond("InAppPurchase_PurchaseItem", false, "item " + itemId + " not purchased: no payment");
	}

	public void InAppPurchase_GetPurchasedItemURL (string itemId) {
		Respond("InAppPurchase_GetPurchasedItemURL", false, "item " + itemId + " is not purchased: no URL");
	}

	public void TestJNI () {
		Respond("TestJNI", false, "no Java VM here");
	}

	string Entries (int first, int last) {
		List<string> entries = new List<string>();
		for (int rank = System.Math.Max(first, 0); rank <= last && rank < m_Scores.Count; rank++) {
			entries.Add("#" + (rank + 1) + " " + m_Scores[rank]);
		}
		return entries.Count == 0 ? "no entries" : string.Join(", ", entries);
	}

	void Respond (string request, bool succeeded, string result) {
		GameObject go = m_ResponseHandlerName == null ? null : GameObject.Find(m_ResponseHandlerName);
		ExampleServiceResponseHandler handler = go == null ? null : go.GetComponent<ExampleServiceResponseHandler>();
		if (handler == null) {
			Debug.LogWarning("ZaldaVoServices: no response handler " + m_ResponseHandlerName + " for " + request);
			return;
		}
		handler.OnResponse(request, succeeded, result);
	}
}
