/*
 * A menu window that reports whether it is hiding, whether it is active, and whether it uses the
 * back button.
 */
using elbeRo.UI.Menu;

namespace elbeRo.UI
{
	public interface IModalDialog : elbeRo.UI.Menu.IWindow
	{
		bool IsHiding { get; }

		bool IsActive { get; }

		bool UseBackButton { get; }
	}
}
