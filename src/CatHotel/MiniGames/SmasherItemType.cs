/*
 * Smasher items as single bits from 1 to 256 (0x100), so a set of items combines with |.
 */
using System;

namespace CatHotel.MiniGames
{
	[Flags]
	public enum SmasherItemType
	{
		Cake = 1,
		CandyBowl = 2,
		Cup = 4,
		DogTrophy = 8,
		Duck = 0x10,
		Egg = 0x20,
		Iphone = 0x40,
		Pig = 0x80,
		Vase = 0x100
	}
}
