/*
 * Keeps the GameObject's active state matched to a serialized visible flag, applying it on each
 * set and on each enable.
 */
using UnityEngine;

[AddComponentMenu("ELBERO/UI/UIVisibility")]
public class UIVisibility : UIBase
{
	[SerializeField]
	private bool m_visible = true;
	
	[ExposeProperty]
	public bool visible
	{
		get { return m_visible; }
		set 
		{
			m_visible = value;
			NGUITools.SetActive(gameObject, value);
		}
	}
	
	protected override void OnEnable()
	{
		base.OnEnable();
		NGUITools.SetActive(gameObject, visible);
	}
}
