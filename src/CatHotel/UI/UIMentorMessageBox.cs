using System;
using elbeRo.UI.Menu;

namespace CatHotel.UI
{
	/// <summary>
	/// The mentor's messages; closing one runs its callbacks in order.
	/// </summary>
	public class UIMentorMessageBox : UIMenuSingleton<UIMentorMessageBox>
	{
		Action[] callbacks = new Action[0];

		public string Text { get; private set; }

		/// <summary>
		/// True while no message shows.
		/// </summary>
		public bool IsHiding { get { return !gameObject.activeSelf; } }

		/// <summary>
		/// No caller shows what the number and the flag do, so they are kept as passed.
		/// </summary>
		public void Show( string text, int mentor, bool closable, Action onClose, Action onHidden, Action onDone )
		{
			Text = text;
			callbacks = new[] { onClose, onHidden, onDone };
			Show();
		}

		public void ShowNewMessage( string text, int mentor, bool closable, Action onClose )
		{
			Show( text, mentor, closable, onClose, null, null );
		}

		/// <summary>
		/// The player's close: hides the message, then runs its callbacks.
		/// </summary>
		public void Close()
		{
			Action[] closed = callbacks;
			callbacks = new Action[0];
			Deactivate();
			foreach ( Action callback in closed )
				if ( callback != null )
					callback();
		}
	}
}
