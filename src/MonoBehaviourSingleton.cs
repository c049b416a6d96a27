using UnityEngine;

/// <summary>
/// A behaviour of which the scene holds one; Instance is the one last enabled.
/// </summary>
public class MonoBehaviourSingleton<T> : MonoBehaviour where T : MonoBehaviourSingleton<T>
{
	public static T Instance { get; private set; }

	protected virtual void OnEnable()
	{
		Instance = (T)this;
	}
}
