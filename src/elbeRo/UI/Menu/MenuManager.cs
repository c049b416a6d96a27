using System;
using System.Collections.Generic;

namespace elbeRo.UI.Menu
{
	/// <summary>
	/// Switches between the menus, one shown at a time.
	/// </summary>
	public class MenuManager : MonoBehaviourSingleton<MenuManager>
	{
		public List<Menu> menus = new List<Menu>();

		public Menu CurrentMenu { get; private set; }

		public Menu GetMenu( string name )
		{
			return menus.Find( menu => menu.name == name );
		}

		/// <summary>
		/// Shows the named menu and treats the one shown before as the deactivation type says.
		/// </summary>
		public void ActivateMenu( string name, Action onActivated = null, MenuDeactivationType deactivationType = MenuDeactivationType.None )
		{
			Menu menu = GetMenu( name );
			Menu previous = CurrentMenu;
			if ( previous && previous != menu )
			{
				if ( deactivationType == MenuDeactivationType.Deactivate )
					previous.Deactivate();
				else if ( deactivationType == MenuDeactivationType.Hide )
					previous.Hide();
			}
			menu.Show();
			CurrentMenu = menu;
			EventSystem.Instance.SendEvent<MenuSwitchEvent>( e => { e.PreviousMenu = previous; e.Menu = menu; } );
			if ( onActivated != null )
				onActivated();
		}

		public void DeactivateMenu( string name )
		{
			Menu menu = GetMenu( name );
			menu.Deactivate();
			if ( CurrentMenu == menu )
				CurrentMenu = null;
		}
	}
}
