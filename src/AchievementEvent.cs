/*
 * Pooled event carrying an achievement id and completion and notification flags; returning it to
 * the pool clears all three.
 */
using UnityEngine;

public class AchievementEvent : GameEvent
{
    public string AchievementId { get; set; }

    public bool Completed { get; set; }

    public bool ShouldDisplayNotification { get; set; }

    public override void OnReturnedToPool()
    {
        base.OnReturnedToPool();
        AchievementId = null;
        ShouldDisplayNotification = false;
        Completed = false;
    }
}
