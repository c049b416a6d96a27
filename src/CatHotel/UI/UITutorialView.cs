using elbeRo.UI.Menu;

namespace CatHotel.UI
{
	/// <summary>
	/// The menu "TutorialView", shown while the tutorial guides the player.
	/// </summary>
	public class UITutorialView : Menu
	{
	}
}
