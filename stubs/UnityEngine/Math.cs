// Stand-in for the Unity engine's value types (no registry serves the engine), with the members
// that the project calls.
using System;

namespace UnityEngine
{
	[Serializable]
	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static implicit operator Vector2(Vector3 v)
		{
			return new Vector2(v.x, v.y);
		}
	}

	[Serializable]
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }

		public float sqrMagnitude { get { return x * x + y * y + z * z; } }

		public Vector3 normalized {
			get {
				float m = (float)Math.Sqrt(sqrMagnitude);
				// Only a zero length gives zero here, where Unity already answers zero for a
				// length below 1e-5, so a tiny vector is scaled up to length 1 instead.
				return m > 0 ? this / m : zero;
			}
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator *(float d, Vector3 a) { return a * d; }
		public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }

		/// <summary>
		/// t is clamped to 0..1.
		/// </summary>
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
		{
			t = Math.Clamp(t, 0, 1);
			return a * (1 - t) + b * t;
		}
	}

	/// <summary>
	/// A rotation held as its Euler angles, each kept within 0..360.
	/// </summary>
	[Serializable]
	public struct Quaternion
	{
		private Vector3 angles;

		public static Quaternion Euler(Vector3 euler)
		{
			Func<float, float> wrap = a => ((a % 360) + 360) % 360;
			return new Quaternion { angles = new Vector3(wrap(euler.x), wrap(euler.y), wrap(euler.z)) };
		}

		/// <summary>
		/// The angles come back as they were wrapped, so Euler(-90, 0, 0) gives (270, 0, 0). Unity
		/// converts through a real quaternion instead and may answer another triple for the same
		/// rotation, as (80, 180, 180) for Euler(100, 0, 0).
		/// </summary>
		public Vector3 eulerAngles { get { return angles; } }
	}

	[Serializable]
	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a = 1)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color white { get { return new Color(1, 1, 1); } }

		public static Color Lerp(Color x, Color y, float t)
		{
			t = Math.Clamp(t, 0, 1);
			return new Color(x.r * (1 - t) + y.r * t, x.g * (1 - t) + y.g * t, x.b * (1 - t) + y.b * t, x.a * (1 - t) + y.a * t);
		}
	}

	[Serializable]
	public struct Color32
	{
		public byte r, g, b, a;

		public Color32(byte r, byte g, byte b, byte a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static implicit operator Color(Color32 c)
		{
			return new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
		}
	}

	[Serializable]
	public struct Bounds
	{
		public Vector3 center, size;

		public Bounds(Vector3 center, Vector3 size)
		{
			this.center = center;
			this.size = size;
		}
	}
}
