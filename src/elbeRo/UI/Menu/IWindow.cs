/*
 * Gives a window's Object, which here is UnityEngine.Object rather than System.Object.
 */
using UnityEngine;

namespace elbeRo.UI.Menu
{
	public interface IWindow
	{
		Object Object { get; }
	}
}
