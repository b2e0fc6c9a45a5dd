using UnityEngine;

/// <summary>
/// Reports to the platform's games service through Social: each claimed tier of each achievement
/// row as an unlocked achievement "achievement_ROW_TIER", and max_level on the leaderboard
/// "leaderboard_max_level". The ids are the game's own.
/// </summary>
public static class LeaderboardsAchievements
{
	/// <summary>
	/// Signs the player in first if needed; a failed sign-in reports nothing.
	/// </summary>
	public static void report_allachieves()
	{
		if (Social.localUser.authenticated) { report(); }
		else { Social.localUser.Authenticate(success => { if (success) report(); }); }
	}

	static void report()
	{
		for (int i = 0; i < STATIC_ATTR.nextGemRewardClaimIndex.Length; i++)
		{
			// Tiers below the next one to claim are claimed.
			for (int tier = 0; tier < STATIC_ATTR.nextGemRewardClaimIndex[i]; tier++)
			{
				Social.ReportProgress("achievement_" + i + "_" + tier, 100.0, success => { });
			}
		}
		Social.ReportScore(STATIC_ATTR.max_level, "leaderboard_max_level", success => { });
	}
}
