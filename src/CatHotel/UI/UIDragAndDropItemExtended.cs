using UnityEngine;

namespace CatHotel.UI
{
	/// <summary>
	/// An item the player drags onto the cat; a cancelled drag puts it back where it started.
	/// </summary>
	public class UIDragAndDropItemExtended : CachedMonoBehaviour
	{
		Vector3 startPosition;

		public static UIDragAndDropItemExtended Current { get; private set; }

		public void StartDragging()
		{
			startPosition = cachedTransform.position;
			Current = this;
		}

		public void Cancel()
		{
			cachedTransform.position = startPosition;
			Current = null;
		}
	}
}
