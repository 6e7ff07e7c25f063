// Stand-in for Amazon GameCircle's AGSLeaderboardsClient: a score submitted is printed as a `[gamecircle]`
// line (failed while the stand-in service is not ready); nothing leaves the process.
public static class AGSLeaderboardsClient {
	public static void SubmitScore (string leaderboardId, long score) {
		AGSClient.Print("leaderboard " + leaderboardId + " score " + score);
	}
}
