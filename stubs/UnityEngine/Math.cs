// A plain stand-in for the Unity engine's math types (not the engine itself): only what src/ calls.
// Rotations follow the engine's convention: Euler angles in degrees, applied z, then x, then y.
using System;

namespace UnityEngine
{
	/// <summary>
	/// Unity's Vector3 defines == and != with a small tolerance. This stub defines neither, so
	/// values compare only through the struct's default Equals, which is exact.
	/// </summary>
	public struct Vector3
	{
		public float x, y, z;
		public Vector3 (float x, float y, float z){ this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator + (Vector3 a, Vector3 b){ return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b){ return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float d){ return new Vector3 (a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator * (float d, Vector3 a){ return a * d; }
		public static Vector3 Lerp (Vector3 a, Vector3 b, float t){
			t = Math.Clamp (t, 0f, 1f);
			return a + (b - a) * t;
		}
		public static float Distance (Vector3 a, Vector3 b){
			Vector3 d = a - b;
			return MathF.Sqrt (d.x * d.x + d.y * d.y + d.z * d.z);
		}
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2 (float x, float y){ this.x = x; this.y = y; }
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion (float x, float y, float z, float w){ this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Quaternion identity { get { return new Quaternion (0, 0, 0, 1); } }

		public static Quaternion operator * (Quaternion a, Quaternion b){
			return new Quaternion (
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}
		public static Vector3 operator * (Quaternion q, Vector3 v){
			Quaternion r = q * new Quaternion (v.x, v.y, v.z, 0) * Inverse (q);
			return new Vector3 (r.x, r.y, r.z);
		}
		/// <summary>
		/// Unity's Quaternion.Inverse is public; here it is internal, so src/ cannot call it.
		/// </summary>
		internal static Quaternion Inverse (Quaternion q){ return new Quaternion (-q.x, -q.y, -q.z, q.w); }

		static Quaternion Axis (float deg, float ax, float ay, float az){
			float h = deg * MathF.PI / 360f;
			return new Quaternion (ax * MathF.Sin (h), ay * MathF.Sin (h), az * MathF.Sin (h), MathF.Cos (h));
		}
		public static Quaternion Euler (float x, float y, float z){
			return Axis (y, 0, 1, 0) * Axis (x, 1, 0, 0) * Axis (z, 0, 0, 1);
		}
		public Vector3 eulerAngles {
			get {
				float sx = Math.Clamp (-2 * (y * z - w * x), -1f, 1f);
				float ex = MathF.Asin (sx);
				float ey = MathF.Atan2 (2 * (x * z + w * y), 1 - 2 * (x * x + y * y));
				float ez = MathF.Atan2 (2 * (x * y + w * z), 1 - 2 * (x * x + z * z));
				return new Vector3 (Degrees (ex), Degrees (ey), Degrees (ez));
			}
		}
		static float Degrees (float rad){
			float d = rad * 180f / MathF.PI;
			return d < 0 ? d + 360f : d;
		}

		/// Faces forward with the world's up kept up: a turn about y, then a tilt about x.
		public static Quaternion LookRotation (Vector3 forward){
			float len = MathF.Sqrt (forward.x * forward.x + forward.y * forward.y + forward.z * forward.z);
			if (len == 0) return identity;
			float pitch = MathF.Asin (-forward.y / len) * 180f / MathF.PI;
			float yaw = MathF.Atan2 (forward.x, forward.z) * 180f / MathF.PI;
			return Euler (pitch, yaw, 0);
		}
		public static Quaternion Slerp (Quaternion a, Quaternion b, float t){
			t = Math.Clamp (t, 0f, 1f);
			float dot = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;
			if (dot < 0) { dot = -dot; b = new Quaternion (-b.x, -b.y, -b.z, -b.w); }
			float wa = 1 - t, wb = t;
			if (dot < 0.9995f) {
				float angle = MathF.Acos (dot), sin = MathF.Sin (angle);
				wa = MathF.Sin ((1 - t) * angle) / sin;
				wb = MathF.Sin (t * angle) / sin;
			}
			Quaternion q = new Quaternion (wa * a.x + wb * b.x, wa * a.y + wb * b.y, wa * a.z + wb * b.z, wa * a.w + wb * b.w);
			float n = MathF.Sqrt (q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
			return new Quaternion (q.x / n, q.y / n, q.z / n, q.w / n);
		}
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect (float x, float y, float width, float height){ this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color (float r, float g, float b, float a){ this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color green { get { return new Color (0, 1, 0, 1); } }
	}
}
