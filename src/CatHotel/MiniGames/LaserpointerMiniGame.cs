/*
 * Laserpointer setup errors as combinable flags, plus the game's phases from Countdown to Finished
 * or Failed.
 */
using System;

namespace CatHotel.MiniGames
{
	[Flags]
	public enum LaserpointerError
	{
		MissingCamera = 1,
		MissingCat = 2
	}

	public enum LaserpointerState
	{
		None,
		Countdown,
		Start,
		Idle,
		Moving,
		Finished,
		Failed
	}
}
