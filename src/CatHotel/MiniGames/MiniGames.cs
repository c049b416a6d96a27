/*
 * Common mini-game enums: start errors, run state, game kinds, play-room phases and pet zones.
 */
using System;

namespace CatHotel.MiniGames
{
	[Flags]
	public enum MiniGameStartError
	{
		/// <summary>
		/// None is 0, meaning no error bit is set; ToTired and CanNotBeTransit can both be set,
		/// giving 3.
		/// </summary>
		None = 0,
		ToTired = 1,
		CanNotBeTransit = 2
	}

	public enum MiniGameState
	{
		None,
		Running,
		Canceled,
		Completed
	}

	public enum MiniGameType
	{
		None,
		Care,
		Medical,
		PlayLaserpointer,
		PlaySmasher,
		PlayTeaser
	}

	public enum MiniGamePlayState
	{
		Selection,
		Teaser,
		Laserpointer,
		Smasher,
		Complete
	}

	public enum PetZone
	{
		Idle,
		Head,
		Chin,
		Back,
		Side,
		Belly
	}
}
