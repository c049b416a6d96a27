/*
 * Contract for a social-platform service built on UnityEngine.SocialPlatforms. Callers initialize
 * it with SocialSettings, then authenticate, report achievement progress and scores, and open the
 * platform's default UIs. Results arrive through the events and per-call callbacks.
 */
using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;

public interface ISocialManager {
	// EVENTS
	event Action OnAuthenticated;
	event Action OnAuthenticationFailed;
	event Action OnAchievementsLoaded;
	event Action<string> OnAchievementReported;

	// PROPERTIES
	bool IsUserAuthenticated { get; }
	bool ShowDefaultAchievementPopup { get; }
	bool HasDefaultAchievementsBanner { get; }
	IAchievement[] achievements { get; }

	// INITIALIZATION
	void Initialize(SocialSettings settings, Action<bool> onSuccess);
	void ResetAchievements();

	// ACHIEVEMENTS
	bool IsAchievementCompleted(string achievementId);
	void ReportAchievementProgress(string achievementId, float progressCompleted, bool notify, Action<bool, string, float, bool> onReported);
	/// <summary>
	/// onSuccess defaults to null, so callers may submit a score without a callback.
	/// </summary>
	void ReportScore(long score, string leaderboardID, Action<bool> onSuccess = null);
	IAchievement GetAchievement(string achievementId);

	// UI
	void ShowDefaultAchievementUI();
	void ShowDefaultLeaderboardUI();
	void ShowDefaultChallengesUI();
}
