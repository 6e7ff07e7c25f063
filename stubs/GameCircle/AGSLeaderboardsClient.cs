// Stand-in for Amazon GameCircle's AGSLeaderboardsClient. Compile-only for now: scores go nowhere.
public static class AGSLeaderboardsClient {
	public static void SubmitScore (string leaderboardId, long score) {
	}
}
