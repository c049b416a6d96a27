using System.Collections;
using UnityEngine;

/// <summary>
/// A coroutine that runs on a host behaviour of its own, so plain classes can start one.
/// </summary>
public class Coroutine
{
	class Host : MonoBehaviour
	{
	}

	static Host host;

	UnityEngine.Coroutine routine;

	public static Coroutine Create( IEnumerator enumerator )
	{
		if ( !host )
			host = new GameObject( "Coroutines" ).AddComponent<Host>();
		var coroutine = new Coroutine();
		coroutine.routine = host.StartCoroutine( enumerator );
		return coroutine;
	}

	/// <summary>
	/// Stops it, also from inside its own step.
	/// </summary>
	public void KillCoroutine()
	{
		if ( host )
			host.StopCoroutine( routine );
	}
}
