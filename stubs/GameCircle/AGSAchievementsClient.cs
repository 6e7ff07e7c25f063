// Stand-in for Amazon GameCircle's AGSAchievementsClient. Compile-only for now: progress goes nowhere.
public static class AGSAchievementsClient {
	public static void UpdateAchievementProgress (string achievementId, float progress) {
	}
}
