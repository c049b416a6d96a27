using System;
using System.Collections.Generic;

/// <summary>
/// One pool of reusable objects per type.
/// </summary>
public static class ObjectPoolManager
{
	static readonly Dictionary<Type, Stack<object>> pools = new Dictionary<Type, Stack<object>>();

	/// <summary>
	/// Takes an object from its type's pool, a new one when the pool is empty, and fills it.
	/// </summary>
	public static T CreateObject<T>( Action<T> initializer = null ) where T : new()
	{
		Stack<object> pool;
		T obj = pools.TryGetValue( typeof( T ), out pool ) && pool.Count > 0 ? (T)pool.Pop() : new T();
		if ( initializer != null )
			initializer( obj );
		return obj;
	}

	/// <summary>
	/// Gives an object back to its type's pool, empty for the next taker.
	/// </summary>
	public static void ReturnObject( object obj )
	{
		Stack<object> pool;
		if ( !pools.TryGetValue( obj.GetType(), out pool ) )
			pools[obj.GetType()] = pool = new Stack<object>();
		var poolObject = obj as IPoolObject;
		if ( poolObject != null )
			poolObject.OnReturnedToPool();
		pool.Push( obj );
	}
}
