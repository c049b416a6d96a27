/*
 * Comparison operators with NotEqual at 0; the order differs from
 * StateMachine.Condition.FloatComparer.
 */
namespace elbeRo.Statemachine
{
	public enum Comparer
	{
		NotEqual,
		Equal,
		Less,
		LessOrEqual,
		Greater,
		GreaterOrEqual
	}
}
