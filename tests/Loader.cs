/*
 * Sets fields on an object by name through reflection, then runs the most derived OnEnable, as
 * Unity does on load; tests run one at a time.
 */
using System;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior( DisableTestParallelization = true )]

/// <summary>
/// The host's part that Unity's loader plays: serialized fields set by name, then OnEnable run.
/// </summary>
static class Loader
{
	public static T Load<T>( T target, params (string field, object value)[] values )
	{
		const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		foreach ( var (field, value) in values )
		{
			FieldInfo info = null;
			// Walks up the base types, since DeclaredOnly finds only fields each type declares
			// itself.
			for ( Type t = target.GetType(); info == null; t = t.BaseType ) info = t.GetField( field, flags );
			info.SetValue( target, value );
		}
		for ( Type t = target.GetType(); t != null; t = t.BaseType )
		{
			MethodInfo onEnable = t.GetMethod( "OnEnable", flags, null, Type.EmptyTypes, null );
			// Stopping at the first match keeps a base class's OnEnable from also running.
			if ( onEnable != null ) { onEnable.Invoke( target, null ); break; }
		}
		return target;
	}
}
