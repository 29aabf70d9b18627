// Stand-in for the Unity engine's vector, rotation and rectangle types, which can't be had here;
// System.Numerics does the math.
using System;
using N = System.Numerics;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 up { get { return new Vector3 (0, 1, 0); } }
		public static Vector3 down { get { return new Vector3 (0, -1, 0); } }
		public static Vector3 right { get { return new Vector3 (1, 0, 0); } }

		public static Vector3 operator * (Vector3 a, float d)
		{
			return new Vector3 (a.x * d, a.y * d, a.z * d);
		}

		public static Vector3 operator - (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static float Distance (Vector3 a, Vector3 b)
		{
			return N.Vector3.Distance (a.n, b.n);
		}

		internal N.Vector3 n { get { return new N.Vector3 (x, y, z); } }
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		Quaternion (N.Quaternion q)
		{
			x = q.X;
			y = q.Y;
			z = q.Z;
			w = q.W;
		}

		public static Quaternion identity { get { return new Quaternion (N.Quaternion.Identity); } }

		/// <summary>
		/// Turns Z first, then X, then Y, by degrees.
		/// </summary>
		public static Quaternion Euler (float x, float y, float z)
		{
			const float radians = MathF.PI / 180;
			return new Quaternion (N.Quaternion.CreateFromYawPitchRoll (y * radians, x * radians, z * radians));
		}

		/// <summary>
		/// The rotation whose forward (Z) axis points along forward, with Y as near up as it goes.
		/// </summary>
		public static Quaternion LookRotation (Vector3 forward)
		{
			N.Vector3 z = N.Vector3.Normalize (forward.n);
			N.Vector3 x = N.Vector3.Normalize (N.Vector3.Cross (N.Vector3.UnitY, z));
			N.Vector3 y = N.Vector3.Cross (z, x);
			return new Quaternion (N.Quaternion.CreateFromRotationMatrix (new N.Matrix4x4 (x.X, x.Y, x.Z, 0, y.X, y.Y, y.Z, 0, z.X, z.Y, z.Z, 0, 0, 0, 0, 1)));
		}

		public static Quaternion Slerp (Quaternion a, Quaternion b, float t)
		{
			return new Quaternion (N.Quaternion.Slerp (a.q, b.q, Math.Clamp (t, 0, 1)));
		}

		/// <summary>
		/// The shortest turn that takes fromDirection onto toDirection.
		/// </summary>
		public static Quaternion FromToRotation (Vector3 fromDirection, Vector3 toDirection)
		{
			N.Vector3 axis = N.Vector3.Cross (fromDirection.n, toDirection.n);
			float dot = N.Vector3.Dot (fromDirection.n, toDirection.n);
			return new Quaternion (N.Quaternion.Normalize (new N.Quaternion (axis, dot + fromDirection.n.Length () * toDirection.n.Length ())));
		}

		public static Quaternion operator * (Quaternion lhs, Quaternion rhs)
		{
			return new Quaternion (lhs.q * rhs.q);
		}

		N.Quaternion q { get { return new N.Quaternion (x, y, z, w); } }
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public bool Contains (Vector3 point)
		{
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}
	}
}
