// Stand-in for Unity's math types: vectors, quaternions, matrices, rectangles, colours, curves.
using System;
using System.Globalization;

namespace UnityEngine
{
	public static class Mathf
	{
		public const float PI = (float)Math.PI;
		public const float Deg2Rad = PI / 180f;
		public const float Rad2Deg = 180f / PI;

		public static float Sign( float f ) { return f >= 0f ? 1f : -1f; }
		public static float Sqrt( float f ) { return (float)Math.Sqrt( f ); }
		public static float Clamp( float value, float min, float max ) { return value < min ? min : value > max ? max : value; }
		public static int Clamp( int value, int min, int max ) { return value < min ? min : value > max ? max : value; }
		public static float Clamp01( float value ) { return Clamp( value, 0f, 1f ); }
		public static int RoundToInt( float f ) { return (int)Math.Round( f, MidpointRounding.ToEven ); }
		public static int FloorToInt( float f ) { return (int)Math.Floor( f ); }
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2( float x, float y ) { this.x = x; this.y = y; }

		public static Vector2 zero { get { return new Vector2( 0f, 0f ); } }

		public static Vector2 operator +( Vector2 a, Vector2 b ) { return new Vector2( a.x + b.x, a.y + b.y ); }
		public static Vector2 operator -( Vector2 a, Vector2 b ) { return new Vector2( a.x - b.x, a.y - b.y ); }
		public static Vector2 operator *( Vector2 a, float d ) { return new Vector2( a.x * d, a.y * d ); }
		public static bool operator ==( Vector2 a, Vector2 b ) { return ( a - b ).x * ( a - b ).x + ( a - b ).y * ( a - b ).y < 1e-10f; }
		public static bool operator !=( Vector2 a, Vector2 b ) { return !( a == b ); }
		public static implicit operator Vector3( Vector2 v ) { return new Vector3( v.x, v.y, 0f ); }
		public static implicit operator Vector2( Vector3 v ) { return new Vector2( v.x, v.y ); }

		public override bool Equals( object other ) { return other is Vector2 v && x == v.x && y == v.y; }
		public override int GetHashCode() { return x.GetHashCode() ^ y.GetHashCode() << 2; }
		public override string ToString() { return string.Format( CultureInfo.InvariantCulture, "({0:F2}, {1:F2})", x, y ); }
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3( float x, float y, float z ) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 zero { get { return new Vector3( 0f, 0f, 0f ); } }
		public static Vector3 one { get { return new Vector3( 1f, 1f, 1f ); } }
		public static Vector3 up { get { return new Vector3( 0f, 1f, 0f ); } }
		public static Vector3 right { get { return new Vector3( 1f, 0f, 0f ); } }
		public static Vector3 forward { get { return new Vector3( 0f, 0f, 1f ); } }
		public static Vector3 back { get { return new Vector3( 0f, 0f, -1f ); } }

		public float sqrMagnitude { get { return x * x + y * y + z * z; } }
		public float magnitude { get { return Mathf.Sqrt( sqrMagnitude ); } }
		public Vector3 normalized { get { float m = magnitude; return m > 1e-5f ? this / m : zero; } }

		public static float Dot( Vector3 a, Vector3 b ) { return a.x * b.x + a.y * b.y + a.z * b.z; }
		public static Vector3 Cross( Vector3 a, Vector3 b ) { return new Vector3( a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x ); }
		public static Vector3 Scale( Vector3 a, Vector3 b ) { return new Vector3( a.x * b.x, a.y * b.y, a.z * b.z ); }

		public static Vector3 operator +( Vector3 a, Vector3 b ) { return new Vector3( a.x + b.x, a.y + b.y, a.z + b.z ); }
		public static Vector3 operator -( Vector3 a, Vector3 b ) { return new Vector3( a.x - b.x, a.y - b.y, a.z - b.z ); }
		public static Vector3 operator -( Vector3 a ) { return new Vector3( -a.x, -a.y, -a.z ); }
		public static Vector3 operator *( Vector3 a, float d ) { return new Vector3( a.x * d, a.y * d, a.z * d ); }
		public static Vector3 operator *( float d, Vector3 a ) { return a * d; }
		public static Vector3 operator /( Vector3 a, float d ) { return new Vector3( a.x / d, a.y / d, a.z / d ); }
		public static bool operator ==( Vector3 a, Vector3 b ) { return ( a - b ).sqrMagnitude < 1e-10f; }
		public static bool operator !=( Vector3 a, Vector3 b ) { return !( a == b ); }

		public override bool Equals( object other ) { return other is Vector3 v && x == v.x && y == v.y && z == v.z; }
		public override int GetHashCode() { return x.GetHashCode() ^ y.GetHashCode() << 2 ^ z.GetHashCode() >> 2; }
		public override string ToString() { return string.Format( CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z ); }
	}

