using UnityEngine;

namespace CatHotel
{
	/// <summary>
	/// The medical room: the cat's node, the camera and the nodes the tutorial points at.
	/// </summary>
	public class Medicalroom : CachedMonoBehaviour
	{
		public Transform CatAttachNode;
		public Camera Camera;
		public Transform[] CatTutorialNodes;
	}
}
