/*
 * A graph of INode and ITransition that can nest, knowing its Parent and Root graphs and listing
 * child Graphs. Nodes can be found by unique name, by GuidHash or by index, and transitions by
 * name or by an int. Unlike Nodes and Graphs, the Recursive members return Lists.
 */
using System.Collections.Generic;

namespace elbeRo.Graphs
{
	public interface IGraph
	{
		INode DefaultNode { get; }

		string Name { get; set; }

		int NodeCount { get; }

		IEnumerable<INode> Nodes { get; }

		List<INode> NodesRecursive { get; }

		List<ITransition> TransitionsRecursive { get; }

		IGraph Parent { get; }

		IGraph Root { get; }

		IEnumerable<IGraph> Graphs { get; }

		List<IGraph> GraphsRecursive { get; }

		int TransitionCount { get; }

		INode FindNodeByName(string uniqueName);

		INode FindNode(int guidHash);

		IGraph GetGraph(int index);

		INode GetNode(int index);

		/// <summary>
		/// Gives the transitions leaving a node as an array; GetTransitionsToNode gives those
		/// arriving at it.
		/// </summary>
		ITransition[] GetTransitionsFromNode(INode state);

		ITransition[] GetTransitionsToNode(INode state);

		ITransition FindTransition(string transitionUniqueName);

		ITransition FindTransition(int transitionUniqueName);

		INode ValidateTransitions(params ITransition[] transitions);
	}
}
