/*
 * Adapts VirtualThumbstick to an NGUI sprite. It keeps a cached screen-space Rect of the stick
 * graphic and answers the base class's position, rect and alpha queries from it. Moving the stick
 * converts the screen point to world space and then recomputes the Rect, so the cache follows the
 * sprite.
 */
using UnityEngine;

[AddComponentMenu("ELBERO/UI/UIVirtualThumbstick")]
public class UIVirtualThumbstick : VirtualThumbstick {
	#region Public
	public UISprite		stickGfx;
	#endregion

	#region Private
	private Camera	uiCamera;
	private Rect	rect;
	#endregion

	#region Creation / Destruction
	void Awake()
	{
		// ComputeRect and SetStickPosition both use uiCamera, so this lookup has to succeed first.
		uiCamera = NGUITools.FindCameraForLayer(gameObject.layer).GetComponent<Camera>();
		rect = ComputeRect();
	}
	#endregion

	#region VirtualThumbstick overrides
	protected override void SetStickAlpha(float alpha)
	{
		if (stickGfx) {
			stickGfx.color = new Color(stickGfx.color.r, stickGfx.color.g, stickGfx.color.b, alpha);
		}
	}

	protected override Vector3 GetStickPosition()
	{
		return rect.center;
	}

	protected override void SetStickPosition(Vector2 position)
	{
		if (stickGfx) {
			stickGfx.cachedTransform.position = uiCamera.ScreenToWorldPoint(position);
			rect = ComputeRect();
		}
	}

	protected override Rect GetStickRect()
	{
		return rect;
	}
	#endregion

	#region Utils
	private Rect ComputeRect()
	{
		if (stickGfx) {
			Vector2 pos = stickGfx.cachedTransform.position;
			pos = uiCamera.WorldToScreenPoint(pos);
			// Offsets the point by pivotOffset times localScale, with y subtracted, before it
			// becomes the Rect origin.
			pos.x += stickGfx.pivotOffset.x * stickGfx.cachedTransform.localScale.x;
			pos.y -= stickGfx.pivotOffset.y * stickGfx.cachedTransform.localScale.y;
			return new Rect(pos.x, pos.y, stickGfx.cachedTransform.localScale.x, stickGfx.cachedTransform.localScale.y);
		}
		return new Rect();
	}
	#endregion
}
