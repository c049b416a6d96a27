using UnityEngine;

namespace elbeRo.UI.Menu
{
	/// <summary>
	/// A named screen of the game's UI; its name is its game object's.
	/// </summary>
	public class Menu : MonoBehaviour
	{
		public MenuState State { get; private set; }

		/// <summary>
		/// True while hidden: still active, but not shown.
		/// </summary>
		public bool IsHidden { get; private set; }

		public void Show()
		{
			gameObject.SetActive( true );
			IsHidden = false;
			State = MenuState.Active;
		}

		public void Deactivate()
		{
			gameObject.SetActive( false );
			State = MenuState.Deactivated;
		}

		public void Hide()
		{
			IsHidden = true;
			State = MenuState.Deactivated;
		}
	}
}
