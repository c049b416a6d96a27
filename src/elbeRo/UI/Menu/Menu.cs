using UnityEngine;

namespace elbeRo.UI.Menu
{
	/// <summary>
	/// A screen of the game's UI.
	/// </summary>
	public class Menu : MonoBehaviour
	{
	}
}
