// Stand-in for the Unity engine: vectors, rotations, colours, rectangles and random numbers.
using System;
using Numerics = System.Numerics;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static Vector2 zero { get { return new Vector2(0, 0); } }

		public static implicit operator Vector2(Vector3 v)
		{
			return new Vector2(v.x, v.y);
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public Vector3 normalized
		{
			get
			{
				float length = (float)Math.Sqrt(x * x + y * y + z * z);
				return length > 1e-5f ? this * (1 / length) : new Vector3(0, 0, 0);
			}
		}

		public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
		{
			t = Math.Clamp(t, 0, 1);
			return a + (b - a) * t;
		}

		internal static Vector3 Scale(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

		// Equal within 1e-5, so that the scripts' Lerp loops settle.
		public static bool operator ==(Vector3 a, Vector3 b)
		{
			Vector3 d = a - b;
			return d.x * d.x + d.y * d.y + d.z * d.z < 1e-10f;
		}

		public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }

		public override bool Equals(object other)
		{
			return other is Vector3 v && v.x == x && v.y == y && v.z == z;
		}

		public override int GetHashCode()
		{
			return HashCode.Combine(x, y, z);
		}

		public override string ToString()
		{
			return string.Format("({0:0.00}, {1:0.00}, {2:0.00})", x, y, z);
		}
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion(float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

		// Turns z to forward and y to upwards, made square to forward.
		public static Quaternion LookRotation(Vector3 forward, Vector3 upwards)
		{
			Numerics.Vector3 z = Numerics.Vector3.Normalize(N(forward));
			Numerics.Vector3 x = Numerics.Vector3.Normalize(Numerics.Vector3.Cross(N(upwards), z));
			Numerics.Vector3 y = Numerics.Vector3.Cross(z, x);
			return U(Numerics.Quaternion.CreateFromRotationMatrix(new Numerics.Matrix4x4(
				x.X, x.Y, x.Z, 0, y.X, y.Y, y.Z, 0, z.X, z.Y, z.Z, 0, 0, 0, 0, 1)));
		}

		internal static Quaternion Euler(Vector3 degrees)
		{
			float radians = (float)Math.PI / 180;
			return U(Numerics.Quaternion.CreateFromYawPitchRoll(degrees.y * radians, degrees.x * radians, degrees.z * radians));
		}

		internal static Quaternion Inverse(Quaternion q)
		{
			return U(Numerics.Quaternion.Inverse(N(q)));
		}

		public static Quaternion operator *(Quaternion a, Quaternion b)
		{
			return U(N(a) * N(b));
		}

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			Numerics.Vector3 r = Numerics.Vector3.Transform(N(v), N(q));
			return new Vector3(r.X, r.Y, r.Z);
		}

		static Numerics.Quaternion N(Quaternion q) { return new Numerics.Quaternion(q.x, q.y, q.z, q.w); }
		static Numerics.Vector3 N(Vector3 v) { return new Numerics.Vector3(v.x, v.y, v.z); }
		static Quaternion U(Numerics.Quaternion q) { return new Quaternion(q.X, q.Y, q.Z, q.W); }
	}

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
		public static Color red { get { return new Color(1, 0, 0); } }

		public static Color operator +(Color p, Color q) { return new Color(p.r + q.r, p.g + q.g, p.b + q.b, p.a + q.a); }
		public static Color operator *(Color p, float d) { return new Color(p.r * d, p.g * d, p.b * d, p.a * d); }
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public static class Mathf
	{
		public static float Sin(float f)
		{
			return (float)Math.Sin(f);
		}
	}

	public static class Random
	{
		static System.Random s_random = new System.Random();

		// Host side: the same seed gives the same numbers.
		public static int seed
		{
			set { s_random = new System.Random(value); }
		}

		public static float Range(float min, float max)
		{
			return min + (float)s_random.NextDouble() * (max - min);
		}

		// The upper bound left out.
		public static int Range(int min, int max)
		{
			return s_random.Next(min, max);
		}
	}
}
