/// <summary>
/// Chooses whether a leaderboard score is submitted per world or per level.
/// </summary>
public enum LeaderboardSubmitType {
	World,
	Level
}
