// Stands in for the Unity engine (version 4 API): the vector, rotation, colour and number types
// that the scripts call, doing their maths as the engine does.
using System.Globalization;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public static Vector2 zero = new Vector2(0, 0);

		public Vector2(float x, float y) { this.x = x; this.y = y; }

		public float magnitude { get { return (float)System.Math.Sqrt(x * x + y * y); } }
		public Vector2 normalized { get { float length = magnitude; return length > 0 ? this * (1 / length) : zero; } }

		public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }
		public static Vector2 operator *(Vector2 a, float d) { return new Vector2(a.x * d, a.y * d); }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
		public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2})", x, y); }
	}

	public struct Vector3
	{
		public float x, y, z;
		public static Vector3 right = new Vector3(1, 0, 0);
		public static Vector3 down = new Vector3(0, -1, 0);

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public float magnitude { get { return (float)System.Math.Sqrt(x * x + y * y + z * z); } }

		public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }

		/// <summary>
		/// Turns a toward b as directions and moves its length linearly toward b's.
		/// </summary>
		public static Vector3 Slerp(Vector3 a, Vector3 b, float t)
		{
			t = t < 0 ? 0 : t > 1 ? 1 : t;
			float lengthA = a.magnitude, lengthB = b.magnitude;
			if(lengthA == 0 || lengthB == 0)
			{
				return a + (b - a) * t;
			}
			Vector3 from = a * (1 / lengthA), to = b * (1 / lengthB);
			float dot = from.x * to.x + from.y * to.y + from.z * to.z;
			Vector3 across = to - from * dot;
			if(across.magnitude < 1e-6f)
			{
				return a + (b - a) * t;
			}
			double angle = System.Math.Acos(dot < -1 ? -1 : dot > 1 ? 1 : dot) * t;
			Vector3 direction = from * (float)System.Math.Cos(angle) + across * ((float)System.Math.Sin(angle) / across.magnitude);
			return direction * (lengthA + (lengthB - lengthA) * t);
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator *(float d, Vector3 a) { return a * d; }
		public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z); }
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public static Quaternion identity = new Quaternion(0, 0, 0, 1);

		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

		/// <summary>
		/// Turns z degrees about z, then x about x, then y about y, as the engine does.
		/// </summary>
		public static Quaternion Euler(float x, float y, float z)
		{
			return Axis(0, 1, 0, y) * Axis(1, 0, 0, x) * Axis(0, 0, 1, z);
		}

		static Quaternion Axis(float x, float y, float z, float degrees)
		{
			double half = degrees * System.Math.PI / 360;
			float s = (float)System.Math.Sin(half);
			return new Quaternion(x * s, y * s, z * s, (float)System.Math.Cos(half));
		}

		/// <summary>
		/// The angles that Euler takes back, each in 0..360.
		/// </summary>
		public Vector3 eulerAngles
		{
			get
			{
				double toDegrees = 180 / System.Math.PI;
				double sinX = 2 * (w * x - y * z);
				double angleX = System.Math.Asin(sinX < -1 ? -1 : sinX > 1 ? 1 : sinX);
				double angleY = System.Math.Atan2(2 * (x * z + w * y), 1 - 2 * (x * x + y * y));
				double angleZ = System.Math.Atan2(2 * (x * y + w * z), 1 - 2 * (x * x + z * z));
				return new Vector3(Transform.Wrap((float)(angleX * toDegrees)), Transform.Wrap((float)(angleY * toDegrees)), Transform.Wrap((float)(angleZ * toDegrees)));
			}
		}

		public static Quaternion operator *(Quaternion a, Quaternion b)
		{
			return new Quaternion(a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			// v + 2w(q x v) + 2 q x (q x v), with q the vector part.
			Vector3 axis = new Vector3(q.x, q.y, q.z);
			Vector3 t = Cross(axis, v) * 2;
			return v + t * q.w + Cross(axis, t);
		}

		static Vector3 Cross(Vector3 a, Vector3 b)
		{
			return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		}
	}

	public struct Color
	{
		public float r, g, b, a;
		public static Color red = new Color(1, 0, 0, 1);

		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }

		public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2}, {3:F2})", r, g, b, a); }
	}

	/// <summary>
	/// Where a GUI control stands; nothing is laid out, so it only takes its numbers.
	/// </summary>
	public struct Rect
	{
		public Rect(float x, float y, float width, float height) { }
	}

	public static class Mathf
	{
		public static float Sign(float f) { return f >= 0 ? 1 : -1; }
		public static int Min(int a, int b) { return a < b ? a : b; }
		public static float Min(float a, float b) { return a < b ? a : b; }
		public static float Abs(float f) { return f < 0 ? -f : f; }
		// Halves go to the even number, as in the engine.
		public static int RoundToInt(float f) { return (int)System.Math.Round(f); }
	}

	public static class Random
	{
		static System.Random random = new System.Random();

		// The maximum is left out.
		public static int Range(int min, int max) { return random.Next(min, max); }
		// The maximum is included.
		public static float Range(float min, float max) { return min + (max - min) * (float)(random.Next(int.MaxValue) / (int.MaxValue - 1.0)); }
	}
}
