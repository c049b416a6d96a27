/*
 * Teaser items as bit flags from 1 to 8; all four together make 15.
 */
using System;

namespace CatHotel.MiniGames
{
	[Flags]
	public enum TeaserItemType
	{
		FeatherTeaser = 1,
		FairyTeaser = 2,
		MouseTeaser = 4,
		ElvenTeaser = 8
	}
}
