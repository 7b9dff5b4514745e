// Stand-in for the Unity engine (which cannot be had here): its vectors, rotations, colours and
// random numbers; System.Numerics does the rotation math.
using System;
using N = System.Numerics;

namespace UnityEngine {
	public struct Vector2 {
		public float x, y;

		public Vector2 (float x, float y) {
			this.x = x;
			this.y = y;
		}

		public static Vector2 zero => new Vector2 (0, 0);
		public static Vector2 operator * (Vector2 v, float d) => new Vector2 (v.x * d, v.y * d);
		public static Vector2 operator * (float d, Vector2 v) => v * d;
		public static implicit operator Vector2 (Vector3 v) => new Vector2 (v.x, v.y);
		public static implicit operator Vector3 (Vector2 v) => new Vector3 (v.x, v.y, 0);
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero => new Vector3 (0, 0, 0);
		public float magnitude => MathF.Sqrt (x * x + y * y + z * z);
		public Vector3 normalized => magnitude > 1e-5f ? this / magnitude : zero;
		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator - (Vector3 a, Vector3 b) => new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator * (Vector3 v, float d) => new Vector3 (v.x * d, v.y * d, v.z * d);
		public static Vector3 operator * (float d, Vector3 v) => v * d;
		public static Vector3 operator / (Vector3 v, float d) => new Vector3 (v.x / d, v.y / d, v.z / d);
		internal N.Vector3 n => new N.Vector3 (x, y, z);
		public override string ToString () => $"({x:F2}, {y:F2}, {z:F2})";
	}

	public struct Quaternion {
		internal N.Quaternion q;
		const float deg = MathF.PI / 180;

		Quaternion (N.Quaternion q) {
			this.q = q;
		}

		/// <summary>
		/// Internal in this stub, unlike Unity, where Quaternion.identity is public.
		/// </summary>
		internal static Quaternion identity => new Quaternion (N.Quaternion.Identity);

		/// <summary>
		/// Rotates about z, then x, then y, as Unity does.
		/// </summary>
		public static Quaternion Euler (float x, float y, float z) => new Quaternion (N.Quaternion.CreateFromYawPitchRoll (y * deg, x * deg, z * deg));

		/// <summary>
		/// The rotation whose z axis points along forward, with y kept as near up as it goes.
		/// </summary>
		public static Quaternion LookRotation (Vector3 forward) {
			// A near-zero forward silently gives identity in this stub; Unity also returns
			// identity but logs a message about the zero viewing vector.
			if (forward.magnitude < 1e-5f) {
				return identity;
			}
			N.Vector3 f = N.Vector3.Normalize (forward.n);
			N.Vector3 right = N.Vector3.Cross (N.Vector3.UnitY, f);
			right = right.Length () < 1e-5f ? N.Vector3.UnitX : N.Vector3.Normalize (right);
			N.Vector3 up = N.Vector3.Cross (f, right);
			N.Matrix4x4 m = new N.Matrix4x4 (right.X, right.Y, right.Z, 0, up.X, up.Y, up.Z, 0, f.X, f.Y, f.Z, 0, 0, 0, 0, 1);
			return new Quaternion (N.Quaternion.CreateFromRotationMatrix (m));
		}

		/// <summary>
		/// Degrees from 0 to 360, in the order that Euler takes them.
		/// </summary>
		public Vector3 eulerAngles {
			get {
				float x = MathF.Asin (Math.Clamp (2 * (q.W * q.X - q.Y * q.Z), -1, 1));
				float y = MathF.Atan2 (2 * (q.X * q.Z + q.W * q.Y), 1 - 2 * (q.X * q.X + q.Y * q.Y));
				float z = MathF.Atan2 (2 * (q.X * q.Y + q.W * q.Z), 1 - 2 * (q.X * q.X + q.Z * q.Z));
				return new Vector3 (Angle (x), Angle (y), Angle (z));
			}
		}

		static float Angle (float radians) => (radians / deg % 360 + 360) % 360;

		public static Quaternion operator * (Quaternion a, Quaternion b) => new Quaternion (a.q * b.q);

		public static Vector3 operator * (Quaternion a, Vector3 v) {
			N.Vector3 r = N.Vector3.Transform (v.n, a.q);
			return new Vector3 (r.X, r.Y, r.Z);
		}

		public static Quaternion Inverse (Quaternion a) => new Quaternion (N.Quaternion.Inverse (a.q));
	}

	public struct Color {
		public float r, g, b, a;

		public Color (float r, float g, float b, float a = 1) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public static class Mathf {
		public static float Abs (float f) => Math.Abs (f);
		public static int RoundToInt (float f) => (int)Math.Round (f);
	}

	public static class Random {
		static System.Random random = new System.Random ();

		/// <summary>
		/// A point within the circle of radius 1.
		/// </summary>
		public static Vector2 insideUnitCircle {
			get {
				float angle = (float)random.NextDouble () * 2 * MathF.PI;
				float r = MathF.Sqrt ((float)random.NextDouble ());
				return new Vector2 (r * MathF.Cos (angle), r * MathF.Sin (angle));
			}
		}
	}
}
