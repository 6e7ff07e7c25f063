// Stand-in for Amazon GameCircle's AGSAchievementsClient: progress reported is printed as a `[gamecircle]`
// line (failed while the stand-in service is not ready); nothing leaves the process.
public static class AGSAchievementsClient {
	public static void UpdateAchievementProgress (string achievementId, float progress) {
		AGSClient.Print("achievement " + achievementId + " progress " + progress);
	}
}
