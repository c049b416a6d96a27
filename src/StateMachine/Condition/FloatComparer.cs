/*
 * Comparison operators for float conditions. The order differs from elbeRo.Statemachine.Comparer,
 * so casting between the two changes the meaning.
 */
namespace StateMachine.Condition
{
	public enum FloatComparer
	{
		Less,
		Greater,
		Equal,
		NotEqual,
		LessOrEqual,
		GreaterOrEqual
	}
}
