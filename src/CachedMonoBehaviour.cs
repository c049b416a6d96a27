/*
 * Base component that stores its own Transform, GameObject and RectTransform in fields on Awake
 * and again on OnEnable, and sets a static flag when the application quits.
 */
using UnityEngine;

[AddComponentMenu("")]
public class CachedMonoBehaviour : MonoBehaviour 
{
	internal Transform		cachedTransform;
	/// <summary>
	/// Null when the object has no RectTransform.
	/// </summary>
	internal RectTransform	cachedRectTransform;
	internal GameObject		cachedGameObject;
	
	[System.ComponentModel.DefaultValue(false)]
	internal static bool IsApplicationShuttingDown { get; private set; }

	protected virtual void Awake()
	{
		cachedTransform = transform;
		cachedGameObject = gameObject;
		cachedRectTransform = GetComponent<RectTransform>();
	}

	protected virtual void OnEnable()
	{
		cachedTransform = transform;
		cachedGameObject = gameObject;
		cachedRectTransform = GetComponent<RectTransform>();
	}

	protected virtual void OnApplicationQuit()
	{
		// Static, so one flag serves every instance; nothing shown here sets it back to false.
		IsApplicationShuttingDown = true;
	}
}
