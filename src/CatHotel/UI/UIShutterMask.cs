using System;
using System.Collections;
using UnityEngine;

namespace CatHotel.UI
{
	/// <summary>
	/// The shutter that closes over the screen while a scene changes behind it.
	/// </summary>
	public class UIShutterMask : MonoBehaviourSingleton<UIShutterMask>
	{
		public float duration = 0.25f;

		public bool IsClosed { get; private set; }

		/// <summary>
		/// True from Hide on, while the shutter opens or is open, until it is shown again.
		/// </summary>
		public bool IsHiding { get; private set; }

		public void Show( Action showCallback = null, bool animate = false )
		{
			IsHiding = false;
			StartCoroutine( Move( true, animate ? duration : 0f, showCallback ) );
		}

		public void Hide( Action hideCallback = null )
		{
			IsHiding = true;
			StartCoroutine( Move( false, duration, hideCallback ) );
		}

		IEnumerator Move( bool close, float time, Action callback )
		{
			if ( time > 0f )
				yield return new WaitForSeconds( time );
			IsClosed = close;
			if ( callback != null )
				callback();
		}
	}
}
