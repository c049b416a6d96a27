using UnityEngine;

using elbeRo.UI.Menu;

[System.Obsolete( "This will be removed sooner later, please don't use it anymore" )]
public static class UIExtension
{ 
	// attach a generic UI element to the UIMenu with name "menuName"
	public static void AttachToMenu( this UIBase uiElement, string menuName )
	{
		// find UIMenu instance
		if ( MonoBehaviourSingleton<MenuManager>.Instance )
		{
			// find the menu
			Menu menu = MonoBehaviourSingleton<MenuManager>.Instance.GetMenu( menuName );
			
			// if valid
			if ( menu )
			{
				// Defaults to the menu object, replaced by its first child panel if one exists.
				GameObject newParent = menu.gameObject;
				
				// find the panel attached to the menu
				UIPanel panel = newParent.GetComponentInChildren<UIPanel>();
				
				// use the layer in case we need to detect which camera is drawing it
				if ( panel )
				{
					newParent = panel.gameObject;
				}
				
				// attach and normalize
				uiElement.transform.parent = newParent.transform;
				// Reparenting keeps world scale, so local scale is reset to 1.
				uiElement.transform.localScale = Vector3.one;
				
				// find the UICamera component in the heierarchy - which can be
				// derived by findind the camera rendering the gameObject's layer
				Camera cam = NGUITools.FindCameraForLayer( uiElement.gameObject.layer );
				
				// if the camera was found it should definitely have a UICamera
				// component, but risks null
				if ( cam )
				{
					Camera uiCam = cam.GetComponent<Camera>();

					// attempt to find the UIAnchor
					UIAnchor anchor = uiElement.GetComponent<UIAnchor>();

					// if the UIAnchor does exist, it can just be forcefully
					// assigned the UICamera
					if ( anchor )
					{
						// Assigning the camera lets the anchor place the element against the
						// camera showing it.
						anchor.uiCamera = uiCam;
					}
				}
			}
			else
			{
				// The element is destroyed when no menu by that name exists.
				GameObject.Destroy( uiElement.gameObject, 0f );
			}
		} // end if ( MonoBehaviourSingleton<MenuManager>.Instance )
	}
	
	// attach any UI widget, some might need athore +uiCamera+type override
	public static void AttachToMenu( this UIWidget uiElement, string menuName )
	{
		// Unlike the UIBase overload, there is no check that MenuManager exists; a missing
		// instance throws.
		Menu menu = MonoBehaviourSingleton<MenuManager>.Instance.GetMenu( menuName );

		if ( menu )
		{
			GameObject newParent = menu.gameObject;
			
			UIPanel panel = newParent.GetComponentInChildren<UIPanel>();
			
			if ( panel )
			{
				newParent = panel.gameObject;
			}
			
			uiElement.transform.parent = newParent.transform;
			uiElement.transform.localScale = Vector3.one;
			
			Camera cam = NGUITools.FindCameraForLayer( uiElement.gameObject.layer );
			
			if ( cam )
			{
				Camera uiCam = cam.GetComponent<Camera>();
				
				UIAnchor anchor = uiElement.GetComponent<UIAnchor>();
				
				if ( anchor )
				{
					anchor.uiCamera = uiCam;
				}
			}
		}
		else
		{
			// A missing menu also destroys the widget here.
			GameObject.Destroy( uiElement.gameObject, 0f );
		}
	}

	// override these to use a custom camera
	public static void WorldToViewport( this UIBase uiElement, Vector3 worldPosition )
	{
		// Does nothing when no camera is tagged main.
		WorldToViewport( uiElement, worldPosition, Camera.main );
	}

	// find the "viewport" position in ngui (in centimeters, not points, conversion is presumed)
	public static void WorldToViewport( this UIBase uiElement, Vector3 worldPosition, Camera camera )
	{
		if ( !camera )
		{
			return;
		}

		// Half the root's virtual width, from activeHeight and the screen aspect.
		float width = UIBase.Root.activeHeight * ( (float)Screen.width / (float)Screen.height ) * 0.5f;
		float height = UIBase.Root.activeHeight * 0.5f;

		Vector3 viewPointPos = (Vector3)camera.WorldToViewportPoint(worldPosition);

		// Maps viewport 0..1 to -1..1, e.g. 0.75 becomes 0.5.
		viewPointPos = viewPointPos * 2.0f - Vector3.one;
		
		// make it relative to the UIRoot's height
		viewPointPos.z = 0f;
		viewPointPos.x *= width;
		// E.g. y of 0.5 with activeHeight 1080 gives 270 units above centre.
		viewPointPos.y *= height;

		// update position
		uiElement.cachedTransform.localPosition = viewPointPos;
	}
}
