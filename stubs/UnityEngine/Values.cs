// Stand-in for the Unity engine: a plain replacement that lets the game's scripts run outside Unity.
using System.Globalization;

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

		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##})", x, y, z);
		}
	}

	public struct Vector2
	{
		public float x;
		public float y;

		/// <summary>
		/// Drops z.
		/// </summary>
		public static implicit operator Vector2(Vector3 v)
		{
			return new Vector2 { x = v.x, y = v.y };
		}

		/// <summary>
		/// Places the point at z = 0.
		/// </summary>
		public static implicit operator Vector3(Vector2 v)
		{
			return new Vector3(v.x, v.y, 0);
		}
	}

	public class Sprite
	{
		public string name;
	}

	public class AudioClip
	{
		public string name;
	}

	public class WaitForSeconds
	{
		public readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}
}
