/*
 * Holds a camera pose and field of view together with the Type of view. CatAgent.GetCameraTarget
 * reports that same Type.
 */
using UnityEngine;

namespace CatHotel
{
	public struct CameraState
	{
		public enum Type
		{
			Default,
			CatBox,
			Detail,
			Pet,
			Care,
			Medical,
			Play,
			Decorating,
			Outside
		}

		public Vector3 position;

		public Quaternion rotation;

		public float fov;

		public Type state;
	}
}
