using System;
using System.Collections.Generic;
using CatHotel.MiniGames;
using UnityEngine;

namespace CatHotel
{
	/// <summary>
	/// A cat's box: its place, its black board and its automatic food and water supplies.
	/// </summary>
	public class CatBox : CachedMonoBehaviour, IMiniGameTarget
	{
		public CatAgent Cat;
		public Transform DefaultCatPosition;

		/// <summary>
		/// The record the black board shows.
		/// </summary>
		public CatRecord BlackBoard { get; private set; }

		public Dictionary<SupplyType, BowlState> Supplies { get; } = new Dictionary<SupplyType, BowlState>
		{
			{ SupplyType.Food, BowlState.Empty },
			{ SupplyType.Water, BowlState.Empty }
		};

		public void EnterCatBox()
		{
			Cat.Warp( DefaultCatPosition.position, DefaultCatPosition.rotation );
			Cat.SetState( CatState.CatBox );
		}

		public void UpdateBlackBoard()
		{
			BlackBoard = Cat.Record;
		}

		/// <summary>
		/// Refills the supplies for the cat.
		/// </summary>
		public void UpdateAutomatics()
		{
			foreach ( SupplyType supply in Enum.GetValues( typeof( SupplyType ) ) )
				Supplies[supply] = BowlState.Filled;
		}

		public void GetCameraTarget( IMiniGame miniGame, Camera source, out Vector3 postion, out Quaternion rotation, out float? fov, out float? farPlane, out CameraState.Type state )
		{
			postion = source.transform.position;
			rotation = source.transform.rotation;
			fov = farPlane = null;
			state = CameraState.Type.CatBox;
		}

		public void OnMiniGameStarted( IMiniGame miniGame ) { }

		public void OnMiniGameCompleted( IMiniGame miniGame ) { }

		public void OnMiniGameCanceled( IMiniGame miniGame ) { }

		public void OnMiniGameTarget( IMiniGame miniGame ) { }
	}
}
