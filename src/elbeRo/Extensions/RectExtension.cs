using UnityEngine;

namespace elbeRo.Extensions
{
	public static class RectExtension
	{
		// get the points assuming a standard rect layout such that clockwise is:
		// UpperLeft 0
		// UpperRight 1
		// LowerRight 2
		// LowerLeft 3
		public static Vector2 GetLocalRectPoint( this Rect rect, int index )
		{
			switch( index )
			{
			case 0:
				return new Vector2 (rect.xMin, rect.yMax);
			case 1:
				return new Vector2 (rect.xMax, rect.yMax);
			case 2:
				return new Vector2 (rect.xMax, rect.yMin);
			case 3:
				return new Vector2 (rect.xMin, rect.yMin);
				
			default:
				// Any index outside 0..3 yields the origin.
				return Vector2.zero;
			}
		}

		// returns rect points in world position
		public static Vector3[] GetWorldPoints( this Rect rect, Vector3 position, Quaternion rotation, Vector3 scale )
		{
			// Points are scaled, then rotated, then translated by the TRS matrix.
			Matrix4x4 mat = Matrix4x4.TRS( position, rotation, scale );
			Vector3[] values = new Vector3[4];
		
			for ( int i = 0; i < 4; ++i )
			{
				Vector2 local = rect.GetLocalRectPoint( i );
				// Corners come out in the clockwise order of GetLocalRectPoint.
				values[i] = mat.MultiplyPoint( local );
			}
			
			return values;
		}
	}
}
