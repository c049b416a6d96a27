using UnityEngine;

namespace elbeRo.UI.Transition
{
	/// <summary>
	/// A transition a UI container plays.
	/// </summary>
	public abstract class AbstractTransition : MonoBehaviour
	{
	}
}
