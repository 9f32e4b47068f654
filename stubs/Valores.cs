// Stand-in for the Unity engine's values (UnityEngine): only what src/ calls; it is not Unity.
using System;

namespace UnityEngine
{
	public struct Vector3
	{
		public static readonly Vector3 zero;
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }

		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator *(Vector3 a, float d)
		{
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}

		public override string ToString()
		{
			return "(" + x + ", " + y + ", " + z + ")";
		}
	}

	public struct Quaternion
	{
		public float x;
		public float y;
		public float z;
		public float w;

		public Quaternion(float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}
	}

	public struct Rect
	{
		public float x;
		public float y;
		public float width;
		public float height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		/// <summary>
		/// Gives bare numbers, as (462, 604, 100, 40), which the tests match, while Unity labels
		/// each value.
		/// </summary>
		public override string ToString()
		{
			return "(" + x + ", " + y + ", " + width + ", " + height + ")";
		}
	}

	public struct Color
	{
		public static readonly Color white = new Color(1, 1, 1);
		public float r;
		public float g;
		public float b;
		public float a;

		public Color(float r, float g, float b)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			a = 1;
		}

		public override string ToString()
		{
			return "RGBA(" + r + ", " + g + ", " + b + ", " + a + ")";
		}
	}

	public enum RigidbodyConstraints
	{
		None,
		FreezePositionY
	}

	public enum PrimitiveType
	{
		Sphere
	}

	public class RequireComponent : Attribute
	{
		/// <summary>
		/// Ignored here, while Unity adds the required component along with the script.
		/// </summary>
		public RequireComponent(Type requiredComponent)
		{
		}
	}
}
