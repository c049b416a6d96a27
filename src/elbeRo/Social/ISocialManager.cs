using System;
using UnityEngine.SocialPlatforms;

namespace elbeRo.Social
{
	/// <summary>
	/// Wraps a social platform through Unity's SocialPlatforms types. It is initialized with
	/// SocialSettings, authenticates the user, reports achievement progress and scores, and shows
	/// the built-in achievement, leaderboard and challenge screens. Results come back through bool
	/// callbacks and through events for authentication and achievements.
	/// </summary>
	public interface ISocialManager
	{
		bool IsUserAuthenticated { get; }

		bool ShowDefaultAchievementPopup { get; }

		bool HasDefaultAchievementsBanner { get; }

		IAchievement[] achievements { get; }

		event Action OnAuthenticated;

		event Action OnAuthenticationFailed;

		event Action OnAchievementsLoaded;

		event Action<string> OnAchievementReported;

		void Initialize(SocialSettings settings, Action<bool> onSuccess);

		void Authenticate(Action<bool> onSuccess);

		void ResetAchievements();

		bool IsAchievementCompleted(string achievementId);

		/// <summary>
		/// The callback takes a bool, a string, a float and a bool, in that order.
		/// </summary>
		void ReportAchievementProgress(string achievementId, float progressCompleted, bool notify, Action<bool, string, float, bool> onReported);

		void ReportScore(long score, string leaderboardID, Action<bool> onSuccess = null);

		IAchievement GetAchievement(string achievementId);

		void ShowDefaultAchievementUI();

		void ShowDefaultLeaderboardUI();

		void ShowDefaultChallengesUI();
	}
}
