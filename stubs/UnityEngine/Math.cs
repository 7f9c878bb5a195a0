// Stand-in for UnityEngine (Unity 4): the value types (vectors, quaternions, colours, matrices, rects)
// and Mathf and Random, behaving as Unity's do for what the game's scripts call.
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}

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

		public static Vector3 zero { get { return new Vector3(0f, 0f, 0f); } }
		public static Vector3 one { get { return new Vector3(1f, 1f, 1f); } }
		public static Vector3 forward { get { return new Vector3(0f, 0f, 1f); } }
		public static Vector3 up { get { return new Vector3(0f, 1f, 0f); } }
		public static Vector3 right { get { return new Vector3(1f, 0f, 0f); } }

		public float sqrMagnitude { get { return x * x + y * y + z * z; } }
		public float magnitude { get { return (float)Math.Sqrt(sqrMagnitude); } }

		public Vector3 normalized
		{
			get
			{
				float m = magnitude;
				return m > 1E-05f ? this / m : zero;
			}
		}

		public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }
		public static float Dot(Vector3 a, Vector3 b) { return a.x * b.x + a.y * b.y + a.z * b.z; }
		public static Vector3 Cross(Vector3 a, Vector3 b) { return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x); }
		public static Vector3 Scale(Vector3 a, Vector3 b) { return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z); }

		public static Vector3 Lerp(Vector3 from, Vector3 to, float t)
		{
			t = Mathf.Clamp01(t);
			return from + (to - from) * t;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator *(float d, Vector3 a) { return a * d; }
		public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }
		// As Unity: equal when closer than 1e-5.
		public static bool operator ==(Vector3 lhs, Vector3 rhs) { return (lhs - rhs).sqrMagnitude < 9.99999944E-11f; }
		public static bool operator !=(Vector3 lhs, Vector3 rhs) { return !(lhs == rhs); }

		public override bool Equals(object other) { return other is Vector3 && this == (Vector3)other; }
		public override int GetHashCode() { return x.GetHashCode() ^ (y.GetHashCode() << 2) ^ (z.GetHashCode() >> 2); }

		public override string ToString()
		{
			return "(" + x.ToString("F1") + ", " + y.ToString("F1") + ", " + z.ToString("F1") + ")";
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

		public static Quaternion identity { get { return new Quaternion(0f, 0f, 0f, 1f); } }

		static Quaternion Axis(float deg, float ax, float ay, float az)
		{
			double h = deg * Math.PI / 360.0;
			float s = (float)Math.Sin(h);
			return new Quaternion(ax * s, ay * s, az * s, (float)Math.Cos(h));
		}

		// Unity's order: Z first, then X, then Y.
		public static Quaternion Euler(float x, float y, float z)
		{
			return Axis(y, 0f, 1f, 0f) * Axis(x, 1f, 0f, 0f) * Axis(z, 0f, 0f, 1f);
		}

		public static Quaternion Euler(Vector3 e) { return Euler(e.x, e.y, e.z); }

		public static Quaternion Inverse(Quaternion q) { return new Quaternion(-q.x, -q.y, -q.z, q.w); }

		public Vector3 eulerAngles
		{
			get
			{
				Vector3 r = this * Vector3.right;
				Vector3 u = this * Vector3.up;
				Vector3 f = this * Vector3.forward;
				float sx = Mathf.Clamp(-f.y, -1f, 1f);
				double ex = Math.Asin(sx);
				double ey;
				double ez;
				if (Math.Abs(sx) < 0.99999f)
				{
					ey = Math.Atan2(f.x, f.z);
					ez = Math.Atan2(r.y, u.y);
				}
				else
				{
					ey = Math.Atan2(-r.z, r.x);
					ez = 0.0;
				}
				return new Vector3(Wrap(ex), Wrap(ey), Wrap(ez));
			}
		}

		static float Wrap(double rad)
		{
			float d = (float)(rad * 180.0 / Math.PI);
			d %= 360f;
			if (d < 0f)
			{
				d += 360f;
			}
			return d >= 360f ? 0f : d;
		}

		public static Quaternion LookRotation(Vector3 forward)
		{
			return LookRotation(forward, Vector3.up);
		}

		public static Quaternion LookRotation(Vector3 forward, Vector3 upwards)
		{
			Vector3 f = forward.normalized;
			if (f == Vector3.zero)
			{
				return identity;
			}
			Vector3 r = Vector3.Cross(upwards, f);
			if (r.sqrMagnitude < 1E-10f)
			{
				r = Vector3.Cross(Math.Abs(f.x) < 0.9f ? Vector3.right : Vector3.forward, f);
			}
			r = r.normalized;
			Vector3 u = Vector3.Cross(f, r);
			return FromBasis(r, u, f);
		}

		static Quaternion FromBasis(Vector3 r, Vector3 u, Vector3 f)
		{
			float trace = r.x + u.y + f.z;
			Quaternion q;
			if (trace > 0f)
			{
				float s = (float)Math.Sqrt(trace + 1f) * 2f;
				q = new Quaternion((u.z - f.y) / s, (f.x - r.z) / s, (r.y - u.x) / s, 0.25f * s);
			}
			else if (r.x > u.y && r.x > f.z)
			{
				float s = (float)Math.Sqrt(1f + r.x - u.y - f.z) * 2f;
				q = new Quaternion(0.25f * s, (u.x + r.y) / s, (f.x + r.z) / s, (u.z - f.y) / s);
			}
			else if (u.y > f.z)
			{
				float s = (float)Math.Sqrt(1f + u.y - r.x - f.z) * 2f;
				q = new Quaternion((u.x + r.y) / s, 0.25f * s, (f.y + u.z) / s, (f.x - r.z) / s);
			}
			else
			{
				float s = (float)Math.Sqrt(1f + f.z - r.x - u.y) * 2f;
				q = new Quaternion((f.x + r.z) / s, (f.y + u.z) / s, 0.25f * s, (r.y - u.x) / s);
			}
			return q;
		}

		public static Quaternion operator *(Quaternion a, Quaternion b)
		{
			return new Quaternion(
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
				a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			Vector3 u = new Vector3(q.x, q.y, q.z);
			Vector3 t = Vector3.Cross(u, v) * 2f;
			return v + t * q.w + Vector3.Cross(u, t);
		}
	}

	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public Color(float r, float g, float b) : this(r, g, b, 1f)
		{
		}

		public static Color white { get { return new Color(1f, 1f, 1f, 1f); } }

		public static Color operator +(Color a, Color b) { return new Color(a.r + b.r, a.g + b.g, a.b + b.b, a.a + b.a); }
		public static Color operator -(Color a, Color b) { return new Color(a.r - b.r, a.g - b.g, a.b - b.b, a.a - b.a); }
		public static Color operator *(Color a, float d) { return new Color(a.r * d, a.g * d, a.b * d, a.a * d); }
		public static Color operator /(Color a, float d) { return new Color(a.r / d, a.g / d, a.b / d, a.a / d); }
	}

	public struct Rect
	{
		public float x;
		public float y;
		public float width;
		public float height;

		public Rect(float left, float top, float width, float height)
		{
			x = left;
			y = top;
			this.width = width;
			this.height = height;
		}

		public bool Contains(Vector2 point)
		{
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}
	}

	// Column-major 4x4 matrix as Unity's: m<row><column>.
	public struct Matrix4x4
	{
		public float m00, m10, m20, m30, m01, m11, m21, m31, m02, m12, m22, m32, m03, m13, m23, m33;

		public static Matrix4x4 identity
		{
			get
			{
				Matrix4x4 m = new Matrix4x4();
				m.m00 = m.m11 = m.m22 = m.m33 = 1f;
				return m;
			}
		}

		float[] ToArray()
		{
			return new float[] { m00, m10, m20, m30, m01, m11, m21, m31, m02, m12, m22, m32, m03, m13, m23, m33 };
		}

		static Matrix4x4 FromArray(float[] a)
		{
			Matrix4x4 m;
			m.m00 = a[0]; m.m10 = a[1]; m.m20 = a[2]; m.m30 = a[3];
			m.m01 = a[4]; m.m11 = a[5]; m.m21 = a[6]; m.m31 = a[7];
			m.m02 = a[8]; m.m12 = a[9]; m.m22 = a[10]; m.m32 = a[11];
			m.m03 = a[12]; m.m13 = a[13]; m.m23 = a[14]; m.m33 = a[15];
			return m;
		}

		public static Matrix4x4 TRS(Vector3 pos, Quaternion q, Vector3 s)
		{
			Vector3 r = q * Vector3.right * s.x;
			Vector3 u = q * Vector3.up * s.y;
			Vector3 f = q * Vector3.forward * s.z;
			return FromArray(new float[] { r.x, r.y, r.z, 0f, u.x, u.y, u.z, 0f, f.x, f.y, f.z, 0f, pos.x, pos.y, pos.z, 1f });
		}

		public static Matrix4x4 operator *(Matrix4x4 lhs, Matrix4x4 rhs)
		{
			float[] a = lhs.ToArray();
			float[] b = rhs.ToArray();
			float[] c = new float[16];
			for (int row = 0; row < 4; row++)
			{
				for (int col = 0; col < 4; col++)
				{
					float sum = 0f;
					for (int k = 0; k < 4; k++)
					{
						sum += a[row + k * 4] * b[k + col * 4];
					}
					c[row + col * 4] = sum;
				}
			}
			return FromArray(c);
		}

		public Vector3 MultiplyPoint(Vector3 p)
		{
			return new Vector3(m00 * p.x + m01 * p.y + m02 * p.z + m03, m10 * p.x + m11 * p.y + m12 * p.z + m13, m20 * p.x + m21 * p.y + m22 * p.z + m23);
		}

		// Gauss-Jordan inverse.
		public Matrix4x4 inverse
		{
			get
			{
				float[] a = ToArray();
				float[] inv = identity.ToArray();
				for (int col = 0; col < 4; col++)
				{
					int pivot = col;
					for (int row = col + 1; row < 4; row++)
					{
						if (Math.Abs(a[row + col * 4]) > Math.Abs(a[pivot + col * 4]))
						{
							pivot = row;
						}
					}
					float p = a[pivot + col * 4];
					if (Math.Abs(p) < 1E-12f)
					{
						return new Matrix4x4();
					}
					for (int k = 0; k < 4; k++)
					{
						float t = a[col + k * 4]; a[col + k * 4] = a[pivot + k * 4]; a[pivot + k * 4] = t;
						t = inv[col + k * 4]; inv[col + k * 4] = inv[pivot + k * 4]; inv[pivot + k * 4] = t;
					}
					for (int k = 0; k < 4; k++)
					{
						a[col + k * 4] /= p;
						inv[col + k * 4] /= p;
					}
					for (int row = 0; row < 4; row++)
					{
						float f = a[row + col * 4];
						if (row == col || f == 0f)
						{
							continue;
						}
						for (int k = 0; k < 4; k++)
						{
							a[row + k * 4] -= f * a[col + k * 4];
							inv[row + k * 4] -= f * inv[col + k * 4];
						}
					}
				}
				return FromArray(inv);
			}
		}
	}

	public struct Mathf
	{
		public static float Clamp(float value, float min, float max) { return value < min ? min : (value > max ? max : value); }
		public static float Clamp01(float value) { return Clamp(value, 0f, 1f); }
		public static float Lerp(float from, float to, float t) { return from + (to - from) * Clamp01(t); }
		public static float Round(float f) { return (float)Math.Round(f); }

		public static float LerpAngle(float a, float b, float t)
		{
			// % keeps the sign of b - a, so when b - a is -180, -540 and so on, delta stays -180
			// and the angle turns the negative way. Unity wraps the difference into 0 to 360 first
			// and so gives +180 there. For example, a = 180, b = 0 goes toward 180 - 180t here,
			// but toward 180 + 180t in Unity.
			float delta = (b - a) % 360f;
			if (delta > 180f)
			{
				delta -= 360f;
			}
			if (delta < -180f)
			{
				delta += 360f;
			}
			return a + delta * Clamp01(t);
		}
	}

	public sealed class Random
	{
		static System.Random rng = new System.Random();

		/// <summary>
		/// Write-only here, while Unity's Random.seed can also be read.
		/// </summary>
		public static int seed { set { rng = new System.Random(value); } }

		/// <summary>
		/// Draws from [0, 1), so 1 never comes out, while Unity's Random.value can return both 0
		/// and 1.
		/// </summary>
		public static float value { get { return (float)rng.NextDouble(); } }

		/// <summary>
		/// The max is excluded here because NextDouble stays below 1, while Unity's float Range
		/// includes max.
		/// </summary>
		public static float Range(float min, float max) { return min + (float)rng.NextDouble() * (max - min); }

		// As Unity: the maximum is excluded (unless min == max).
		public static int Range(int min, int max) { return max <= min ? min : rng.Next(min, max); }
	}
}
