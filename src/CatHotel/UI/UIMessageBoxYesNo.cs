/*
 * Holds one question's callbacks until it is answered. Show stores the title, localized text,
 * buttons and both actions, then opens the box; a later Show replaces unanswered callbacks.
 */
using System;
using elbeRo.UI.Menu;

namespace CatHotel.UI
{
	/// <summary>
	/// A localized question with yes and no buttons.
	/// </summary>
	public class UIMessageBoxYesNo : UIMenuSingleton<UIMessageBoxYesNo>
	{
		Action onYes, onNo;

		public string Title { get; private set; }

		public string Text { get; private set; }

		public MessageBoxButtons Buttons { get; private set; }

		public void Show( string title, string textKey, MessageBoxButtons buttons, Action onYes, Action onNo )
		{
			Title = title;
			Text = Localizer.Get( textKey );
			Buttons = buttons;
			this.onYes = onYes;
			this.onNo = onNo;
			Show();
		}

		public void Yes() { Answer( onYes ); }

		public void No() { Answer( onNo ); }

		void Answer( Action action )
		{
			// The box closes before the action runs, so an action that shows a new question leaves
			// it open.
			Deactivate();
			if ( action != null )
				action();
		}
	}
}
