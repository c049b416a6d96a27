using System.Runtime.Serialization;

namespace CatHotel
{
	/// <summary>
	/// Marked for data-contract serialization, so saved data refers to these members; renaming or
	/// removing one can break loading existing saves.
	/// </summary>
	[DataContract]
	public enum CatState
	{
		[EnumMember]
		None,
		[EnumMember]
		CatBox,
		[EnumMember]
		Wander,
		[EnumMember]
		LeaveCatBox,
		[EnumMember]
		EnterCatBox,
		[EnumMember]
		MiniGameCatBox,
		[EnumMember]
		MiniGamePet,
		[EnumMember]
		MiniGameOutside,
		[EnumMember]
		MiniGameCare,
		[EnumMember]
		MiniGameMedical,
		[EnumMember]
		MiniGamePlay
	}

	/// <summary>
	/// Animation-style actions a cat can perform; None means no action.
	/// </summary>
	public enum CatActionType
	{
		None,
		Sit,
		Sleep,
		StretchYawn,
		ShakeLegs,
		LayBack,
		LayBelly,
		LaySide,
		ShakeBody,
		ScareJump,
		ScareJump2,
		GroomingLeft,
		GroomingRight,
		GroomingPrivate,
		GroomingExtra,
		Eat,
		Drink
	}
}
