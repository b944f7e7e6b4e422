// Stand-in of Unity's engine: box colliders, raycasts, triggers, CharacterController and Rigidbody.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// An axis-aligned box around its transform.
	/// </summary>
	public class Collider : Component
	{
		public Vector3 center;
		public Vector3 size = new Vector3(1, 1, 1);
		public bool isTrigger;

		/// <summary>
		/// The box stays axis-aligned and ignores rotation and localScale, unlike a Unity
		/// BoxCollider, which turns and scales with its transform.
		/// </summary>
		internal Vector3 Min { get { return transform.position + center - size / 2; } }
		internal Vector3 Max { get { return transform.position + center + size / 2; } }
	}

	public class CharacterController : Collider
	{
		public bool isGrounded { get; private set; }

		public CharacterController()
		{
			center = new Vector3(0, 1, 0);
			size = new Vector3(1, 2, 1);
		}

		/// <summary>
		/// The ground is the plane y = 0.
		/// </summary>
		public void Move(Vector3 motion)
		{
			// The move passes through every collider and only the plane y = 0 stops it, unlike
			// Unity, where colliders block the controller.
			var p = transform.position + motion;
			isGrounded = p.y <= 0;
			if (isGrounded)
			{
				p.y = 0;
			}
			transform.position = p;
		}
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
	}

	public struct RaycastHit
	{
		public Collider collider { get; internal set; }
		public Vector3 point { get; internal set; }
		public float distance { get; internal set; }
		public Transform transform { get { return collider.transform; } }
	}

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			return Raycast(ray.origin, ray.direction, out hitInfo, float.PositiveInfinity);
		}

		/// <summary>
		/// The nearest active non-trigger collider that the ray enters; one it starts inside is not hit.
		/// </summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = default(RaycastHit);
			var d = direction.normalized;
			var best = maxDistance;
			foreach (var c in Colliders())
			{
				if (c.isTrigger)
				{
					continue;
				}
				float near = float.NegativeInfinity, far = float.PositiveInfinity;
				Vector3 min = c.Min, max = c.Max;
				if (Slab(origin.x, d.x, min.x, max.x, ref near, ref far) && Slab(origin.y, d.y, min.y, max.y, ref near, ref far)
					&& Slab(origin.z, d.z, min.z, max.z, ref near, ref far) && near >= 0 && near <= far && near <= best)
				{
					best = near;
					hitInfo = new RaycastHit { collider = c, distance = near, point = origin + d * near };
				}
			}
			return hitInfo.collider != null;
		}

		static bool Slab(float o, float d, float min, float max, ref float near, ref float far)
		{
			if (Math.Abs(d) < 1e-9f)
			{
				return o >= min && o <= max;
			}
			float t1 = (min - o) / d, t2 = (max - o) / d;
			near = Math.Max(near, Math.Min(t1, t2));
			far = Math.Min(far, Math.Max(t1, t2));
			return true;
		}

		internal static List<Collider> Colliders()
		{
			var list = new List<Collider>();
			foreach (var o in Engine.Objects)
			{
				if (o.activeInHierarchy)
				{
					list.AddRange(o.GetComponents<Collider>());
				}
			}
			return list;
		}

		static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		static bool Moves(Collider c)
		{
			return c is CharacterController || c.GetComponent<Rigidbody>() != null;
		}

		/// <summary>
		/// Sends OnTriggerEnter / OnTriggerExit to the scripts of both objects when a trigger and
		/// another collider start or stop overlapping, one of them having a Rigidbody or a
		/// CharacterController.
		/// </summary>
		internal static void TriggerStep()
		{
			var all = Colliders();
			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < all.Count; i++)
			{
				for (int j = i + 1; j < all.Count; j++)
				{
					Collider a = all[i], b = all[j];
					if ((a.isTrigger || b.isTrigger) && (Moves(a) || Moves(b)) && a.gameObject != b.gameObject)
					{
						Vector3 amin = a.Min, amax = a.Max, bmin = b.Min, bmax = b.Max;
						if (amin.x <= bmax.x && bmin.x <= amax.x && amin.y <= bmax.y && bmin.y <= amax.y && amin.z <= bmax.z && bmin.z <= amax.z)
						{
							now.Add((a, b));
						}
					}
				}
			}
			foreach (var pair in now)
			{
				if (!touching.Contains(pair))
				{
					Engine.SendAll(pair.Item1.gameObject, "OnTriggerEnter", pair.Item2);
					Engine.SendAll(pair.Item2.gameObject, "OnTriggerEnter", pair.Item1);
				}
			}
			foreach (var pair in touching)
			{
				if (!now.Contains(pair) && pair.Item1.gameObject.activeInHierarchy && pair.Item2.gameObject.activeInHierarchy)
				{
					Engine.SendAll(pair.Item1.gameObject, "OnTriggerExit", pair.Item2);
					Engine.SendAll(pair.Item2.gameObject, "OnTriggerExit", pair.Item1);
				}
			}
			touching.Clear();
			touching.UnionWith(now);
		}

		internal static void Reset()
		{
			touching.Clear();
		}
	}
}
