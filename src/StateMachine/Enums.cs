/*
 * Enums that choose which members reflection covers, an element's value type, and a default
 * reference mode of None, Owner or Required.
 */
namespace StateMachine
{
	public enum ReflectionType
	{
		Fields,
		Properties,
		FieldsAndProperties,
		Methods
	}

	public enum ElementType
	{
		Int,
		Float,
		String,
		Object,
		Vector2,
		Vector3,
		Bool,
		Color,
		SystemObject
	}

	public enum DefaultReference
	{
		None,
		Owner,
		Required
	}
}
