/*
 * Extends the graph transition with its state machine, a condition count, and enter, update and
 * exit hooks.
 */
using elbeRo.Graphs;

namespace elbeRo.Statemachine
{
	public interface ITransition : elbeRo.Graphs.ITransition
	{
		IStatemachine ParentStatemachine { get; }

		int NumConditions { get; }

		void OnStateEntered();

		void OnStateExit();

		void OnStateUpdated();
	}
}
