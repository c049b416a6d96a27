using System;
using System.Collections;
using UnityEngine;

namespace CatHotel.MiniGames
{
	/// <summary>
	/// The one implementation of IMiniGame, over the type of its target.
	/// </summary>
	[Serializable]
	public abstract class AbstractMiniGame<T> : IMiniGame where T : class, IMiniGameTarget
	{
		protected T cachedTarget;

		MiniGameState currentState;
		Coroutine startCoroutine;

		public MiniGameState CurrentState { get { return currentState; } }

		public bool IsRunning { get { return currentState == MiniGameState.Running; } }

		public IMiniGameTarget Target { get { return cachedTarget; } }

		public virtual bool CanPet { get { return false; } }

		public event Action<IMiniGame> OnStateChanged;

		/// <summary>
		/// Puts the view on the pose the target asks for this game.
		/// </summary>
		public virtual void OnEnter( object context = null, Action onCompleted = null )
		{
			Vector3 position;
			Quaternion rotation;
			float? fov, farPlane;
			CameraState.Type state;
			cachedTarget.GetCameraTarget( this, Camera.main, out position, out rotation, out fov, out farPlane, out state );
			IsometricCamera.Instance.Apply( position, rotation, fov, farPlane, state );

			if ( onCompleted != null )
				onCompleted();
		}

		public virtual void OnExit( IMiniGame target = null )
		{
			if ( startCoroutine != null )
				startCoroutine.KillCoroutine();
			DoReset();
		}

		/// <summary>
		/// Runs StartSequence as a coroutine; the game is running once it completes.
		/// </summary>
		public void Start()
		{
			startCoroutine = Coroutine.Create( StartSequence( delegate ()
			{
				currentState = MiniGameState.Running;
				cachedTarget.OnMiniGameStarted( this );
				StateChanged( null );
			} ) );
		}

		protected virtual IEnumerator StartSequence( Action onCompleted )
		{
			onCompleted();
			yield break;
		}

		public virtual void Update() { }

		public virtual void FixedUpdate() { }

		public virtual void LateUpdate() { }

		public void Complete( Action<IMiniGame> onCompleded = null )
		{
			currentState = MiniGameState.Completed;
			cachedTarget.OnMiniGameCompleted( this );
			StateChanged( onCompleded );
		}

		public void Cancel( Action<IMiniGame> onCanceled = null )
		{
			currentState = MiniGameState.Canceled;
			cachedTarget.OnMiniGameCanceled( this );
			StateChanged( onCanceled );
		}

		void StateChanged( Action<IMiniGame> callback )
		{
			if ( OnStateChanged != null )
				OnStateChanged( this );
			if ( callback != null )
				callback( this );
		}

		public C GetTarget<C>() where C : class, IMiniGameTarget
		{
			return cachedTarget as C;
		}

		public void SetTarget( IMiniGameTarget target )
		{
			cachedTarget = (T)target;
			target.OnMiniGameTarget( this );
		}

		public virtual MiniGameStartError CheckStart( IMiniGameTarget target, object context = null )
		{
			return MiniGameStartError.None;
		}

		public virtual void DoReset()
		{
			currentState = MiniGameState.None;
		}
	}

	/// <summary>
	/// A mini-game played on a cat, with its sounds and the bonus percents of boosted items.
	/// </summary>
	[Serializable]
	public abstract class AbstractCatMiniGame : AbstractMiniGame<CatAgent>
	{
		public AudioObject subgoalSucceededAudio;
		public AudioObject subgoalFailedAudio;
		public AudioObject successAudio;

		public int singleBonus = 150;
		public int doubleBonus = 200;
		public int tripleBonus = 250;
		public int quadraBonus = 300;

		protected void PlaySuccessAudio()
		{
			if ( successAudio )
				AudioManager.Play( successAudio );
		}

		protected void PlaySubGoalFailedAudio()
		{
			if ( subgoalFailedAudio )
				AudioManager.Play( subgoalFailedAudio );
		}
	}

	/// <summary>
	/// A game played inside another: it has its own camera and node for the cat.
	/// </summary>
	[Serializable]
	public abstract class AbstractSubMiniGame<T> : AbstractMiniGame<T> where T : CatAgent
	{
		public MiniGamePlay ParentMiniGame { get; set; }

		public void Initialize( Camera camera, Transform catAttachNode )
		{
			IsometricCamera.Instance.ApplyCamera( camera );
			cachedTarget.Warp( catAttachNode.position, catAttachNode.rotation );
		}
	}
}
