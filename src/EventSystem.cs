using System;
using System.Collections.Generic;

/// <summary>
/// Hands each event to the listeners registered for its type, then gives it back to its pool.
/// </summary>
public class EventSystem : MonoBehaviourSingleton<EventSystem>
{
	readonly Dictionary<Type, Delegate> listeners = new Dictionary<Type, Delegate>();

	public void AddListener<T>( Action<T> listener ) where T : IEvent
	{
		Delegate current;
		listeners.TryGetValue( typeof( T ), out current );
		listeners[typeof( T )] = Delegate.Combine( current, listener );
	}

	public void RemoveListener<T>( Action<T> listener ) where T : IEvent
	{
		Delegate current;
		if ( listeners.TryGetValue( typeof( T ), out current ) )
			listeners[typeof( T )] = Delegate.Remove( current, listener );
	}

	public void SendEvent( IEvent evt )
	{
		Delegate listener;
		if ( listeners.TryGetValue( evt.GetType(), out listener ) && listener != null )
			listener.DynamicInvoke( evt );
		ObjectPoolManager.ReturnObject( evt );
	}
}
