/*
 * Shared game enums and three serializable settings structs. Many of the enums are [Flags] sets
 * whose members each take one bit, so values combine with | and are tested with &. Members marked
 * [EnumMember] are set up for data-contract serialization.
 */
using System;
using System.Runtime.Serialization;
using UnityEngine;

namespace CatHotel
{
	[DataContract]
	public enum CatToyType
	{
		[EnumMember]
		None,
		[EnumMember]
		Teaser,
		[EnumMember]
		Laserpointer,
		[EnumMember]
		Smasher
	}

	/// <summary>
	/// Flags with Male as 1 and Female as 2, so a value of 3 means both, and 0 matches no named
	/// member.
	/// </summary>
	[DataContract]
	[Flags]
	public enum Gender
	{
		[EnumMember]
		Male = 1,
		[EnumMember]
		Female = 2
	}

	/// <summary>
	/// ZeroStars is 0, so each member's value equals its star count; for example, ThreeStars is 3.
	/// </summary>
	[DataContract]
	public enum HotelStars
	{
		[EnumMember]
		ZeroStars,
		[EnumMember]
		OneStar,
		[EnumMember]
		TwoStars,
		[EnumMember]
		ThreeStars,
		[EnumMember]
		FourStars,
		[EnumMember]
		FiveStars
	}

	/// <summary>
	/// Care is 1, Medical is 2 and Play is 4, one bit each, so a mission can name any mix; for
	/// example, Care|Play is 5.
	/// </summary>
	[Flags]
	public enum MissionMiniGames
	{
		[EnumMember]
		Care = 1,
		[EnumMember]
		Medical = 2,
		[EnumMember]
		Play = 4
	}

	/// <summary>
	/// Each type takes its own bit from 1 to 128, so all eight together make 255.
	/// </summary>
	[Flags]
	public enum MissionType
	{
		[EnumMember]
		Wellbeing = 1,
		[EnumMember]
		Excitement = 2,
		[EnumMember]
		Wellgroomed = 4,
		[EnumMember]
		Deluxe = 8,
		[EnumMember]
		HealthFamily = 16,
		[EnumMember]
		HealthAstray = 32,
		[EnumMember]
		HealthFate = 64,
		[EnumMember]
		Random = 128
	}

	public enum MissionResultType
	{
		Low,
		Default,
		Bonus
	}

	public enum MissionTargetValueType
	{
		Random,
		Explicit,
		Automatic
	}

	/// <summary>
	/// Starts at 1, so a default Currency of 0 matches neither member.
	/// </summary>
	[DataContract]
	public enum Currency
	{
		[EnumMember]
		Coins = 1,
		[EnumMember]
		Diamonds = 2
	}

	/// <summary>
	/// CatBox1 to CatBox6 are the bits 2 to 64. CatBoxes is the separate bit 1024, not their union,
	/// which would be 126. All is -1 with every bit set, so All &amp; x gives x for any mix of
	/// rooms.
	/// </summary>
	[Flags]
	public enum RoomType
	{
		None = 0,
		CatRoom = 1,
		CatBox1 = 2,
		CatBox2 = 4,
		CatBox3 = 8,
		CatBox4 = 16,
		CatBox5 = 32,
		CatBox6 = 64,
		PlayRoom = 128,
		CareRoom = 256,
		MedicalRoom = 512,
		CatBoxes = 1024,
		All = -1
	}

	public enum SupplyType
	{
		Food = 0,
		Water = 1
	}

	[Flags]
	public enum OwnerType
	{
		Family = 1,
		Kid = 2,
		Adult = 4,
		Elder = 8,
		Police = 16,
		Fireman = 32,
		Lifeguard = 64
	}

	/// <summary>
	/// Not marked [Flags], yet All is 3, which is Feeding (1) plus Drinking (2).
	/// </summary>
	public enum BowlType
	{
		None = 0,
		Feeding = 1,
		Drinking = 2,
		All = 3
	}

