/*
 * Converts a screen point to a world point on a RectTransform's plane, using its parent Canvas's
 * camera.
 */
using UnityEngine;

namespace elbeRo.Extensions
{
	public static class RectTransformExtension
	{
		// wrap ScreenPointToWorldPointInRectangle
		public static Vector3 ScreenPointToWorldPoint( this RectTransform rectTransform, Vector2 screenPosition )
		{
			Canvas uiCanvas = rectTransform.GetComponentInParent<Canvas> ();
			
			Vector3 worldPoint = Vector3.zero;
			
			// Both paths return worldPoint; without a Canvas it stays zero.
			if ( uiCanvas && RectTransformUtility.ScreenPointToWorldPointInRectangle( rectTransform, screenPosition, uiCanvas.worldCamera, out worldPoint ) )
			{
				return worldPoint;
			}
			
			return worldPoint;
		}
	}

}
