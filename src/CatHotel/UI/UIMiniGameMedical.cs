using CatHotel.MiniGames;
using elbeRo.UI.Menu;
using UnityEngine;

namespace CatHotel.UI
{
	/// <summary>
	/// The medical room's menu, "MiniGameMedical": the analyze tool at check-in, the medicines in
	/// treatment.
	/// </summary>
	public class UIMiniGameMedical : UIMenuSingleton<UIMiniGameMedical>
	{
		public GameObject analyzeTool;
		public GameObject medicines;

		public void OnMiniGameMedicalStateChanged( MiniGameMedicalState state )
		{
			analyzeTool.SetActive( state == MiniGameMedicalState.CheckIn );
			medicines.SetActive( state == MiniGameMedicalState.Treating );
		}
	}
}
