/*
 * A menu's state: Deactivated at 0, then Pending, then Active.
 */
namespace elbeRo.UI.Menu
{
	public enum MenuState
	{
		Deactivated,
		Pending,
		Active
	}
}
