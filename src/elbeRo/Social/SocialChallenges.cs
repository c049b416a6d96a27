/*
 * Two poolable challenge records, one naming an achievement and one a leaderboard with a score,
 * each clearing its fields when returned to a pool.
 */
using UnityEngine;

#region Achievements + Leaderboard Challenges

namespace elbeRo.Social
{
    public class AchievementChallenge : IPoolObject, IChallenge
    {
        public string AchievementId { get; set; }

        public void OnReturnedToPool()
        {
            AchievementId = null;
        }
    }

    public class LeaderboardChallenge : IPoolObject, IChallenge
    {
        public string LeaderboardId { get; set; }
        public int Score { get; set; }

        public void OnReturnedToPool()
        {
            // Zero and null leave the record empty before it is reused.
            Score = 0;
            LeaderboardId = null;
        }
    }
}
#endregion
