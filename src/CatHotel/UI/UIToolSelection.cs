using elbeRo.UI.Menu;

namespace CatHotel.UI
{
	/// <summary>
	/// The menu "ToolSelection": the tools of a category, and the menu to go back to.
	/// </summary>
	public class UIToolSelection : UIMenuSingleton<UIToolSelection>
	{
		public ToolSelectionCategory Category { get; set; }

		public string PreviousMenuName { get; set; }
	}
}
