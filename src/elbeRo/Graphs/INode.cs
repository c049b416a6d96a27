/*
 * A node named both by UniqueName and by Guid, with an int GuidHash of the kind FindNode takes.
 */
namespace elbeRo.Graphs
{
	public interface INode
	{
		IGraph Parent { get; }

		string UniqueName { get; }

		string Guid { get; }

		int GuidHash { get; }
	}
}
