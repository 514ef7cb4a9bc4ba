/*
 * Stand-in for the Unity engine: vectors, rotations and the math helpers the scripts call, with
 * Unity's conventions (left-handed, degrees, Euler angles applied z, then x, then y).
 */
using System;
using System.Globalization;

namespace UnityEngine {
	public struct Vector2 {
		public float x, y;

		public Vector2 (float x, float y) {
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero => new Vector3 (0, 0, 0);
		public static Vector3 forward => new Vector3 (0, 0, 1);
		public float sqrMagnitude => x * x + y * y + z * z;
		public float magnitude => MathF.Sqrt (sqrMagnitude);

		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator - (Vector3 a, Vector3 b) => new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator * (Vector3 a, float d) => new Vector3 (a.x * d, a.y * d, a.z * d);
		public static Vector3 operator * (float d, Vector3 a) => a * d;
		public static Vector3 operator / (Vector3 a, float d) => new Vector3 (a.x / d, a.y / d, a.z / d);

		public static Vector3 Lerp (Vector3 a, Vector3 b, float t) {
			return a + (b - a) * Mathf.Clamp01 (t);
		}

		public static Vector3 MoveTowards (Vector3 current, Vector3 target, float maxDistanceDelta) {
			Vector3 gap = target - current;
			float distance = gap.magnitude;
			return distance <= maxDistanceDelta || distance == 0 ? target : current + gap / distance * maxDistanceDelta;
		}

		/// <summary>
		/// Internal here, so scripts cannot call it, unlike Unity's public Vector3.Cross.
		/// </summary>
		internal static Vector3 Cross (Vector3 a, Vector3 b) {
			return new Vector3 (a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		}

		public override string ToString () {
			return string.Format (CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
		}
	}

	public struct Quaternion {
		public float x, y, z, w;

		public Quaternion (float x, float y, float z, float w) {
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity => new Quaternion (0, 0, 0, 1);

		public static Quaternion Euler (float x, float y, float z) {
			return Axis (0, 1, 0, y) * Axis (1, 0, 0, x) * Axis (0, 0, 1, z);
		}

		static Quaternion Axis (float ax, float ay, float az, float degrees) {
			float half = degrees * Mathf.Deg2Rad / 2, s = MathF.Sin (half);
			return new Quaternion (ax * s, ay * s, az * s, MathF.Cos (half));
		}

		/// <summary>
		/// Angles in 0..360, read from the rotation matrix of y * x * z.
		/// </summary>
		public Vector3 eulerAngles {
			// Read-only in this stub, whereas Unity's Quaternion.eulerAngles can also be set.
			get {
				float m12 = 2 * (y * z - w * x), m02 = 2 * (x * z + w * y), m22 = 1 - 2 * (x * x + y * y);
				float m10 = 2 * (x * y + w * z), m11 = 1 - 2 * (x * x + z * z);
				return new Vector3 (Wrap (MathF.Asin (Math.Clamp (-m12, -1, 1))), Wrap (MathF.Atan2 (m02, m22)), Wrap (MathF.Atan2 (m10, m11)));
			}
		}

		static float Wrap (float radians) {
			return (radians * Mathf.Rad2Deg + 360) % 360;
		}

		public static Quaternion Inverse (Quaternion q) {
			return new Quaternion (-q.x, -q.y, -q.z, q.w);
		}

		public static Quaternion LookRotation (Vector3 forward) {
			// A zero vector gives identity here without a message, whereas Unity also logs that
			// the viewing vector is zero.
			if (forward.sqrMagnitude == 0) {
				return identity;
			}
			return Euler (-MathF.Asin (forward.y / forward.magnitude) * Mathf.Rad2Deg, MathF.Atan2 (forward.x, forward.z) * Mathf.Rad2Deg, 0);
		}

		public static Quaternion Slerp (Quaternion a, Quaternion b, float t) {
			t = Mathf.Clamp01 (t);
			float dot = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;
			if (dot < 0) {
				dot = -dot;
				b = new Quaternion (-b.x, -b.y, -b.z, -b.w);
			}
			float wa = 1 - t, wb = t;
			if (dot < 0.9995f) {
				float angle = MathF.Acos (dot), s = MathF.Sin (angle);
				wa = MathF.Sin ((1 - t) * angle) / s;
				wb = MathF.Sin (t * angle) / s;
			}
			Quaternion q = new Quaternion (wa * a.x + wb * b.x, wa * a.y + wb * b.y, wa * a.z + wb * b.z, wa * a.w + wb * b.w);
			float n = MathF.Sqrt (q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
			return new Quaternion (q.x / n, q.y / n, q.z / n, q.w / n);
		}

		public static Quaternion operator * (Quaternion a, Quaternion b) => new Quaternion (
			a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
			a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
			a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

		public static Vector3 operator * (Quaternion q, Vector3 v) {
			Vector3 u = new Vector3 (q.x, q.y, q.z);
			Vector3 t = 2 * Vector3.Cross (u, v);
			return v + t * q.w + Vector3.Cross (u, t);
		}
	}

	public static class Mathf {
		public const float Infinity = float.PositiveInfinity;
		public const float Deg2Rad = MathF.PI / 180, Rad2Deg = 180 / MathF.PI;

		public static float Clamp01 (float t) {
			return Math.Clamp (t, 0, 1);
		}

		public static float Min (float a, float b) {
			return Math.Min (a, b);
		}

		public static float Lerp (float a, float b, float t) {
			return a + (b - a) * Clamp01 (t);
		}

		/// <summary>
		/// Lerps the short way round: from 350 to 10 passes through 0.
		/// </summary>
		public static float LerpAngle (float a, float b, float t) {
			float delta = ((b - a) % 360 + 360) % 360;
			return a + (delta > 180 ? delta - 360 : delta) * Clamp01 (t);
		}
	}

	public static class Random {
		static readonly System.Random generator = new System.Random ();

		public static int Range (int minInclusive, int maxExclusive) {
			return generator.Next (minInclusive, maxExclusive);
		}
	}
}
