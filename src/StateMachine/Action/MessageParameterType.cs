/*
 * The kinds of value a message parameter can have; None is 0.
 */
namespace StateMachine.Action
{
	public enum MessageParameterType
	{
		None,
		Int,
		Float,
		String,
		Object
	}
}
