// A stand-in for the Unity engine, not the engine: the value types that src/ calls.
// Rotations use System.Numerics; Unity's Euler order (Z, then X, then Y) is its yaw-pitch-roll.
using System;
using N = System.Numerics;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		/// <summary>
		/// Any index other than 0 or 1 gives z, whereas Unity throws for indices outside 0 to 2;
		/// there is no setter here either.
		/// </summary>
		public float this[int i] { get { return i == 0 ? x : i == 1 ? y : z; } }

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return a + b * -1; }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 Reflect (Vector3 inDirection, Vector3 inNormal) { return inDirection - inNormal * (2 * N.Vector3.Dot(inDirection.n, inNormal.n)); }

		internal N.Vector3 n { get { return new N.Vector3(x, y, z); } }
		internal static Vector3 From (N.Vector3 v) { return new Vector3(v.X, v.Y, v.Z); }
	}

	public struct Quaternion
	{
		const float Rad = MathF.PI / 180;
		N.Quaternion q;

		Quaternion (N.Quaternion q) { this.q = q; }

		public static Quaternion identity { get { return new Quaternion(N.Quaternion.Identity); } }
		public static Quaternion Euler (float x, float y, float z) { return new Quaternion(N.Quaternion.CreateFromYawPitchRoll(y * Rad, x * Rad, z * Rad)); }
		public static Quaternion operator * (Quaternion a, Quaternion b) { return new Quaternion(a.q * b.q); }
		public static Vector3 operator * (Quaternion rotation, Vector3 point) { return Vector3.From(N.Vector3.Transform(point.n, rotation.q)); }

		// For opposite directions, half a turn about an axis square to them.
		public static Quaternion FromToRotation (Vector3 fromDirection, Vector3 toDirection)
		{
			N.Vector3 a = N.Vector3.Normalize(fromDirection.n), b = N.Vector3.Normalize(toDirection.n);
			float dot = N.Vector3.Dot(a, b);
			if (dot > -0.99999f) return new Quaternion(N.Quaternion.Normalize(new N.Quaternion(N.Vector3.Cross(a, b), 1 + dot)));
			N.Vector3 axis = N.Vector3.Cross(a, N.Vector3.UnitX);
			if (axis.LengthSquared() < 1e-6f) axis = N.Vector3.Cross(a, N.Vector3.UnitY);
			return new Quaternion(N.Quaternion.CreateFromAxisAngle(N.Vector3.Normalize(axis), MathF.PI));
		}

		// Degrees in [0, 360).
		public Vector3 eulerAngles
		{
			get
			{
				float x = MathF.Asin(Math.Clamp(2 * (q.W * q.X - q.Y * q.Z), -1, 1));
				float y = MathF.Atan2(2 * (q.W * q.Y + q.X * q.Z), 1 - 2 * (q.X * q.X + q.Y * q.Y));
				float z = MathF.Atan2(2 * (q.W * q.Z + q.X * q.Y), 1 - 2 * (q.X * q.X + q.Z * q.Z));
				return new Vector3((x / Rad + 360) % 360, (y / Rad + 360) % 360, (z / Rad + 360) % 360);
			}
		}
	}

	public struct RaycastHit
	{
		public Vector3 point, normal;
		public Collider collider;
	}
}