	public struct Vector4
	{
		public float x, y, z, w;

		public Vector4( float x, float y, float z, float w ) { this.x = x; this.y = y; this.z = z; this.w = w; }
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion( float x, float y, float z, float w ) { this.x = x; this.y = y; this.z = z; this.w = w; }

		public static Quaternion identity { get { return new Quaternion( 0f, 0f, 0f, 1f ); } }

		public static Quaternion AngleAxis( float angle, Vector3 axis )
		{
			float half = angle * Mathf.Deg2Rad * 0.5f, s = (float)Math.Sin( half );
			Vector3 n = axis.normalized;
			return new Quaternion( n.x * s, n.y * s, n.z * s, (float)Math.Cos( half ) );
		}

		/// <summary>
		/// Rotates around z, then x, then y, as Unity does.
		/// </summary>
		public static Quaternion Euler( float x, float y, float z )
		{
			return AngleAxis( y, Vector3.up ) * AngleAxis( x, Vector3.right ) * AngleAxis( z, Vector3.forward );
		}

		public static Quaternion Euler( Vector3 euler ) { return Euler( euler.x, euler.y, euler.z ); }

		public Vector3 eulerAngles
		{
			get
			{
				float m12 = 2f * ( y * z - w * x ), m10 = 2f * ( x * y + w * z ), m11 = 1f - 2f * ( x * x + z * z );
				float m02 = 2f * ( x * z + w * y ), m22 = 1f - 2f * ( x * x + y * y );
				float m20 = 2f * ( x * z - w * y ), m00 = 1f - 2f * ( y * y + z * z );
				float ex = (float)Math.Asin( Mathf.Clamp( -m12, -1f, 1f ) ), ey, ez;
				if ( Math.Abs( m12 ) < 0.99999f )
				{
					ey = (float)Math.Atan2( m02, m22 );
					ez = (float)Math.Atan2( m10, m11 );
				}
				else
				{
					ey = (float)Math.Atan2( -m20, m00 );
					ez = 0f;
				}
				return new Vector3( Wrap( ex * Mathf.Rad2Deg ), Wrap( ey * Mathf.Rad2Deg ), Wrap( ez * Mathf.Rad2Deg ) );
			}
		}

		static float Wrap( float angle )
		{
			angle %= 360f;
			return angle < 0f ? angle + 360f : angle;
		}

		public static Quaternion Inverse( Quaternion q ) { return new Quaternion( -q.x, -q.y, -q.z, q.w ); }

		public static float Dot( Quaternion a, Quaternion b ) { return a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w; }

		public static Quaternion LookRotation( Vector3 forward ) { return LookRotation( forward, Vector3.up ); }

		public static Quaternion LookRotation( Vector3 forward, Vector3 upwards )
		{
			Vector3 f = forward.normalized;
			if ( f.sqrMagnitude < 1e-10f ) return identity;
			Vector3 r = Vector3.Cross( upwards, f ).normalized;
			if ( r.sqrMagnitude < 1e-10f ) r = Vector3.Cross( Vector3.forward, f ).normalized;
			Vector3 u = Vector3.Cross( f, r );
			float trace = r.x + u.y + f.z;
			if ( trace > 0f )
			{
				float s = Mathf.Sqrt( trace + 1f ) * 2f;
				return new Quaternion( ( u.z - f.y ) / s, ( f.x - r.z ) / s, ( r.y - u.x ) / s, 0.25f * s );
			}
			if ( r.x > u.y && r.x > f.z )
			{
				float s = Mathf.Sqrt( 1f + r.x - u.y - f.z ) * 2f;
				return new Quaternion( 0.25f * s, ( u.x + r.y ) / s, ( f.x + r.z ) / s, ( u.z - f.y ) / s );
			}
			if ( u.y > f.z )
			{
				float s = Mathf.Sqrt( 1f + u.y - r.x - f.z ) * 2f;
				return new Quaternion( ( u.x + r.y ) / s, 0.25f * s, ( f.y + u.z ) / s, ( f.x - r.z ) / s );
			}
			float t = Mathf.Sqrt( 1f + f.z - r.x - u.y ) * 2f;
			return new Quaternion( ( f.x + r.z ) / t, ( f.y + u.z ) / t, 0.25f * t, ( r.y - u.x ) / t );
		}

