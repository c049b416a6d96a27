/*
 * Callbacks for the object a mini-game targets, plus a query for the camera to use. CatAgent's
 * version leaves fov null unless it switches cameras, and always returns farPlane as null.
 */
using UnityEngine;

namespace CatHotel.MiniGames
{
	public interface IMiniGameTarget
	{
		void OnMiniGameStarted(IMiniGame miniGame);

		void OnMiniGameCompleted(IMiniGame miniGame);

		void OnMiniGameCanceled(IMiniGame miniGame);

		void OnMiniGameTarget(IMiniGame miniGame);

		void GetCameraTarget(IMiniGame miniGame, Camera source, out Vector3 postion, out Quaternion rotation, out float? fov, out float? farPlane, out CameraState.Type state);
	}
}
