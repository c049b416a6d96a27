using UnityEngine;

namespace CatHotel
{
	/// <summary>
	/// The main camera's view, kept as a CameraState.
	/// </summary>
	public class IsometricCamera : MonoBehaviourSingleton<IsometricCamera>
	{
		public CameraState State { get; private set; }

		/// <summary>
		/// Takes the camera's position, rotation and field of view.
		/// </summary>
		public void ApplyCamera( Camera source )
		{
			Apply( source.transform.position, source.transform.rotation, source.fieldOfView, null, State.state );
		}

		/// <summary>
		/// Takes the pose; a null fov or far plane leaves that setting as it is.
		/// </summary>
		public void Apply( Vector3 position, Quaternion rotation, float? fov, float? farPlane, CameraState.Type type )
		{
			Camera view = GetComponent<Camera>();
			view.transform.position = position;
			view.transform.rotation = rotation;
			if ( fov.HasValue )
				view.fieldOfView = fov.Value;
			if ( farPlane.HasValue )
				view.farClipPlane = farPlane.Value;
			State = new CameraState { position = position, rotation = rotation, fov = view.fieldOfView, state = type };
		}
	}
}