		public static Quaternion Slerp( Quaternion a, Quaternion b, float t )
		{
			t = Mathf.Clamp01( t );
			float dot = Dot( a, b );
			if ( dot < 0f ) { b = new Quaternion( -b.x, -b.y, -b.z, -b.w ); dot = -dot; }
			float wa = 1f - t, wb = t;
			if ( dot < 0.9995f )
			{
				double theta = Math.Acos( dot ), sin = Math.Sin( theta );
				wa = (float)( Math.Sin( ( 1f - t ) * theta ) / sin );
				wb = (float)( Math.Sin( t * theta ) / sin );
			}
			var q = new Quaternion( a.x * wa + b.x * wb, a.y * wa + b.y * wb, a.z * wa + b.z * wb, a.w * wa + b.w * wb );
			float m = Mathf.Sqrt( Dot( q, q ) );
			return new Quaternion( q.x / m, q.y / m, q.z / m, q.w / m );
		}

		public static Quaternion operator *( Quaternion a, Quaternion b )
		{
			return new Quaternion(
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
				a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z );
		}

		public static Vector3 operator *( Quaternion q, Vector3 v )
		{
			var u = new Vector3( q.x, q.y, q.z );
			Vector3 t = 2f * Vector3.Cross( u, v );
			return v + q.w * t + Vector3.Cross( u, t );
		}

		public static bool operator ==( Quaternion a, Quaternion b ) { return Math.Abs( Dot( a, b ) ) > 0.999999f; }
		public static bool operator !=( Quaternion a, Quaternion b ) { return !( a == b ); }

		public override bool Equals( object other ) { return other is Quaternion q && x == q.x && y == q.y && z == q.z && w == q.w; }
		public override int GetHashCode() { return x.GetHashCode() ^ y.GetHashCode() << 2 ^ z.GetHashCode() >> 2 ^ w.GetHashCode() >> 1; }
		public override string ToString() { return string.Format( CultureInfo.InvariantCulture, "({0:F5}, {1:F5}, {2:F5}, {3:F5})", x, y, z, w ); }
	}

	public struct Matrix4x4
	{
		/// <summary>
		/// default(Matrix4x4) holds no array, so its indexer and MultiplyPoint throw, unlike Unity,
		/// whose default matrix is all zeros.
		/// </summary>
		readonly float[] m;

		Matrix4x4( float[] values ) { m = values; }

		public float this[int row, int column] { get { return m[row * 4 + column]; } }

		/// <summary>
		/// Scales, then rotates, then translates.
		/// </summary>
		public static Matrix4x4 TRS( Vector3 pos, Quaternion q, Vector3 s )
		{
			Vector3 c0 = q * Vector3.right * s.x, c1 = q * Vector3.up * s.y, c2 = q * Vector3.forward * s.z;
			return new Matrix4x4( new[] {
				c0.x, c1.x, c2.x, pos.x,
				c0.y, c1.y, c2.y, pos.y,
				c0.z, c1.z, c2.z, pos.z,
				0f, 0f, 0f, 1f } );
		}

		public Vector3 MultiplyPoint( Vector3 p )
		{
			float w = m[12] * p.x + m[13] * p.y + m[14] * p.z + m[15];
			return new Vector3(
				m[0] * p.x + m[1] * p.y + m[2] * p.z + m[3],
				m[4] * p.x + m[5] * p.y + m[6] * p.z + m[7],
				m[8] * p.x + m[9] * p.y + m[10] * p.z + m[11] ) / w;
		}
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect( float x, float y, float width, float height ) { this.x = x; this.y = y; this.width = width; this.height = height; }

		public float xMin { get { return x; } }
		public float yMin { get { return y; } }
		public float xMax { get { return x + width; } }
		public float yMax { get { return y + height; } }
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color( float r, float g, float b, float a = 1f ) { this.r = r; this.g = g; this.b = b; this.a = a; }

		public static Color white { get { return new Color( 1f, 1f, 1f ); } }
	}

	public struct LayerMask
	{
		public int value { get; set; }

		/// <summary>
		/// Only int converts implicitly to LayerMask here; Unity also converts a LayerMask back to
		/// int.
		/// </summary>
		public static implicit operator LayerMask( int value ) { return new LayerMask { value = value }; }
	}

	public struct Keyframe
	{
		public float time, value, inTangent, outTangent;

		public Keyframe( float time, float value ) { this.time = time; this.value = value; inTangent = outTangent = 0f; }
	}

	public class AnimationCurve
	{
		Keyframe[] curveKeys;

		public AnimationCurve( params Keyframe[] keys ) { this.keys = keys; }

		/// <summary>
		/// Hands out a copy and stores a copy, so edits count only once assigned back.
		/// </summary>
		public Keyframe[] keys { get { return (Keyframe[])curveKeys.Clone(); } set { curveKeys = (Keyframe[])value.Clone(); } }
	}
}
