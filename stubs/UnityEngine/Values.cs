// Stand-in for the Unity engine (not the engine itself): the value types and maths helpers that
// the game's scripts call.
using System;
using System.Globalization;

namespace UnityEngine
{
	/// <summary>
	/// Plain value types and maths helpers for the game's scripts; only Random keeps state, a
	/// single System.Random shared by all its calls.
	/// </summary>
	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float iX, float iY, float iZ)
		{
			x = iX;
			y = iY;
			z = iZ;
		}

		public static Vector3 zero
		{
			get { return new Vector3(0.0f, 0.0f, 0.0f); }
		}

		public static Vector3 up
		{
			get { return new Vector3(0.0f, 1.0f, 0.0f); }
		}

		public static Vector3 forward
		{
			get { return new Vector3(0.0f, 0.0f, 1.0f); }
		}

		public static Vector3 back
		{
			get { return new Vector3(0.0f, 0.0f, -1.0f); }
		}

		public static Vector3 left
		{
			get { return new Vector3(-1.0f, 0.0f, 0.0f); }
		}

		public static Vector3 right
		{
			get { return new Vector3(1.0f, 0.0f, 0.0f); }
		}

		public float sqrMagnitude
		{
			get { return x * x + y * y + z * z; }
		}

		public float magnitude
		{
			get { return (float)Math.Sqrt(sqrMagnitude); }
		}

		/// <summary>
		/// t is clamped to 0..1.
		/// </summary>
		public static Vector3 Lerp(Vector3 iFrom, Vector3 iTo, float iT)
		{
			iT = Math.Clamp(iT, 0.0f, 1.0f);
			return iFrom + (iTo - iFrom) * iT;
		}

		public static Vector3 operator +(Vector3 iA, Vector3 iB)
		{
			return new Vector3(iA.x + iB.x, iA.y + iB.y, iA.z + iB.z);
		}

		public static Vector3 operator -(Vector3 iA, Vector3 iB)
		{
			return new Vector3(iA.x - iB.x, iA.y - iB.y, iA.z - iB.z);
		}

		public static Vector3 operator *(Vector3 iA, float iScale)
		{
			return new Vector3(iA.x * iScale, iA.y * iScale, iA.z * iScale);
		}

		public static bool operator ==(Vector3 iA, Vector3 iB)
		{
			return (iA - iB).sqrMagnitude < 1e-10f;
		}

		public static bool operator !=(Vector3 iA, Vector3 iB)
		{
			return !(iA == iB);
		}

		public override bool Equals(object iOther)
		{
			return iOther is Vector3 vOther && this == vOther;
		}

		public override int GetHashCode()
		{
			return HashCode.Combine(x, y, z);
		}

		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "({0:0.00}, {1:0.00}, {2:0.00})", x, y, z);
		}
	}

	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public Color(float iR, float iG, float iB)
		{
			r = iR;
			g = iG;
			b = iB;
			a = 1.0f;
		}

		public static Color red
		{
			get { return new Color(1.0f, 0.0f, 0.0f); }
		}
	}

	public struct Rect
	{
		public float x;
		public float y;
		public float width;
		public float height;

		public Rect(float iX, float iY, float iWidth, float iHeight)
		{
			x = iX;
			y = iY;
			width = iWidth;
			height = iHeight;
		}
	}

	public enum TextAnchor
	{
		/// <summary>
		/// Only this one anchor exists here, unlike Unity, whose TextAnchor has nine.
		/// </summary>
		LowerCenter
	}

	public static class Mathf
	{
		public const float Deg2Rad = (float)(Math.PI / 180.0);

		public static float Abs(float iValue)
		{
			return Math.Abs(iValue);
		}

		public static float Sin(float iRadians)
		{
			return (float)Math.Sin(iRadians);
		}
	}

	public static class Random
	{
		private static readonly System.Random m_rGenerator = new System.Random();

		/// <summary>
		/// Between 0 and 1, both included.
		/// </summary>
		public static float value
		{
			// NextDouble stays below 1, so 1 never comes here, unlike Unity's Random.value, which
			// can return 1.
			get { return (float)m_rGenerator.NextDouble(); }
		}

		/// <summary>
		/// The int form excludes its top.
		/// </summary>
		public static int Range(int iMin, int iMax)
		{
			return iMax > iMin ? m_rGenerator.Next(iMin, iMax) : iMin;
		}

		public static float Range(float iMin, float iMax)
		{
			return iMin + (iMax - iMin) * value;
		}
	}
}
