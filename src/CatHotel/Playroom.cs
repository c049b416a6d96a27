using UnityEngine;

namespace CatHotel
{
	/// <summary>
	/// The play room: the cat's nodes and the cameras of the room and of each toy.
	/// </summary>
	public class Playroom : CachedMonoBehaviour
	{
		public GameObject overviewDecoration;
		public Transform CatAttachNode;
		public Camera RoomCamera;
		public Camera TeaserCamera;
		public Transform CatAttachNodeTeaser;
		public Camera LaserpointerCamera;
		public Transform CatAttachNodeLaserpointer;
		public Camera SmasherCamera;
		public Transform CatAttachNodeSmasher;

		public bool OverviewDecorationEnabled
		{
			get { return overviewDecoration.activeSelf; }
			set { overviewDecoration.SetActive( value ); }
		}
	}
}
