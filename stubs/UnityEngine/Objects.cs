// Stand-in for Unity's object model: objects, game objects, components and their lifecycle calls.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public string name { get; set; }

		/// <summary>
		/// Destruction happens at once in this stub and the delay t is ignored, unlike Unity, which
		/// destroys the object after the current frame's update, or after t seconds.
		/// </summary>
		public static void Destroy( Object obj, float t = 0f )
		{
			if ( obj ) obj.OnDestroyed();
		}

		internal virtual void OnDestroyed() { destroyed = true; }

		/// <summary>
		/// The first behaviour of the type in the scene; inactive ones only when asked.
		/// </summary>
		public static Object FindObjectOfType( Type type, bool includeInactive = false )
		{
			// Only MonoBehaviours added through AddComponent are searched in this stub, so a
			// Transform or other non-behaviour type is never found, unlike Unity, which finds any
			// loaded object of the type.
			return EngineLoop.behaviours.Find( b => type.IsInstanceOfType( b ) && b && ( includeInactive || b.gameObject.activeInHierarchy ) );
		}

		static bool IsNull( Object o ) { return (object)o == null || o.destroyed; }

		public static bool operator ==( Object a, Object b )
		{
			if ( IsNull( a ) || IsNull( b ) ) return IsNull( a ) && IsNull( b );
			return ReferenceEquals( a, b );
		}

		public static bool operator !=( Object a, Object b ) { return !( a == b ); }

		public static implicit operator bool( Object o ) { return !IsNull( o ); }

		public override bool Equals( object other ) { return other is Object o ? this == o : other == null && destroyed; }

		public override int GetHashCode() { return base.GetHashCode(); }

		public override string ToString() { return name; }
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		bool active = true;

		public int layer { get; set; }

		/// <summary>
		/// Any string is accepted as a tag in this stub, unlike Unity, which rejects a tag that is
		/// not defined in the project.
		/// </summary>
		public string tag { get; set; } = "Untagged";

		public Transform transform { get; }

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy { get { return active && ( transform.parent == null || transform.parent.gameObject.activeInHierarchy ); } }

		public GameObject( string name = "New Game Object", params Type[] components )
		{
			this.name = name;
			transform = Array.IndexOf( components, typeof( RectTransform ) ) >= 0 ? new RectTransform() : new Transform();
			transform.gameObject = this;
			this.components.Add( transform );
			foreach ( Type type in components )
				if ( type != typeof( RectTransform ) ) AddComponent( type );
		}

		public bool CompareTag( string tag ) { return this.tag == tag; }

		public T AddComponent<T>() where T : Component { return (T)AddComponent( typeof( T ) ); }

		public Component AddComponent( Type type )
		{
			var component = (Component)Activator.CreateInstance( type, true );
			component.gameObject = this;
			components.Add( component );
			var behaviour = component as MonoBehaviour;
			if ( behaviour != null )
			{
				EngineLoop.behaviours.Add( behaviour );
				if ( activeInHierarchy ) behaviour.Activate();
			}
			return component;
		}

		public T GetComponent<T>() where T : class { return (T)(object)GetComponent( typeof( T ) ); }

		public Component GetComponent( Type type ) { return components.Find( c => type.IsInstanceOfType( c ) && c ); }

		public T GetComponentInParent<T>() where T : class
		{
			for ( Transform t = transform; t != null; t = t.parent )
			{
				T found = t.gameObject.GetComponent<T>();
				if ( found != null ) return found;
			}
			return null;
		}

		public void SetActive( bool value )
		{
			if ( value == active ) return;
			bool wasActive = activeInHierarchy;
			active = value;
			if ( wasActive != activeInHierarchy ) PropagateActive( activeInHierarchy );
		}

		void PropagateActive( bool nowActive )
		{
			foreach ( Component c in components.ToArray() )
			{
				var behaviour = c as MonoBehaviour;
				if ( !behaviour ) continue;
				if ( nowActive ) behaviour.Activate();
				else if ( behaviour.enabled ) behaviour.Invoke( "OnDisable" );
			}
			for ( int i = 0; i < transform.childCount; ++i )
			{
				GameObject child = transform.GetChild( i ).gameObject;
				if ( child.active ) child.PropagateActive( nowActive );
			}
		}

		/// <summary>
		/// Calls the named method, public or not, on every behaviour of this object.
		/// </summary>
		public void SendMessage( string methodName, object value = null )
		{
			// Behaviours of inactive objects still get messages in this stub, and a missing
			// receiver is skipped silently, unlike Unity, which sends nothing to inactive objects
			// and by default logs an error when no method is found.
			foreach ( Component c in components.ToArray() )
				if ( c is MonoBehaviour behaviour && behaviour ) behaviour.Invoke( methodName, value );
		}

		internal override void OnDestroyed()
		{
			for ( int i = transform.childCount - 1; i >= 0; --i ) Destroy( transform.GetChild( i ).gameObject );
			foreach ( Component c in components.ToArray() ) c.OnDestroyed();
			transform.SetParent( null );
			base.OnDestroyed();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

		public new string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }

		public T GetComponentInParent<T>() where T : class { return gameObject.GetComponentInParent<T>(); }

		public void SendMessage( string methodName, object value = null ) { gameObject.SendMessage( methodName, value ); }

		public bool CompareTag( string tag ) { return gameObject.CompareTag( tag ); }

		public override string ToString() { return gameObject.name; }
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;

		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				if ( value == isEnabled ) return;
				isEnabled = value;
				if ( gameObject.activeInHierarchy && this is MonoBehaviour behaviour )
					behaviour.Invoke( value ? "OnEnable" : "OnDisable" );
			}
		}

		public bool isActiveAndEnabled { get { return isEnabled && gameObject.activeInHierarchy; } }
	}

	public class MonoBehaviour : Behaviour
	{
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		bool awoken;
		internal bool started;

		public Coroutine StartCoroutine( System.Collections.IEnumerator routine )
		{
			var coroutine = new Coroutine( this, routine );
			coroutine.Advance();
			if ( !coroutine.done ) EngineLoop.coroutines.Add( coroutine );
			return coroutine;
		}

		public void StopCoroutine( Coroutine coroutine ) { if ( coroutine != null ) coroutine.done = true; }

		internal void Activate()
		{
			if ( !awoken )
			{
				awoken = true;
				Invoke( "Awake" );
			}
			if ( enabled && gameObject.activeInHierarchy ) Invoke( "OnEnable" );
		}

		/// <summary>
		/// Runs a lifecycle or message method by name, private ones of base classes included.
		/// </summary>
		internal void Invoke( string method, object value = null )
		{
			MethodInfo info;
			var key = ( GetType(), method );
			if ( !methods.TryGetValue( key, out info ) )
			{
				for ( Type t = GetType(); info == null && t != typeof( MonoBehaviour ); t = t.BaseType )
					foreach ( MethodInfo m in t.GetMethods( BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly ) )
						if ( m.Name == method && m.GetParameters().Length <= 1 ) { info = m; break; }
				methods[key] = info;
			}
			if ( info == null ) return;
			try
			{
				info.Invoke( this, info.GetParameters().Length == 0 ? null : new[] { value } );
			}
			catch ( TargetInvocationException e )
			{
				System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture( e.InnerException ).Throw();
			}
		}

		internal override void OnDestroyed()
		{
			if ( enabled && gameObject.activeInHierarchy && !destroyed ) Invoke( "OnDisable" );
			Invoke( "OnDestroy" );
			EngineLoop.behaviours.Remove( this );
			base.OnDestroyed();
		}
	}

	public class ScriptableObject : Object
	{
		public static T CreateInstance<T>() where T : ScriptableObject
		{
			// Only OnEnable is called in this stub, unlike Unity, which also calls Awake on a new
			// ScriptableObject.
			var instance = (T)Activator.CreateInstance( typeof( T ), true );
			MethodInfo onEnable = null;
			for ( Type t = typeof( T ); onEnable == null && t != typeof( ScriptableObject ); t = t.BaseType )
				onEnable = t.GetMethod( "OnEnable", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null );
			if ( onEnable != null ) onEnable.Invoke( instance, null );
			return instance;
		}
	}

	public class Transform : Component
	{
		Transform parentTransform;
		readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition { get; set; }

		public Quaternion localRotation { get; set; } = Quaternion.identity;

		public Vector3 localScale { get; set; } = Vector3.one;

		public Transform parent { get { return parentTransform; } set { SetParent( value ); } }

		public int childCount { get { return children.Count; } }

		public Transform GetChild( int index ) { return children[index]; }

		public void SetParent( Transform newParent, bool worldPositionStays = true )
		{
			Vector3 worldPosition = position;
			Quaternion worldRotation = rotation;
			if ( parentTransform != null ) parentTransform.children.Remove( this );
			parentTransform = newParent;
			if ( newParent != null ) newParent.children.Add( this );
			// Only position and rotation are kept here and localScale stays as it was, unlike
			// Unity, which also adjusts the local scale to keep the world scale.
			if ( worldPositionStays )
			{
				position = worldPosition;
				rotation = worldRotation;
			}
		}

		public Vector3 lossyScale { get { return parent == null ? localScale : Vector3.Scale( parent.lossyScale, localScale ); } }

		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.TransformPoint( localPosition ); }
			set { localPosition = parent == null ? value : parent.InverseTransformPoint( value ); }
		}

		public Quaternion rotation
		{
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse( parent.rotation ) * value; }
		}

		public Vector3 forward { get { return rotation * Vector3.forward; } }

		public Vector3 TransformPoint( Vector3 point ) { return position + rotation * Vector3.Scale( lossyScale, point ); }

		public Vector3 InverseTransformPoint( Vector3 point )
		{
			Vector3 local = Quaternion.Inverse( rotation ) * ( point - position );
			Vector3 scale = lossyScale;
			return new Vector3( local.x / scale.x, local.y / scale.y, local.z / scale.z );
		}
	}

	public class RectTransform : Transform
	{
	}
}