	public enum BowlState
	{
		Empty,
		Filled,
		WasFilled
	}

	/// <summary>
	/// Only the bit 1 is defined, and results combine as flags.
	/// </summary>
	[Flags]
	public enum DayCycleResult
	{
		DirtyCatBox = 1
	}

	[Flags]
	public enum PlayerProgressResult
	{
		LevelUp = 1
	}

	public enum LitterBoxState
	{
		Clean,
		Dirty
	}

	public enum InteractibleObjectState
	{
		None,
		Detail
	}

	[Flags]
	public enum GameFeature
	{
		Goldmaster = 1
	}

	/// <summary>
	/// Values rise from 0 to 3 as the dirt grows, so levels order numerically.
	/// </summary>
	public enum DirtLevel
	{
		Clean = 0,
		Low = 1,
		Medium = 2,
		High = 3
	}

	public enum SeasonalSpecialType
	{
		None,
		Easter,
		Christmas,
		Summer
	}

	/// <summary>
	/// Numbered from 1, so 0 is no category.
	/// </summary>
	public enum QuestCategory
	{
		First = 1,
		Second = 2,
		Third = 3
	}

	public enum GlobalQuestTargetType
	{
		CatsOfType,
		CatsSupplied,
		CatsCured,
		CureAllDiseases,
		LitterBoxesCleaned,
		LocalQuestsCompleted,
		LocalQuestsPerDay,
		LocalQuestsPerfect,
		PetAllCats,
		PetXTimes,
		MetersPetted,
		SmashItems,
		PlayMinigame,
		TeaserReactions,
		LaserpointerTarget,
		PlayFavoriteToy,
		UseDecoration,
		DecorateRoom,
		DecorateBowls,
		BuyDecorations,
		PlayerLevel,
		PlayerMoneyChange,
		MoneyOverTime,
		PlayerMoney,
		AllCatsAsleep,
		MetersGroomed,
		SpecialGroomed
	}

	/// <summary>
	/// Flags on the bits 1, 4, 8 and 16; no member uses 2.
	/// </summary>
	[Flags]
	public enum DecorationError
	{
		PlayerDoesNotOwnItem = 1,
		TargetDecorationNotFound = 4,
		LevelToLow = 8,
		ThemeIsLocked = 16
	}

	/// <summary>
	/// Small is 1, so Medium is 2 and Big is 3.
	/// </summary>
	public enum HighlightType
	{
		Small = 1,
		Medium,
		Big
	}

	/// <summary>
	/// Three bits each for floor, wall and air tricks, from 1 to 256; All is -1 with every bit set.
	/// </summary>
	[Flags]
	public enum TrickType
	{
		None = 0,
		Floor01 = 1,
		Floor02 = 2,
		Floor03 = 4,
		Wall01 = 8,
		Wall02 = 16,
		Wall03 = 32,
		Air01 = 64,
		Air02 = 128,
		Air03 = 256,
		All = -1
	}

	/// <summary>
	/// Gesture bits from 1 to 32, so a set combines; for example, SwipeLeft|SwipeRight is 12.
	/// </summary>
	[Flags]
	public enum TrickGesture
	{
		SwipeUp = 1,
		SwipeDown = 2,
		SwipeLeft = 4,
		SwipeRight = 8,
		Tap = 16,
		LongPress = 32
	}

	[Serializable]
	public struct EnvironmentSettings
	{
		public string environmentTexture;

		public string environmentTexture02;

		public string environmentCutoutTexture;

		public Color environmentLightmapColor;
	}

	/// <summary>
	/// A Material reference paired with the sdTexture and hdTexture strings.
	/// </summary>
	[Serializable]
	public struct MaterialSettings
	{
		public Material material;

		public string sdTexture;

		public string hdTexture;
	}

	[Serializable]
	public struct SeasonDay
	{
		public int collectableAmount;

		public int reward;
	}
}
