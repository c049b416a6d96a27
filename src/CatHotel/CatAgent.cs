using System;
using System.Collections;
using System.Runtime.Serialization;
using CatHotel.MiniGames;
using UnityEngine;

namespace CatHotel
{
	/// <summary>
	/// Marked for data-contract serialization, so saved data refers to these members; renaming or
	/// removing one can break loading existing saves.
	/// </summary>
	[DataContract]
	public enum CatState
	{
		[EnumMember]
		None,
		[EnumMember]
		CatBox,
		[EnumMember]
		Wander,
		[EnumMember]
		LeaveCatBox,
		[EnumMember]
		EnterCatBox,
		[EnumMember]
		MiniGameCatBox,
		[EnumMember]
		MiniGamePet,
		[EnumMember]
		MiniGameOutside,
		[EnumMember]
		MiniGameCare,
		[EnumMember]
		MiniGameMedical,
		[EnumMember]
		MiniGamePlay
	}

	/// <summary>
	/// Animation-style actions a cat can perform; None means no action.
	/// </summary>
	public enum CatActionType
	{
		None,
		Sit,
		Sleep,
		StretchYawn,
		ShakeLegs,
		LayBack,
		LayBelly,
		LaySide,
		ShakeBody,
		ScareJump,
		ScareJump2,
		GroomingLeft,
		GroomingRight,
		GroomingPrivate,
		GroomingExtra,
		Eat,
		Drink
	}

	/// <summary>
	/// A guest of the hotel: its record, its box, its animation and UI, and where it may walk.
	/// </summary>
	public class CatAgent : CachedMonoBehaviour, IMiniGameTarget
	{
		[Flags]
		public enum WalkableLayer
		{
			Mainroom = 1,
			Playroom = 2,
			CatBox = 4
		}

		/// <summary>
		/// Energy a toy costs in the play room; a cat with less is tired.
		/// </summary>
		const int toyEnergy = 20;

		public CatRecord Record;
		public CatBox CatBox;
		public CatAnimation Animation;
		public CatUI UI;

		public CatState State { get; private set; }

		public WalkableLayer WalkableLayers { get; private set; }

		public bool IsInsideCatBox { get; private set; }

		public bool IsTired { get { return Record.Energy < toyEnergy; } }

		public WalkableLayer CatBoxLayer { get { return CatBox ? WalkableLayer.CatBox : 0; } }

		public void Warp( Vector3 position, Quaternion rotation )
		{
			cachedTransform.position = position;
			cachedTransform.rotation = rotation;
		}

		/// <summary>
		/// Being in its box or out of it follows the states; mini-game states leave it as it is.
		/// </summary>
		public void SetState( CatState state )
		{
			State = state;
			if ( state == CatState.CatBox )
				IsInsideCatBox = true;
			else if ( state == CatState.Wander || state == CatState.LeaveCatBox )
				IsInsideCatBox = false;
		}

		public void SetWalkableLayer( WalkableLayer layer )
		{
			WalkableLayers = layer;
		}

		/// <summary>
		/// Turns the cat to face the point over the duration in game time.
		/// </summary>
		public void TurnTowards( Vector3 point, float duration, Action<bool> onDone = null )
		{
			Vector3 direction = point - cachedTransform.position;
			direction.y = 0f;
			StartCoroutine( Turn( cachedTransform.rotation, Quaternion.LookRotation( direction ), duration, onDone ) );
		}

		IEnumerator Turn( Quaternion from, Quaternion to, float duration, Action<bool> onDone )
		{
			for ( float time = 0f; time < duration; time += Time.deltaTime )
			{
				cachedTransform.rotation = Quaternion.Slerp( from, to, time / duration );
				yield return null;
			}
			cachedTransform.rotation = to;
			if ( onDone != null )
				onDone( true );
		}

		/// <summary>
		/// The room's camera for the play and medical games, the source camera's pose otherwise.
		/// </summary>
		public void GetCameraTarget( IMiniGame miniGame, Camera source, out Vector3 postion, out Quaternion rotation, out float? fov, out float? farPlane, out CameraState.Type state )
		{
			Camera target = source;
			state = CameraState.Type.Default;
			fov = farPlane = null;
			if ( miniGame is MiniGamePlay )
			{
				target = DecorationManager.Instance.Playroom.RoomCamera;
				state = CameraState.Type.Play;
			}
			else if ( miniGame is MiniGameMedical )
			{
				target = DecorationManager.Instance.Medicalroom.Camera;
				state = CameraState.Type.Medical;
			}
			if ( target != source )
				fov = target.fieldOfView;
			postion = target.transform.position;
			rotation = target.transform.rotation;
		}

		public void OnMiniGameStarted( IMiniGame miniGame ) { }

		public void OnMiniGameCompleted( IMiniGame miniGame ) { }

		public void OnMiniGameCanceled( IMiniGame miniGame ) { }

		public void OnMiniGameTarget( IMiniGame miniGame ) { }
	}
}
