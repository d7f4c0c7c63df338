/*
 * Links to the Play Games social platform through Unity's Social API. SocialData maps achievement
 * and leaderboard enums to platform ID strings. SocialManager activates the platform and tries to
 * sign in on initialization. It opens the leaderboard and achievement screens, signing in first if
 * needed, and reports scores and achievement progress only when already signed in.
 */
using GooglePlayGames;

public class SocialData
{
	public enum Achievement
	{
		Amateur_Golfer = 0,
		Social_Golfer,
		Par,
		Birdie,
		Eagle,
		Albatross,
		Hole_in_one,

		Size
	}

	public enum Leaderboard
	{
		Overall_High_Scores = 0,
		Neanderthal_High_Scores,
		Wizard_High_Scores,
		Alien_High_Scores,
		Clock_High_Scores,

		Size
	}

	/// <summary>
	/// Any value without a case, such as Size, gives an empty string.
	/// </summary>
	public static string ToKey(Leaderboard data)
	{
		switch (data)
		{
			case Leaderboard.Overall_High_Scores:
				return "YOUR_LEADERBOARD_ID_OVERALL";
			case Leaderboard.Neanderthal_High_Scores:
				return "YOUR_LEADERBOARD_ID_NEANDERTHAL";
			case Leaderboard.Wizard_High_Scores:
				return "YOUR_LEADERBOARD_ID_WIZARD";
			case Leaderboard.Alien_High_Scores:
				return "YOUR_LEADERBOARD_ID_ALIEN";
			case Leaderboard.Clock_High_Scores:
				return "YOUR_LEADERBOARD_ID_CLOCK";
		}
		return string.Empty;
	}
	public static string ToKey(Achievement data)
	{
		switch (data)
		{
			case Achievement.Amateur_Golfer:
				return "YOUR_ACHIEVEMENT_ID_AMATEUR_GOLFER";
			case Achievement.Social_Golfer:
				return "YOUR_ACHIEVEMENT_ID_SOCIAL_GOLFER";
			case Achievement.Par:
				return "YOUR_ACHIEVEMENT_ID_PAR";
			case Achievement.Birdie:
				return "YOUR_ACHIEVEMENT_ID_BIRDIE";
			case Achievement.Eagle:
				return "YOUR_ACHIEVEMENT_ID_EAGLE";
			case Achievement.Albatross:
				return "YOUR_ACHIEVEMENT_ID_ALBATROSS";
			case Achievement.Hole_in_one:
				return "YOUR_ACHIEVEMENT_ID_HOLE_IN_ONE";
		}
		return string.Empty;
	}
}

public class SocialManager : Manager
{
	private bool m_hasInitialized;
	private static SocialManager s_instance = null;
	public static SocialManager Instance { get { return s_instance; } }

	protected override bool _HasInitialized()
	{
		return m_hasInitialized;
	}

	/// <summary>
	/// Marks itself initialized before activation and sign-in, so HasInitialized is true even if
	/// sign-in later fails.
	/// </summary>
	protected override void _Initialize(params object[] param)
	{
		s_instance = this;
		m_hasInitialized = true;

		// Initialize settings
		PlayGamesPlatform.Activate();

		// Authenticate
		Authenticate();
	}

	// Authentication methods
	public void Authenticate()
	{
		if (!UnityEngine.Social.localUser.authenticated)
		{
			// The result is ignored; a failed sign-in is tried again by the next Show... call.
			UnityEngine.Social.localUser.Authenticate((bool success) => { });
		}
	}

	// Social APIs
	public void ShowLeaderboards()
	{
		if (!UnityEngine.Social.localUser.authenticated)
		{
			// The screen opens only if this sign-in attempt succeeds; otherwise nothing is shown.
			UnityEngine.Social.localUser.Authenticate((bool success) =>
			{
				if (success)
				{
					UnityEngine.Social.ShowLeaderboardUI();
				}
			});
		}
		else
		{
			UnityEngine.Social.ShowLeaderboardUI();
		}
	}
	public void ShowAchievements()
	{
		if (!UnityEngine.Social.localUser.authenticated)
		{
			UnityEngine.Social.localUser.Authenticate((bool success) =>
			{
				if (success)
				{
					UnityEngine.Social.ShowAchievementsUI();
				}
			});
		}
		else
		{
			UnityEngine.Social.ShowAchievementsUI();
		}
	}
	public void ReportScore(SocialData.Leaderboard id, long score)
	{
		// While signed out, the score is dropped, not queued.
		if (!UnityEngine.Social.localUser.authenticated)
		{
			return;
		}
		_ReportScore(id, score);
	}
	public void ReportAchievement(SocialData.Achievement id)
	{
		if (!UnityEngine.Social.localUser.authenticated)
		{
			return;
		}
		_ReportAchievement(id);
	}
	public void RevealAchievement(SocialData.Achievement id)
	{
		if (!UnityEngine.Social.localUser.authenticated)
		{
			return;
		}
		_RevealAchievement(id);
	}

	// Template APIs
	private void _Authenticate()
	{
		PlayGamesPlatform.Activate();
		UnityEngine.Social.localUser.Authenticate((bool success) =>
		{

		});
	}
	private void _ReportScore(SocialData.Leaderboard id, long score)
	{
		UnityEngine.Social.ReportScore(score, SocialData.ToKey(id), (bool success) => { });
	}
	private void _ReportAchievement(SocialData.Achievement id)
	{
		// Reports 100 percent progress for the achievement.
		UnityEngine.Social.ReportProgress(SocialData.ToKey(id), 100.0f, (bool success) =>
		{
			if (success)
			{
				
			}
		});
	}
	private void _RevealAchievement(SocialData.Achievement id)
	{
		// Sends the same request as _ReportAchievement, but with 0 percent progress.
		UnityEngine.Social.ReportProgress(SocialData.ToKey(id), 0.0f, (bool success) =>
		{
			if (success)
			{
				
			}
		});
	}
}
