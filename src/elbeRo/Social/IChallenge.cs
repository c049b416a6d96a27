namespace elbeRo.Social
{
	/// <summary>
	/// A challenge sent between players, for an achievement or a leaderboard.
	/// </summary>
	public interface IChallenge
	{
	}
}
