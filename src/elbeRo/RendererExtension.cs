using UnityEngine;
using System.Collections.Generic;

// order sprites by their position
namespace elbeRo
{
	public static class RendererExtension
	{
		// if this value it too low, any sprite below -1.25 will draw on top of any sprite above 1.25 regardless of render order
		// if this value it too high, it might invert the sorting order
		private static readonly float scale = 1000f;

		// derive the sorting order of any renderer assigned by this distance method
		public static void UpdateSortingOrderByPosition( this Renderer renderer )
		{
			// E.g. y = 1.5 gives -1500; the short cast wraps values beyond ±32767, so |y| above
			// about 32.7 flips the order.
			renderer.sortingOrder = (short)( -renderer.transform.position.y * RendererExtension.scale );
		}
		
		public static void UpdateSortingOrderByPosition( this IList<Renderer> renderers )
		{
			for ( int i = 0, count = renderers.Count; i < count; ++i )
			{
				// Count is read once, so the list must not change size during the loop.
				UpdateSortingOrderByPosition( renderers[i] );
			}
		}
	}
}
