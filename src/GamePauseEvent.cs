/*
 * Pooled pause event; returning it to the pool clears Paused.
 */
using UnityEngine;

public class GamePauseEvent : GameEvent
{
	public bool Paused { get; set; }

	public override void OnReturnedToPool()
	{
		base.OnReturnedToPool();
		Paused = false;
	}
}
