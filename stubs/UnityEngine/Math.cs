// Stand-in for the Unity engine: vectors, turns, rectangles and the small helpers the game calls.
using System;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
		public static Vector3 back { get { return new Vector3(0, 0, -1); } }
		public static Vector3 left { get { return new Vector3(-1, 0, 0); } }
		public static Vector3 right { get { return new Vector3(1, 0, 0); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }

		internal float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }

		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator *(Vector3 a, float d)
		{
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}

		public static float Distance(Vector3 a, Vector3 b)
		{
			return (a - b).magnitude;
		}

		internal static Vector3 Cross(Vector3 a, Vector3 b)
		{
			return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		}

		internal float this[int axis]
		{
			get { return axis == 0 ? x : axis == 1 ? y : z; }
		}
	}

	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}

	/// <summary>
	/// A turn. Euler applies z, then x, then y; y turns forward (0, 0, 1) toward right (1, 0, 0).
	/// </summary>
	public struct Quaternion
	{
		float x;
		float y;
		float z;
		float w;

		Quaternion(float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		internal static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

		public static Quaternion Euler(float x, float y, float z)
		{
			return About(new Vector3(0, 1, 0), y).Times(About(new Vector3(1, 0, 0), x)).Times(About(new Vector3(0, 0, 1), z));
		}

		/// <summary>
		/// Turns forward onto the given direction with no roll; a zero direction gives no turn.
		/// </summary>
		public static Quaternion LookRotation(Vector3 forward)
		{
			if (forward.magnitude == 0)
			{
				return identity;
			}
			double flat = Math.Sqrt(forward.x * forward.x + forward.z * forward.z);
			return Euler((float)(-Math.Atan2(forward.y, flat) * 180 / Math.PI), (float)(Math.Atan2(forward.x, forward.z) * 180 / Math.PI), 0);
		}

		static Quaternion About(Vector3 axis, float degrees)
		{
			double half = degrees * Math.PI / 360;
			float sine = (float)Math.Sin(half);
			return new Quaternion(axis.x * sine, axis.y * sine, axis.z * sine, (float)Math.Cos(half));
		}

		internal Quaternion Times(Quaternion q)
		{
			return new Quaternion(
				w * q.x + x * q.w + y * q.z - z * q.y,
				w * q.y - x * q.z + y * q.w + z * q.x,
				w * q.z + x * q.y - y * q.x + z * q.w,
				w * q.w - x * q.x - y * q.y - z * q.z);
		}

		internal Quaternion Inverse()
		{
			return new Quaternion(-x, -y, -z, w);
		}

		internal Vector3 Rotate(Vector3 v)
		{
			Vector3 axis = new Vector3(x, y, z);
			Vector3 twice = Vector3.Cross(axis, v) * 2;
			return v + twice * w + Vector3.Cross(axis, twice);
		}

		/// <summary>
		/// The heading in degrees, 0 to 360, with 0 along z and 90 along x.
		/// </summary>
		internal float yaw
		{
			get
			{
				Vector3 ahead = Rotate(Vector3.forward);
				double degrees = Math.Atan2(ahead.x, ahead.z) * 180 / Math.PI;
				return (float)((degrees + 360) % 360);
			}
		}
	}

	public struct Rect
	{
		internal float x;
		internal float y;
		internal float width;
		internal float height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public bool Contains(Vector2 point)
		{
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}
	}

	public struct Color
	{
		/// <summary>
		/// Gives a default Color with every channel 0, unlike Unity, whose yellow is a real yellow.
		/// </summary>
		public static Color yellow { get { return new Color(); } }
	}

	public static class Mathf
	{
		public static int FloorToInt(float f)
		{
			return (int)Math.Floor(f);
		}
	}

	public static class Random
	{
		/// <summary>
		/// The seed is fixed at 0, so every run draws the same numbers, unlike Unity, whose seed
		/// differs from run to run.
		/// </summary>
		static readonly System.Random numbers = new System.Random(0);

		public static float Range(float min, float max)
		{
			return min + (float)numbers.NextDouble() * (max - min);
		}
	}

	public static class Debug
	{
		/// <summary>
		/// Draws a line in the editor's scene view, which this stand-in does not have.
		/// </summary>
		public static void DrawRay(Vector3 start, Vector3 dir, Color color)
		{
		}
	}
}
