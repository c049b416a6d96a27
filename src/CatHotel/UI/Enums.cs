/*
 * UI enums for quests, locks, shop pages and cards, tool menus, cat emotions, dialogs, skip
 * timers, tutorials and drag phases.
 */
using System;

namespace CatHotel.UI
{
	public enum GlobalQuestState
	{
		/// <summary>
		/// Starts at 1, so Progress is 2 and Finished is 3.
		/// </summary>
		Started = 1,
		Progress,
		Finished
	}

	public enum LockedType
	{
		Level,
		HotelStars
	}

	public enum ShopCategory
	{
		None,
		PreviousMenu,
		ShopOverview,
		IAPShop,
		CatBoxShop,
		CatRoomShop,
		PlayRoomShop,
		MedicalRoomShop,
		CareRoomShop,
		CatRacesShop,
		ConsumableShop,
		CoinConversionShop
	}

	public enum ShopCardState
	{
		Front,
		Back,
		Locked,
		Owned,
		Unavailable
	}

	public enum ToolSelectionCategory
	{
		None,
		Teaser,
		Laserpointer,
		Smasher,
		Medical,
		Care,
		Consumables
	}

	/// <summary>
	/// Emotion bits from 1 to 32, so a cat can show several at once; for example, Hungry|Tired is
	/// 20.
	/// </summary>
	[Flags]
	public enum CatEmotion
	{
		Happy = 1,
		Sad = 2,
		Hungry = 4,
		Dirty = 8,
		Tired = 0x10,
		What = 0x20
	}

	[Flags]
	public enum MessageBoxButtons
	{
		Yes = 1,
		No = 2
	}

	public enum MedicalType
	{
		AnalyzeTool,
		Vaccination,
		WormAttack,
		EarMites
	}

	[Flags]
	public enum SkipDialogButtons
	{
		Diamonds = 1,
		RewardedVideo = 2
	}

	public enum SkipTimerType
	{
		CleaningTimer,
		EndDayTimer
	}

	public enum TutorialMessageType
	{
		Default,
		Tutorial
	}

	/// <summary>
	/// Drag phases as bits 1, 2 and 4, so one value can hold several phases.
	/// </summary>
	[Flags]
	public enum DragState
	{
		DragStart = 1,
		DragOver = 2,
		DragEnd = 4
	}
}
