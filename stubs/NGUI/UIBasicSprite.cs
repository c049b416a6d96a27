// Stand-in for NGUI's sprite widgets: the size, colour and sprite members this project calls.
using UnityEngine;

public abstract class UIBasicSprite : MonoBehaviour
{
	public enum Type
	{
		Simple,
		Sliced,
		Tiled,
		Filled,
		Advanced
	}

	public Type type { get; set; }

	public int width { get; set; } = 100;

	public int height { get; set; } = 100;

	public Color color { get; set; } = Color.white;

	public abstract Texture mainTexture { get; }

	public abstract Vector4 border { get; }

	public bool hasBorder { get { Vector4 b = border; return b.x != 0f || b.y != 0f || b.z != 0f || b.w != 0f; } }
}

public class UI2DSprite : UIBasicSprite
{
	public Sprite sprite2D { get; set; }

	public override Texture mainTexture { get { return sprite2D != null ? sprite2D.texture : null; } }

	public override Vector4 border { get { return sprite2D != null ? sprite2D.border : default( Vector4 ); } }

	/// <summary>
	/// Sizes the widget to its sprite's pixels.
	/// </summary>
	public void MakePixelPerfect()
	{
		if ( sprite2D == null ) return;
		width = Mathf.RoundToInt( sprite2D.rect.width );
		height = Mathf.RoundToInt( sprite2D.rect.height );
	}
}
