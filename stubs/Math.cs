// Stand-in for Unity's UnityEngine (Unity 4): Vector3, Quaternion, Rect, Color, Random, Time, Screen, Mathf.
using System;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 forward => new Vector3(0, 0, 1);
		public static Vector3 up => new Vector3(0, 1, 0);
		internal float this[int axis] => axis == 0 ? x : axis == 1 ? y : z;
		public float magnitude => MathF.Sqrt(x * x + y * y + z * z);
		public Vector3 normalized => magnitude > 0 ? this * (1 / magnitude) : this;

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
		public override string ToString() => $"({x:0.0}, {y:0.0}, {z:0.0})";
	}

	/// <summary>Rotations; Euler angles in degrees, applied z, then x, then y, as Unity does.</summary>
	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

		public static Quaternion identity => new Quaternion(0, 0, 0, 1);

		public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
			a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
			a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
			a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			var r = q * new Quaternion(v.x, v.y, v.z, 0) * new Quaternion(-q.x, -q.y, -q.z, q.w);
			return new Vector3(r.x, r.y, r.z);
		}

		public static Quaternion Euler(float x, float y, float z) => Axis(0, 1, 0, y) * Axis(1, 0, 0, x) * Axis(0, 0, 1, z);

		static Quaternion Axis(float ax, float ay, float az, float degrees)
		{
			var half = degrees * MathF.PI / 360;
			return new Quaternion(ax * MathF.Sin(half), ay * MathF.Sin(half), az * MathF.Sin(half), MathF.Cos(half));
		}

		static float Degrees(float radians) => (radians * 180 / MathF.PI + 360) % 360;

		public Vector3 eulerAngles => new Vector3(
			Degrees(MathF.Asin(Math.Clamp(2 * (w * x - y * z), -1, 1))),
			Degrees(MathF.Atan2(2 * (w * y + x * z), 1 - 2 * (x * x + y * y))),
			Degrees(MathF.Atan2(2 * (w * z + x * y), 1 - 2 * (x * x + z * z))));

		public static Quaternion LookRotation(Vector3 forward) => Euler(
			Degrees(-MathF.Atan2(forward.y, MathF.Sqrt(forward.x * forward.x + forward.z * forward.z))),
			Degrees(MathF.Atan2(forward.x, forward.z)), 0);

		public static Quaternion Slerp(Quaternion a, Quaternion b, float t)
		{
			t = Math.Clamp(t, 0, 1);
			var cos = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;
			if (cos < 0)
			{
				b = new Quaternion(-b.x, -b.y, -b.z, -b.w);
				cos = -cos;
			}
			var angle = MathF.Acos(Math.Min(cos, 1));
			float wa = 1 - t, wb = t;
			if (angle > 1e-4f)
			{
				wa = MathF.Sin(wa * angle) / MathF.Sin(angle);
				wb = MathF.Sin(wb * angle) / MathF.Sin(angle);
			}
			return new Quaternion(wa * a.x + wb * b.x, wa * a.y + wb * b.y, wa * a.z + wb * b.z, wa * a.w + wb * b.w);
		}
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		internal bool Contains(float px, float py) => px >= x && px < x + width && py >= y && py < y + height;
		/// <summary>
		/// Prints whole numbers as "(x, y, width, height)", unlike Unity, whose Rect text names
		/// each field and shows two decimals.
		/// </summary>
		public override string ToString() => $"({x:0}, {y:0}, {width:0}, {height:0})";
	}

	public struct Color
	{
		/// <summary>
		/// Has only red, green and blue, unlike Unity's Color, which also carries an alpha value a.
		/// </summary>
		public float r, g, b;

		public Color(float r, float g, float b) { this.r = r; this.g = g; this.b = b; }

		public static Color red => new Color(1, 0, 0);
		public static Color green => new Color(0, 1, 0);
		public static Color blue => new Color(0, 0, 1);
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();

		/// <summary>max is excluded; an empty range gives min.</summary>
		public static int Range(int min, int max) => max > min ? random.Next(min, max) : min;
		public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
	}

	public static class Time
	{
		public static float time { get; internal set; }
		/// <summary>
		/// Fixed at one thirtieth of a second, unlike Unity, where it is the measured length of the
		/// last frame.
		/// </summary>
		public static float deltaTime => 1 / 30f;
	}

	public static class Screen
	{
		/// <summary>
		/// A fixed 800 by 480 screen, unlike Unity, which reports the real window or display size.
		/// </summary>
		public static int width => 800;
		public static int height => 480;
	}

	public static class Mathf
	{
		public static int Max(int a, int b) => Math.Max(a, b);
	}
}
