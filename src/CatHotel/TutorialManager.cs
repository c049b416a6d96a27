using System;
using CatHotel.Managers;
using UnityEngine;

namespace CatHotel
{
	/// <summary>
	/// None first, for no tutorial running.
	/// </summary>
	public enum TutorialStep
	{
		None,
		Petting,
		CheckIn,
		CatFile,
		ChoresOne
	}

	/// <summary>
	/// A gesture hint the tutorial shows at screen positions.
	/// </summary>
	public class TutorialHint
	{
		public string gesture;
		public Vector3[] positions;
		public bool loop;
		public float speed;
		public float from;
		public float until;
	}

	/// <summary>
	/// The tutorial's step and its hints.
	/// </summary>
	public class TutorialManager : MonoBehaviourSingleton<TutorialManager>
	{
		static TutorialHint hint;

		TutorialStep currentTutorialStep;

		public event Action<TutorialStep> onTutorialStepChanged;

		/// <summary>
		/// Setting it raises onTutorialStepChanged, also when the step stays the same.
		/// </summary>
		public TutorialStep CurrentTutorialStep
		{
			get { return currentTutorialStep; }
			set
			{
				currentTutorialStep = value;
				if ( onTutorialStepChanged != null )
					onTutorialStepChanged( value );
			}
		}

		public bool WatchedTreatmentTutorial
		{
			get { return PlayerPrefsManager.GetBool( "WatchedTreatmentTutorial", false ); }
			set { PlayerPrefsManager.SetBool( "WatchedTreatmentTutorial", value ); }
		}

		/// <summary>
		/// The hint on screen now, null when none.
		/// </summary>
		public static TutorialHint ShownHint
		{
			get { return hint != null && Time.time >= hint.from && ( hint.until < 0f || Time.time < hint.until ) ? hint : null; }
		}

		public void SkipTutorial()
		{
			CurrentTutorialStep = TutorialStep.None;
			CancelTutorialAnimations();
		}

		public static void CancelTutorialAnimations()
		{
			hint = null;
		}

		/// <summary>
		/// The object's screen position through the camera, moved by the world offset if one is given.
		/// </summary>
		public static Vector3 TransformWorldObjectPosition( Transform target, Camera camera, Vector3? offset = null )
		{
			return camera.WorldToScreenPoint( target.position + ( offset ?? Vector3.zero ) );
		}

		/// <summary>
		/// Shows a tap hint after the delay; a negative duration keeps it until cancelled.
		/// </summary>
		public static void ShowTutorialTap( Vector3 position, float duration, float delay )
		{
			Show( "Tap", new[] { position }, false, 0f, duration, delay );
		}

		public static void ShowTutorialSwipe( Vector3[] positions, bool loop, float speed, float duration, float delay )
		{
			Show( "Swipe", positions, loop, speed, duration, delay );
		}

		static void Show( string gesture, Vector3[] positions, bool loop, float speed, float duration, float delay )
		{
			float from = Time.time + delay;
			hint = new TutorialHint { gesture = gesture, positions = positions, loop = loop, speed = speed, from = from, until = duration < 0f ? -1f : from + duration };
		}
	}
}
