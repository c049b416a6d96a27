/*
 * A trick that is activated on a CatAgent and fed OneDollar NBestList results through OnGesture.
 * It raises events on success, failure and activation, and its perform methods take a completion
 * callback.
 */
using OneDollar;
using System;

namespace CatHotel.MiniGames
{
	public interface ITrick : IPausable, IReset
	{
		bool Enabled { get; }

		CatAgent Target { get; }

		SerializedSprite TrickImage { get; }

		bool IsTutorialEnabled { get; set; }

		event Action<ITrick> OnSucceeded;

		event Action<ITrick> OnFailed;

		event Action<ITrick> OnActivated;

		void Activate(CatAgent catAgent);

		void Deactivate();

		void ShowTutorial();

		void PerformTrick(Action<ITrick> onCompleted);

		void PerformFail(Action<ITrick> onCompleted);

		bool OnGesture(NBestList result);
	}
}
