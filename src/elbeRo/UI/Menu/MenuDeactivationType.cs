/*
 * How a menu is put away: not at all, by deactivating it, or by hiding it.
 */
namespace elbeRo.UI.Menu
{
	public enum MenuDeactivationType
	{
		None,
		Deactivate,
		Hide
	}
}
