/*
 * Gets a T from the object pool, passing along the optional initializer, and sends it.
 */
using UnityEngine;
using System;

public static class EventSystemExtensions
{
	public static void SendEvent<T>( this EventSystem es, Action<T> initializer = null ) where T : IEvent, new()
	{
		IEvent evt = ObjectPoolManager.CreateObject<T>( initializer );
		es.SendEvent( evt );
	}
}
