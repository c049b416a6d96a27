/*
 * Swipe directions as flags. Down is 16, not 8.
 */
using System;

[Flags]
public enum TKSwipeDirection
{
	Left = 1,
	Right = 2,
	Up = 4,
	Down = 16,
	/// <summary>
	/// Horizontal is 3 (Left|Right), Vertical is 20 (Up|Down, 4+16), and All is 23, which is all
	/// four directions.
	/// </summary>
	Horizontal = 3,
	Vertical = 20,
	All = 23
}
