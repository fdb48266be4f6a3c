// A stand-in for the Unity engine, not the engine: the value types and helpers the game's scripts
// use (Vector3, Quaternion, Color, Rect, Mathf, HideInInspector).
using System;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

		public static float Distance(Vector3 a, Vector3 b)
		{
			return Length(a - b);
		}

		/// <summary>
		/// Turns a towards b by the angle between them while the length goes linearly from a's to
		/// b's; t is clamped to 0..1.
		/// </summary>
		public static Vector3 Slerp(Vector3 a, Vector3 b, float t)
		{
			t = Math.Clamp(t, 0f, 1f);
			float la = Length(a), lb = Length(b);
			double angle = la == 0 || lb == 0 ? 0 : Math.Acos(Math.Clamp((a.x * b.x + a.y * b.y + a.z * b.z) / (la * lb), -1.0, 1.0));
			if (Math.Sin(angle) < 1e-6)
				return a + (b - a) * t;
			Vector3 direction = a * (float)(Math.Sin((1 - t) * angle) / Math.Sin(angle) / la) + b * (float)(Math.Sin(t * angle) / Math.Sin(angle) / lb);
			return direction * (la + (lb - la) * t);
		}

		static float Length(Vector3 v)
		{
			return (float)Math.Sqrt(v.x * v.x + v.y * v.y + v.z * v.z);
		}
	}

	/// <summary>Rotations are not used: only identity is there.</summary>
	public struct Quaternion
	{
		public static Quaternion identity { get { return new Quaternion(); } }
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	/// <summary>Where a label would be drawn; nothing is drawn, so nothing is kept.</summary>
	public struct Rect
	{
		public Rect(float x, float y, float width, float height)
		{
		}
	}

	public static class Mathf
	{
		public static int CeilToInt(float f)
		{
			return (int)Math.Ceiling(f);
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute
	{
	}
}
