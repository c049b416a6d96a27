using elbeRo.UI.Menu;

namespace CatHotel.UI
{
	/// <summary>
	/// The petting menu.
	/// </summary>
	public class UIMiniGamePet : Menu
	{
	}
}
