/*
 * A graph of states with a default state and lookup by name or by name hash.
 */
using elbeRo.Graphs;

namespace elbeRo.Statemachine
{
	public interface IStatemachine : IGraph
	{
		IState DefaultState { get; }

		IState FindStateByName(string uniqueName);

		IState FindState(int uniqueNameHash);
	}
}
