// Stand-in for the game engine (UnityEngine): vectors, rotations, rectangles, colours, Mathf and Random,
// with the engine's conventions (left-handed, y up, forward +z; Euler angles applied z, then x, then y).
using System;
using N = System.Numerics;

namespace UnityEngine {
	public struct Vector2 {
		public float x, y;

		public Vector2(float x, float y) {
			this.x = x;
			this.y = y;
		}
		public static float Distance(Vector2 a, Vector2 b) {
			return (float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y));
		}
		public void Normalize() {
			float m = Distance(this, new Vector2(0, 0));
			this = m > 1e-5f ? new Vector2(x / m, y / m) : new Vector2(0, 0);
		}
		public static Vector2 operator *(Vector2 v, float f) {
			return new Vector2(v.x * f, v.y * f);
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}
		internal Vector3(N.Vector3 v) : this(v.X, v.Y, v.Z) {
		}
		internal N.Vector3 Num {
			get { return new N.Vector3(x, y, z); }
		}
		public static float Distance(Vector3 a, Vector3 b) {
			return (a - b).Num.Length();
		}
		public static float Angle(Vector3 from, Vector3 to) {
			float d = from.Num.Length() * to.Num.Length();
			if (d < 1e-10f) {
				return 0;
			}
			return (float)(Math.Acos(Math.Clamp(N.Vector3.Dot(from.Num, to.Num) / d, -1, 1)) * 180 / Math.PI);
		}
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) {
			return new Vector3(N.Vector3.Lerp(a.Num, b.Num, Mathf.Clamp01(t)));
		}
		public static Vector3 operator +(Vector3 a, Vector3 b) {
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}
		public static Vector3 operator -(Vector3 a, Vector3 b) {
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}
		public static Vector3 operator *(Vector3 v, float f) {
			return new Vector3(v.x * f, v.y * f, v.z * f);
		}
		public static Vector3 operator *(float f, Vector3 v) {
			return v * f;
		}
	}

	public struct Quaternion {
		N.Quaternion q;

		Quaternion(N.Quaternion q) {
			this.q = N.Quaternion.Normalize(q);
		}
		public static Quaternion identity {
			get { return new Quaternion(N.Quaternion.Identity); }
		}
		public static Quaternion Euler(float x, float y, float z) {
			const float rad = (float)(Math.PI / 180);
			return new Quaternion(N.Quaternion.CreateFromYawPitchRoll(y * rad, x * rad, z * rad));
		}
		public Vector3 eulerAngles {
			get {
				Vector3 f = this * new Vector3(0, 0, 1);
				Vector3 u = this * new Vector3(0, 1, 0);
				Vector3 r = this * new Vector3(1, 0, 0);
				float x = (float)Math.Asin(Math.Clamp(-f.y, -1, 1));
				float y, z;
				if (Math.Abs(f.y) > 0.9999f) {
					y = (float)Math.Atan2(-r.z, r.x);
					z = 0;
				} else {
					y = (float)Math.Atan2(f.x, f.z);
					z = (float)Math.Atan2(r.y, u.y);
				}
				return new Vector3(Degrees(x), Degrees(y), Degrees(z));
			}
		}
		static float Degrees(float radians) {
			float d = (float)(radians * 180 / Math.PI) % 360;
			return d < 0 ? d + 360 : d;
		}
		public static Quaternion LookRotation(Vector3 forward) {
			float l = forward.Num.Length();
			if (l < 1e-6f) {
				return identity;
			}
			return Euler(Degrees((float)Math.Asin(Math.Clamp(-forward.y / l, -1, 1))), Degrees((float)Math.Atan2(forward.x, forward.z)), 0);
		}
		public static Quaternion Lerp(Quaternion a, Quaternion b, float t) {
			return new Quaternion(N.Quaternion.Lerp(a.q, b.q, Mathf.Clamp01(t)));
		}
		public static Quaternion Inverse(Quaternion r) {
			return new Quaternion(N.Quaternion.Inverse(r.q));
		}
		public static Quaternion operator *(Quaternion a, Quaternion b) {
			return new Quaternion(a.q * b.q);
		}
		public static Vector3 operator *(Quaternion r, Vector3 v) {
			return new Vector3(N.Vector3.Transform(v.Num, r.q));
		}
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
		public float xMin { get { return x; } }
		public float yMin { get { return y; } }
		public float xMax { get { return x + width; } }
		public float yMax { get { return y + height; } }
		public Vector2 center {
			get { return new Vector2(x + width / 2, y + height / 2); }
		}
		public bool Contains(Vector2 point) {
			return point.x >= xMin && point.x < xMax && point.y >= yMin && point.y < yMax;
		}
		public override string ToString() {
			return "(x:" + x + ", y:" + y + ", width:" + width + ", height:" + height + ")";
		}
	}

	public struct Color {
		public float r, g, b, a;

		public Color(float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public static class Mathf {
		public const float PI = (float)Math.PI;
		public const float Deg2Rad = PI / 180;

		public static float Abs(float f) { return Math.Abs(f); }
		public static float Sin(float f) { return (float)Math.Sin(f); }
		public static float Cos(float f) { return (float)Math.Cos(f); }
		public static float Min(float a, float b) { return Math.Min(a, b); }
		public static float Max(float a, float b) { return Math.Max(a, b); }
		public static float Clamp01(float f) { return Math.Clamp(f, 0, 1); }
		public static int RoundToInt(float f) { return (int)Math.Round(f, MidpointRounding.ToEven); }
	}

	public static class Random {
		/// <summary>
		/// Fixed seed, so every run draws the same numbers; Unity seeds its generator anew each
		/// run.
		/// </summary>
		internal static System.Random generator = new System.Random(1);

		public static float value {
			get { return (float)generator.NextDouble(); }
		}
		/// <summary>
		/// Never reaches max, since NextDouble stays below 1; Unity's float Range can return max.
		/// </summary>
		public static float Range(float min, float max) {
			return min + (max - min) * value;
		}
	}
}
