/*
 * Care game steps from None to Complete, plus care item tiers as bit flags from 1 to 16.
 */
using System;
using CatHotel.UI;

namespace CatHotel.MiniGames
{
	public enum MiniGameCareState
	{
		None,
		FirstBrush,
		Powder,
		Comb,
		Goodie,
		Complete
	}

	[Flags]
	public enum CareItemType
	{
		Default = 1,
		Silver = 2,
		Gold = 4,
		Pure = 8,
		Rainbow = 0x10
	}
}
