using UnityEngine;

namespace elbeRo.Extensions
{
	public static class UI2DSpriteExtension
	{
		// extended MakePixelPerfect call as experiments on the sprites shows
		// that the dimensions of mainTexture are not necessarily "imageDimension * scale"
		// and can bust the aspect ratio for "pixel dimension aspect" to "view dimension aspect"
		public static void MakePixelPerfect( this UI2DSprite sprite, bool keepScale = false )
		{
			// this is the normal behavior to perform
			if ( !keepScale )
			{
				sprite.MakePixelPerfect();
			}
			// derive the true aspect ratio
			else
			{
				// these conditions will cause the internal update to return immediately
				if ( sprite.type == UIBasicSprite.Type.Tiled )
				{
					// Tiled sprites keep their current size.
					return;
				}
	
				// get the main texture
				Texture tex = sprite.mainTexture;
	
				// this will also make the internal update return
				if ( !tex )
				{
					return;
				}
				
				// these conditions will cause the internal update to return immediately, ignoring borders
				if ( sprite.type == UIBasicSprite.Type.Simple || sprite.type == UIBasicSprite.Type.Filled || !sprite.hasBorder )
				{
					// assure the texture is not null
					if ( tex )
					{
						// Uses the sprite rect rather than the texture, which may be a larger
						// atlas.
						Rect rect = sprite.sprite2D.rect;
						
						// set the UI2DSprite from the sprite itself, not the derived main texture
						int w = Mathf.RoundToInt( rect.width );
						int h = Mathf.RoundToInt( rect.height );

						// Rounds odd sizes up to even, e.g. 33x20 becomes 34x20.
						if ( ( w & 1 ) == 1 ) { w++; }
						if ( ( h & 1 ) == 1 ) { h++; }

						sprite.width = w;
						sprite.height = h;
					}
				}
			}
		}
		
		// provide the sprite and color and optionally
		// forcefully setting the renderMode to UIBasicSprite.Type.Simple
		// an optional pixel perfect adjustment (default true)
		// optional image ratio adjustment (default false)
		public static void ApplySprite( this UI2DSprite sprite, Sprite sprite2D, Color color, bool makePixelPerfect = true, bool keepRatio = false )
		{
			sprite.sprite2D = sprite2D;
			sprite.color = color;
			
			// The true argument sizes from the sprite rect, not from the texture.
			if ( makePixelPerfect ) { sprite.MakePixelPerfect( true ); }
			
			// Runs after sizing, so the ratio adjusts width from the height just set.
			if ( keepRatio ) { sprite.ApplyRatio(); }
		}

		// there is no documented or visible method to do this if the
		// pixel perfect value is different than the sprite.aspectRatio
		// http://forum.unity3d.com/threads/nguis-anchoring-system-part-4-uisprite-uidrawcall.248302
		public static void ApplyRatio( this UI2DSprite sprite )
		{
			// these conditions will cause the internal update to return immediately
			if ( sprite.type == UIBasicSprite.Type.Tiled )
			{
				return;
			}

			// get the main texture
			Texture tex = sprite.mainTexture;

			// this will also make the internal update return
			if ( !tex )
			{
				return;
			}
			
			// these conditions will cause the internal update to return immediately, ignoring borders
			if ( sprite.type == UIBasicSprite.Type.Simple || sprite.type == UIBasicSprite.Type.Filled || !sprite.hasBorder )
			{
				// assure the texture is not null
				if ( tex )
				{
					Rect rect = sprite.sprite2D.rect;
					
					// set the UI2DSprite from the sprite itself, not the derived main texture
					int w = Mathf.RoundToInt( rect.width );
					int h = Mathf.RoundToInt( rect.height );
					
					// Same even rounding as MakePixelPerfect so both give one ratio.
					if ( ( w & 1 ) == 1 ) { w++; }
					if ( ( h & 1 ) == 1 ) { h++; }

					float aspectRatio = (float)w / h;
					// Height is kept; e.g. a 34x20 sprite at height 100 gets width 170.
					sprite.width = Mathf.FloorToInt( sprite.height * aspectRatio );
				}
			}
		}
	}
}
