using System;

namespace CatHotel.MiniGames
{
	/// <summary>
	/// The teaser toy's game; its play is not in these files.
	/// </summary>
	[Serializable]
	public class MiniGamePlayTeaser : AbstractSubMiniGame<CatAgent>
	{
		public TeaserItemType SelectedTeaserItem { get; set; }
	}

	/// <summary>
	/// The laser pointer's game; its play is not in these files.
	/// </summary>
	[Serializable]
	public class MiniGamePlayLaserpointer : AbstractSubMiniGame<CatAgent>
	{
	}

	/// <summary>
	/// The smasher's game; its play is not in these files.
	/// </summary>
	[Serializable]
	public class MiniGamePlaySmasher : AbstractSubMiniGame<CatAgent>
	{
	}

	/// <summary>
	/// Petting the cat; its play is not in these files.
	/// </summary>
	[Serializable]
	public class MiniGamePet : AbstractCatMiniGame
	{
	}

	/// <summary>
	/// The cat in its box; its play is not in these files.
	/// </summary>
	[Serializable]
	public class MiniGameCatBox : AbstractMiniGame<CatBox>
	{
	}

	/// <summary>
	/// The cat out in the hotel; its play is not in these files.
	/// </summary>
	[Serializable]
	public class MiniGameOutside : AbstractCatMiniGame
	{
	}
}
