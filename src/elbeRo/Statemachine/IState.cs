/*
 * A state machine node with enter, update and exit hooks and actions reached by an index below
 * NumActions.
 */
using elbeRo.Graphs;

namespace elbeRo.Statemachine
{
	public interface IState : INode
	{
		IStatemachine ParentStatemachine { get; }

		int NumActions { get; }

		void OnEnter();

		void OnExit();

		void OnUpdate();

		IAction GetAction(int i);
	}
}
