public static class LeaderboardsAchievements
{
	public static void report_allachieves()
	{
	}
}
