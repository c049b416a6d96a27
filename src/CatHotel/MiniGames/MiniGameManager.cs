using System.Collections.Generic;

namespace CatHotel.MiniGames
{
	/// <summary>
	/// Holds one instance of each mini-game, switches between them and drives the running one.
	/// </summary>
	public class MiniGameManager : MonoBehaviourSingleton<MiniGameManager>
	{
		public List<IMiniGame> miniGames = new List<IMiniGame>();

		public IMiniGame CurrentMiniGame { get; private set; }

		public static T GetMiniGame<T>() where T : class, IMiniGame
		{
			return (T)Instance.miniGames.Find( game => game is T );
		}

		/// <summary>
		/// Exits the current game into the next, then enters the next with the previous one as
		/// context and starts it. CheckStart is left to the callers.
		/// </summary>
		public void StartMiniGame( IMiniGame next, IMiniGameTarget target )
		{
			IMiniGame previous = CurrentMiniGame;
			CurrentMiniGame = next;
			if ( previous != null )
				previous.OnExit( next );
			if ( next != null )
			{
				next.SetTarget( target );
				next.OnEnter( previous );
				next.Start();
			}
		}

		void Update()
		{
			if ( CurrentMiniGame != null && CurrentMiniGame.IsRunning )
				CurrentMiniGame.Update();
		}

		void FixedUpdate()
		{
			if ( CurrentMiniGame != null && CurrentMiniGame.IsRunning )
				CurrentMiniGame.FixedUpdate();
		}

		void LateUpdate()
		{
			if ( CurrentMiniGame != null && CurrentMiniGame.IsRunning )
				CurrentMiniGame.LateUpdate();
		}
	}
}
