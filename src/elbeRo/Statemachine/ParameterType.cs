/*
 * The types a state machine parameter can hold, from Float at 0 to Instance, each set up for
 * data-contract serialization.
 */
using System.Runtime.Serialization;

namespace elbeRo.Statemachine
{
	[DataContract]
	public enum ParameterType
	{
		[EnumMember]
		Float,
		[EnumMember]
		Int,
		[EnumMember]
		Bool,
		/// <summary>
		/// Trigger is a kind of its own, separate from Bool.
		/// </summary>
		[EnumMember]
		Trigger,
		[EnumMember]
		String,
		[EnumMember]
		Vector2,
		[EnumMember]
		Vector3,
		[EnumMember]
		Quaternion,
		[EnumMember]
		Color,
		[EnumMember]
		Object,
		[EnumMember]
		GameObject,
		[EnumMember]
		Instance
	}
}
