/*
 * Base event type that can be pooled, with an empty return-to-pool hook.
 */
using UnityEngine;
public class GameEvent : IPoolObject,IEvent {
	public virtual void OnReturnedToPool() { }
}
