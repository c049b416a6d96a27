/*
 * Laserpointer items as bit flags from 1 to 16, so sets of items combine.
 */
using System;

namespace CatHotel.MiniGames
{
	[Flags]
	public enum LaserpointerItemType
	{
		CrystalGlasses = 1,
		CardboardBox = 2,
		Cardhouse = 4,
		FoamCubes = 8,
		Ball = 0x10
	}
}
