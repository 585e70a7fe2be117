// Stand-in for the Unity engine: vectors, colours, Mathf and Random.
namespace UnityEngine
{
	/// <summary>
	/// Imitates the Unity value types and maths helpers that the game scripts use.
	/// </summary>
	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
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

		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static implicit operator Vector2(Vector3 v)
		{
			return new Vector2(v.x, v.y);
		}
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

	public static class Mathf
	{
		public static int FloorToInt(float f) { return (int)System.Math.Floor(f); }
		public static float Floor(float f) { return (float)System.Math.Floor(f); }
		public static float Ceil(float f) { return (float)System.Math.Ceiling(f); }
		public static float Abs(float f) { return System.Math.Abs(f); }
		public static int Min(int a, int b) { return System.Math.Min(a, b); }
	}

	public static class Random
	{
		private static System.Random rng = new System.Random();

		/// <summary>
		/// Never 1 here, since NextDouble excludes it, while Unity's Random.value can return 1.
		/// </summary>
		public static float value { get { return (float)rng.NextDouble(); } }

		//the upper bound is excluded
		public static int Range(int min, int max)
		{
			return rng.Next(min, max);
		}
	}
}
