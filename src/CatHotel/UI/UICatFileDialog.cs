using System;
using elbeRo.UI.Menu;

namespace CatHotel.UI
{
	/// <summary>
	/// The cat's file.
	/// </summary>
	public class UICatFileDialog : UIMenuSingleton<UICatFileDialog>
	{
		Action onClosed;

		public CatRecord Record { get; private set; }

		/// <summary>
		/// Shows the record; no caller shows what the flag does, so it is kept as passed.
		/// </summary>
		public void Show( CatRecord record, bool checkIn, Action onClosed )
		{
			Record = record;
			this.onClosed = onClosed;
			Show();
		}

		/// <summary>
		/// The close button's call.
		/// </summary>
		public void Close()
		{
			Deactivate();
			if ( onClosed != null )
				onClosed();
		}
	}
}
