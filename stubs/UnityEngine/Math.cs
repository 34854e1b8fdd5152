// Stand-in for the Unity engine: the math types that the game calls.
using System;
using N = System.Numerics;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2 (float x, float y) => (this.x, this.y) = (x, y);
		public static float Distance (Vector2 a, Vector2 b) => ((Vector3)a - b).magnitude;
		public static implicit operator Vector3 (Vector2 v) => new Vector3(v.x, v.y, 0);
		public static implicit operator Vector2 (Vector3 v) => new Vector2(v.x, v.y);
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);
		public static Vector3 zero => new Vector3(0, 0, 0);
		public static Vector3 up => new Vector3(0, 1, 0);
		public static Vector3 down => new Vector3(0, -1, 0);
		public static Vector3 forward => new Vector3(0, 0, 1);
		public float magnitude => MathF.Sqrt(Dot(this, this));
		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator - (Vector3 a, Vector3 b) => a + b * -1;
		public static Vector3 operator * (Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static Vector3 operator * (float d, Vector3 a) => a * d;
		public static float Dot (Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
		public static float Distance (Vector3 a, Vector3 b) => (a - b).magnitude;
		public static Vector3 Lerp (Vector3 a, Vector3 b, float t) => a + (b - a) * Mathf.Clamp01(t);
		public override string ToString () => $"({x:0.##}, {y:0.##}, {z:0.##})";
	}

	// Hands on to System.Numerics, whose yaw, pitch and roll turn in Unity's order: z, then x, then y.
	public struct Quaternion
	{
		N.Quaternion q;
		const float Radians = MathF.PI / 180;
		public static Quaternion identity => new() { q = N.Quaternion.Identity };
		public static Quaternion Inverse (Quaternion r) => new() { q = N.Quaternion.Inverse(r.q) };
		public static Quaternion Euler (Vector3 e) => new() { q = N.Quaternion.CreateFromYawPitchRoll(e.y * Radians, e.x * Radians, e.z * Radians) };
		public static Quaternion operator * (Quaternion a, Quaternion b) => new() { q = a.q * b.q };

		public static Vector3 operator * (Quaternion r, Vector3 v)
		{
			N.Vector3 turned = N.Vector3.Transform(new N.Vector3(v.x, v.y, v.z), r.q);
			return new Vector3(turned.X, turned.Y, turned.Z);
		}

		public Vector3 eulerAngles => new Vector3(Degrees(MathF.Asin(Math.Clamp(2 * (q.W * q.X - q.Y * q.Z), -1, 1))),
			Degrees(MathF.Atan2(2 * (q.W * q.Y + q.X * q.Z), 1 - 2 * (q.X * q.X + q.Y * q.Y))), Degrees(MathF.Atan2(2 * (q.W * q.Z + q.X * q.Y), 1 - 2 * (q.X * q.X + q.Z * q.Z))));

		static float Degrees (float radians) => (radians / Radians + 360) % 360;
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color (float r, float g, float b, float a = 1) => (this.r, this.g, this.b, this.a) = (r, g, b, a);
		public static Color black => new Color(0, 0, 0);
		public static Color white => new Color(1, 1, 1);
		public static Color red => new Color(1, 0, 0);
		public static Color green => new Color(0, 1, 0);
		public static Color yellow => new Color(1, 0.92f, 0.016f);
		public static Color cyan => new Color(0, 1, 1);
		public override string ToString () => $"RGBA({r:0.###}, {g:0.###}, {b:0.###}, {a:0.###})";
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height) => (this.x, this.y, this.width, this.height) = (x, y, width, height);
	}

	public static class Mathf
	{
		public const float PI = MathF.PI;
		public static float Sin (float f) => MathF.Sin(f);
		public static float Clamp01 (float value) => Math.Clamp(value, 0, 1);
		public static int Clamp (int value, int min, int max) => Math.Clamp(value, min, max);
		public static int Min (int a, int b) => Math.Min(a, b);
		public static int Max (int a, int b) => Math.Max(a, b);
		/// <summary>
		/// For negative t this can return a value below zero, unlike Unity, whose PingPong stays
		/// between 0 and length.
		/// </summary>
		public static float PingPong (float t, float length) => length - MathF.Abs(t % (length * 2) - length);
	}

	/// <summary>
	/// The float range here excludes max, while Unity's float Random.Range can return max.
	/// </summary>
	public static class Random { static System.Random random = new System.Random(); public static float Range (float min, float max) => min + (float)random.NextDouble() * (max - min); }
}
