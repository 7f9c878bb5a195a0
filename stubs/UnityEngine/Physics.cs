// Stand-in for UnityEngine (Unity 4): Physics raycasts against the scene's colliders, each a box at its
// object's world position and rotation sized by its lossy scale. A ray that starts inside a box doesn't hit it.
using System;

namespace UnityEngine
{
	public struct RaycastHit
	{
		public Vector3 point { get; internal set; }
		public Vector3 normal { get; internal set; }
		public float distance { get; internal set; }
		public Collider collider { get; internal set; }
		public Transform transform { get { return collider == null ? null : collider.transform; } }
	}

	public class Physics
	{
		// Every layer but Ignore Raycast (2).
		public const int DefaultRaycastLayers = -5;

		/// <summary>
		/// Does nothing in this stub, while Unity stops the two colliders from colliding with each
		/// other.
		/// </summary>
		public static void IgnoreCollision(Collider collider1, Collider collider2)
		{
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, float distance, int layerMask)
		{
			RaycastHit hit;
			return Raycast(origin, direction, out hit, distance, layerMask);
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance)
		{
			return Raycast(origin, direction, out hitInfo, distance, DefaultRaycastLayers);
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance, int layerMask)
		{
			hitInfo = new RaycastHit();
			Vector3 dir = direction.normalized;
			if (dir == Vector3.zero)
			{
				return false;
			}
			bool found = false;
			foreach (GameObject go in World.objects.ToArray())
			{
				if (go.destroyed || (layerMask & (1 << go.layer)) == 0)
				{
					continue;
				}
				foreach (Component c in go.components)
				{
					Collider box = c as Collider;
					float t;
					Vector3 normal;
					if (box != null && !box.destroyed && box.enabled && HitBox(box.transform, origin, dir, out t, out normal) && t <= distance)
					{
						distance = t;
						found = true;
						RaycastHit h = new RaycastHit();
						h.point = origin + dir * t;
						h.normal = normal;
						h.distance = t;
						h.collider = box;
						hitInfo = h;
					}
				}
			}
			return found;
		}

		// Slab test in the box's own frame, where it is the cube of side 1 around its centre.
		static bool HitBox(Transform box, Vector3 origin, Vector3 dir, out float t, out Vector3 normal)
		{
			t = 0f;
			normal = Vector3.zero;
			Vector3 size = box.lossyScale;
			float[] s = { Math.Abs(size.x), Math.Abs(size.y), Math.Abs(size.z) };
			if (s[0] == 0f || s[1] == 0f || s[2] == 0f)
			{
				return false;
			}
			Quaternion inv = Quaternion.Inverse(box.rotation);
			Vector3 lo = inv * (origin - box.position);
			Vector3 ld = inv * dir;
			float[] o = { lo.x / s[0], lo.y / s[1], lo.z / s[2] };
			float[] d = { ld.x / s[0], ld.y / s[1], ld.z / s[2] };
			if (Math.Abs(o[0]) <= 0.5f && Math.Abs(o[1]) <= 0.5f && Math.Abs(o[2]) <= 0.5f)
			{
				return false;
			}
			float enter = float.NegativeInfinity;
			float exit = float.PositiveInfinity;
			int axis = 0;
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(d[i]) < 1E-12f)
				{
					if (Math.Abs(o[i]) > 0.5f)
					{
						return false;
					}
					continue;
				}
				float t1 = (-0.5f - o[i]) / d[i];
				float t2 = (0.5f - o[i]) / d[i];
				if (t1 > t2)
				{
					float tmp = t1;
					t1 = t2;
					t2 = tmp;
				}
				if (t1 > enter)
				{
					enter = t1;
					axis = i;
				}
				exit = Math.Min(exit, t2);
			}
			if (enter > exit || enter < 0f)
			{
				return false;
			}
			t = enter;
			float sign = d[axis] > 0f ? -1f : 1f;
			Vector3 n = axis == 0 ? new Vector3(sign, 0f, 0f) : (axis == 1 ? new Vector3(0f, sign, 0f) : new Vector3(0f, 0f, sign));
			normal = box.rotation * n;
			return true;
		}
	}
}
