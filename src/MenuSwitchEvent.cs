/*
 * Pooled event naming the previous and new menu; returning it to the pool clears both references.
 */
using UnityEngine;

public class MenuSwitchEvent : GameEvent
{
	public elbeRo.UI.Menu.Menu PreviousMenu { get; set; }

	public elbeRo.UI.Menu.Menu Menu { get; set; }

	public override void OnReturnedToPool()
	{
		base.OnReturnedToPool();
		Menu = null;
		PreviousMenu = null;
	}
}
