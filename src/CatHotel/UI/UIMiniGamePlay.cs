using CatHotel.MiniGames;
using elbeRo.UI.Menu;
using UnityEngine;

namespace CatHotel.UI
{
	/// <summary>
	/// The play room's menu, "MiniGamePlay": its toy selection shows while the cat waits for a toy.
	/// </summary>
	public class UIMiniGamePlay : UIMenuSingleton<UIMiniGamePlay>
	{
		public GameObject selection;

		public void OnMiniGamePlayStateChanged( MiniGamePlayState state )
		{
			selection.SetActive( state == MiniGamePlayState.Selection );
		}
	}
}
