/*
 * Contract for a mini-game that is entered, started, updated each frame and ended by completing or
 * canceling. It reports each MiniGameState change through an event that passes the game itself.
 */
using System;

namespace CatHotel.MiniGames
{
	public interface IMiniGame : IPausable, IReset
	{
		MiniGameState CurrentState { get; }

		bool IsRunning { get; }

		IMiniGameTarget Target { get; }

		bool CanPet { get; }

		event Action<IMiniGame> OnStateChanged;

		void OnEnter(object context = null, Action onCompleted = null);

		void OnExit(IMiniGame target = null);

		void Start();

		void Update();

		void FixedUpdate();

		void LateUpdate();

		void Complete(Action<IMiniGame> onCompleded = null);

		void Cancel(Action<IMiniGame> onCanceled = null);

		/// <summary>
		/// C must be a class that implements IMiniGameTarget, so a caller gets the target already
		/// typed, for example as CatAgent.
		/// </summary>
		C GetTarget<C>() where C : class, IMiniGameTarget;

		void SetTarget(IMiniGameTarget target);

		/// <summary>
		/// Returns MiniGameStartError flags, where None (0) means no error bit is set.
		/// </summary>
		MiniGameStartError CheckStart(IMiniGameTarget target, object context = null);
	}
}
