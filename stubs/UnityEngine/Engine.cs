// Stand-in for the rest of the Unity engine this project calls: cameras, screen, rendering and
// audio components, resources, logging, attributes, time, coroutines, and the frame loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	/// <summary>
	/// The stand-in's own addition: lets a host run frames, as Unity's player loop would.
	/// </summary>
	public static class EngineLoop
	{
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();

		/// <summary>
		/// Runs one frame of the given game time: Start where due, FixedUpdate, Update, the
		/// coroutines, then LateUpdate.
		/// </summary>
		public static void Step( float deltaTime )
		{
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			var running = behaviours.FindAll( b => b && b.isActiveAndEnabled );
			foreach ( MonoBehaviour b in running )
				if ( !b.started && b ) { b.started = true; b.Invoke( "Start" ); }
			// FixedUpdate runs exactly once per Step with the frame's deltaTime, unlike Unity,
			// which calls it zero or more times per frame on its fixed timestep.
			foreach ( string method in new[] { "FixedUpdate", "Update" } )
				foreach ( MonoBehaviour b in running )
					if ( b && b.isActiveAndEnabled ) b.Invoke( method );
			foreach ( Coroutine c in coroutines.ToArray() )
				c.Advance();
			coroutines.RemoveAll( c => c.done );
			foreach ( MonoBehaviour b in running )
				if ( b && b.isActiveAndEnabled ) b.Invoke( "LateUpdate" );
		}

		/// <summary>
		/// Runs frames of the step until the given game time has passed.
		/// </summary>
		public static void Run( float seconds, float step = 0.05f )
		{
			for ( float t = 0f; t < seconds - 1e-4f; t += step ) Step( step );
		}

		/// <summary>
		/// Destroys every object and clears time and saved preferences, for a fresh scene.
		/// </summary>
		public static void Reset()
		{
			foreach ( MonoBehaviour b in behaviours.ToArray() )
				if ( b ) Object.Destroy( b.gameObject );
			behaviours.Clear();
			coroutines.Clear();
			Camera.cameras.Clear();
			Time.time = Time.deltaTime = 0f;
			PlayerPrefs.DeleteAll();
		}
	}

	public static class Time
	{
		public static float time { get; internal set; }

		public static float deltaTime { get; internal set; }
	}

	public class YieldInstruction
	{
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;

		public WaitForSeconds( float seconds ) { this.seconds = seconds; }
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal readonly MonoBehaviour owner;
		readonly IEnumerator routine;
		float resumeAt = float.MinValue;
		internal bool done;

		internal Coroutine( MonoBehaviour owner, IEnumerator routine )
		{
			this.owner = owner;
			this.routine = routine;
		}

		internal void Advance()
		{
			if ( done || !owner || !owner.gameObject.activeInHierarchy ) { done = true; return; }
			if ( Time.time < resumeAt - 1e-4f ) return;
			if ( !routine.MoveNext() ) { done = true; return; }
			var wait = routine.Current as WaitForSeconds;
			// Any yielded value other than WaitForSeconds resumes on the next frame, unlike Unity,
			// where yielding a Coroutine waits until that coroutine finishes.
			resumeAt = wait != null ? Time.time + wait.seconds : float.MinValue;
		}
	}

	public static class Application
	{
		/// <summary>
		/// Sends OnApplicationQuit to every behaviour.
		/// </summary>
		public static void Quit()
		{
			// Only sends the message and the run goes on, unlike a Unity player, which closes.
			foreach ( MonoBehaviour b in EngineLoop.behaviours.ToArray() ) b.Invoke( "OnApplicationQuit" );
		}
	}

	public static class Debug
	{
		public static void LogWarning( object message ) { Console.Error.WriteLine( "Warning: " + message ); }
	}

	public static class Screen
	{
		/// <summary>
		/// The size is fixed here, unlike Unity, which reports the actual window size.
		/// </summary>
		public static int width { get { return 1280; } }

		public static int height { get { return 720; } }
	}

	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray( Vector3 origin, Vector3 direction ) { this.origin = origin; this.direction = direction.normalized; }

		public Vector3 GetPoint( float distance ) { return origin + direction * distance; }
	}

	/// <summary>
	/// A perspective camera looking along its forward axis; fieldOfView is vertical.
	/// </summary>
	public class Camera : Behaviour
	{
		public float fieldOfView { get; set; } = 60f;

		public float nearClipPlane { get; set; } = 0.3f;

		public float farClipPlane { get; set; } = 1000f;

		public float aspect { get { return (float)Screen.width / Screen.height; } }

		public static Camera main
		{
			get { return cameras.Find( c => c && c.isActiveAndEnabled && c.CompareTag( "MainCamera" ) ); }
		}

		internal static readonly List<Camera> cameras = new List<Camera>();

		public Camera() { cameras.Add( this ); }

		float TanHalfFov { get { return (float)Math.Tan( fieldOfView * Mathf.Deg2Rad * 0.5f ); } }

		public Vector3 WorldToScreenPoint( Vector3 position )
		{
			Vector3 local = Quaternion.Inverse( transform.rotation ) * ( position - transform.position );
			float x = local.x / ( local.z * TanHalfFov * aspect ), y = local.y / ( local.z * TanHalfFov );
			return new Vector3( ( x + 1f ) * 0.5f * Screen.width, ( y + 1f ) * 0.5f * Screen.height, local.z );
		}

		/// <summary>
		/// The ray from the near plane through the screen point.
		/// </summary>
		public Ray ScreenPointToRay( Vector3 position )
		{
			float x = position.x / Screen.width * 2f - 1f, y = position.y / Screen.height * 2f - 1f;
			var local = new Vector3( x * TanHalfFov * aspect, y * TanHalfFov, 1f );
			return new Ray( transform.position + transform.rotation * ( local * nearClipPlane ), transform.rotation * local );
		}
	}

	public class Canvas : Behaviour
	{
		public Camera worldCamera { get; set; }
	}

	public static class RectTransformUtility
	{
		/// <summary>
		/// Meets the ray through the screen point with the rectangle's plane; without a camera the
		/// ray runs straight into the screen.
		/// </summary>
		public static bool ScreenPointToWorldPointInRectangle( RectTransform rect, Vector2 screenPoint, Camera cam, out Vector3 worldPoint )
		{
			worldPoint = Vector3.zero;
			Ray ray = cam != null ? cam.ScreenPointToRay( screenPoint ) : new Ray( new Vector3( screenPoint.x, screenPoint.y, -100f ), Vector3.forward );
			Vector3 normal = rect.rotation * Vector3.back;
			float denominator = Vector3.Dot( ray.direction, normal );
			if ( Math.Abs( denominator ) < 1e-6f ) return false;
			float distance = Vector3.Dot( rect.position - ray.origin, normal ) / denominator;
			if ( distance < 0f ) return false;
			worldPoint = ray.GetPoint( distance );
			return true;
		}
	}

	public class Renderer : Component
	{
		public int sortingOrder { get; set; }
	}

	public class Collision
	{
		public Collision( GameObject gameObject ) { this.gameObject = gameObject; }

		public GameObject gameObject { get; }
	}

	public class Texture : Object
	{
		public int width { get; protected set; }

		public int height { get; protected set; }
	}

	public class Texture2D : Texture
	{
		public Texture2D( int width, int height )
		{
			this.width = width;
			this.height = height;
		}
	}

	public class Sprite : Object
	{
		public Rect rect { get; private set; }

		public Texture2D texture { get; private set; }

		public Vector4 border { get; private set; }

		public static Sprite Create( Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit = 100f, uint extrude = 0, int meshType = 0, Vector4 border = default( Vector4 ) )
		{
			return new Sprite { texture = texture, rect = rect, border = border };
		}
	}

	public class Material : Object
	{
	}

	public class TextAsset : Object
	{
		public TextAsset( string text ) { this.text = text; }

		public string text { get; }
	}

	public static class Resources
	{
		/// <summary>
		/// Loads a text asset from the Resources folder beside the program, by its path without
		/// extension.
		/// </summary>
		public static T Load<T>( string path ) where T : Object
		{
			string folder = Path.Combine( AppContext.BaseDirectory, "Resources", Path.GetDirectoryName( path ) );
			// Only TextAssets are found, read from disk beside the program; any other type gives
			// null. Unity instead loads any asset type from a Resources folder.
			if ( typeof( T ) != typeof( TextAsset ) || !Directory.Exists( folder ) ) return null;
			foreach ( string file in Directory.GetFiles( folder, Path.GetFileName( path ) + ".*" ) )
				return (T)(Object)new TextAsset( File.ReadAllText( file ) ) { name = Path.GetFileName( path ) };
			return null;
		}
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, bool> parameters = new Dictionary<string, bool>();

		public void SetBool( string name, bool value ) { parameters[name] = value; }

		public bool GetBool( string name ) { bool value; return parameters.TryGetValue( name, out value ) && value; }

		/// <summary>
		/// The trigger stays true until SetBool clears it, unlike Unity, where a transition that
		/// uses a trigger resets it.
		/// </summary>
		public void SetTrigger( string name ) { parameters[name] = true; }
	}

	public class AudioClip : Object
	{
		public float length { get; private set; }

		public static AudioClip Create( string name, int lengthSamples, int channels, int frequency, bool stream )
		{
			return new AudioClip { name = name, length = (float)lengthSamples / frequency };
		}
	}

	public class AudioSource : Behaviour
	{
		float startedAt = float.MinValue;

		public AudioClip clip { get; set; }

		public bool isPlaying { get { return clip != null && Time.time < startedAt + clip.length; } }

		/// <summary>
		/// No sound is made; isPlaying only checks whether the clip's length of game time has
		/// passed since the last Play.
		/// </summary>
		public void Play() { startedAt = Time.time; }
	}

	/// <summary>
	/// Kept in memory for the run.
	/// </summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt( string key, int defaultValue = 0 ) { int value; return ints.TryGetValue( key, out value ) ? value : defaultValue; }

		public static void SetInt( string key, int value ) { ints[key] = value; }

		public static void DeleteAll() { ints.Clear(); }

		/// <summary>
		/// Does nothing, unlike Unity, which writes the preferences to disk.
		/// </summary>
		public static void Save() { }
	}

	[AttributeUsage( AttributeTargets.Class )]
	public sealed class AddComponentMenu : Attribute
	{
		public AddComponentMenu( string menuName ) { }
	}

	[AttributeUsage( AttributeTargets.Class )]
	public sealed class ExecuteInEditMode : Attribute
	{
	}

	[AttributeUsage( AttributeTargets.Field )]
	public sealed class SerializeField : Attribute
	{
	}

	[AttributeUsage( AttributeTargets.Field )]
	public sealed class HideInInspector : Attribute
	{
	}

	[AttributeUsage( AttributeTargets.Field )]
	public sealed class HeaderAttribute : Attribute
	{
		public HeaderAttribute( string header ) { }
	}
}
