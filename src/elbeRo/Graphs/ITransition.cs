/*
 * A directed edge from Source to Destination within a graph, with Mute and Solo flags and a
 * Validate check.
 */
namespace elbeRo.Graphs
{
	public interface ITransition
	{
		INode Source { get; }

		INode Destination { get; }

		string UniqueName { get; }

		int UniqueNameHash { get; }

		IGraph Parent { get; }

		bool Mute { get; }

		bool Solo { get; }

		bool Validate();
	}
}
