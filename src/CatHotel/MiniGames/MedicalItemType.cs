/*
 * Medical item tiers as the bit flags 1, 2 and 4, so tiers combine.
 */
using System;

namespace CatHotel.MiniGames
{
	[Flags]
	public enum MedicalItemType
	{
		Default = 1,
		Silver = 2,
		Gold = 4
	}
}
