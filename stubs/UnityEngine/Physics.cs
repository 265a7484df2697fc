// Stand-in for the Unity engine (UnityEngine), not the engine itself: plain physics (Rigidbody, colliders, WheelCollider, triggers, Raycast).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	[Flags]
	public enum RigidbodyConstraints { None = 0, FreezePositionY = 4 }

	// Velocity is integrated into the position each fixed step; gravity is not applied.
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 angularVelocity;
		public float mass = 1f;
		public float drag;
		// A frozen position axis: the velocity along it is dropped each fixed step.
		public RigidbodyConstraints constraints;
		internal Vector3 force;

		public void AddForce(float x, float y, float z) { force += new Vector3(x, y, z); }
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;

		// The rigidbody on this object or the nearest ancestor.
		public Rigidbody attachedRigidbody
		{
			get
			{
				for (Transform t = transform; (object)t != null; t = t.parentValue)
				{
					Rigidbody rb = t.gameObject.GetComponent<Rigidbody>();
					if (rb != null) return rb;
				}
				return null;
			}
		}

		// World box; rotation is ignored.
		public virtual Bounds bounds
		{
			get { return new Bounds(transform.position, Vector3.Abs(transform.lossyScale)); }
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public Vector3 size = Vector3.one;

		public override Bounds bounds
		{
			get
			{
				Vector3 scale = transform.lossyScale;
				return new Bounds(transform.position + Vector3.Scale(center, scale), Vector3.Scale(size, Vector3.Abs(scale)));
			}
		}
	}

	// Pushes its rigidbody forward (motorTorque) each fixed step; it takes no part in triggers or ray
	// casts.
	public class WheelCollider : Collider
	{
		public float motorTorque;
		public float radius = 0.5f;
	}

	public struct RaycastHit
	{
		public Collider collider { get; internal set; }
		public Transform transform { get { return (object)collider == null ? null : collider.transform; } }
	}

	public static class Physics
	{
		// Layers are not modelled.
		public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore) { }

		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit();
			bool found = false;
			float best = float.PositiveInfinity;
			foreach (Collider c in LiveColliders())
			{
				float t;
				if (!RayBox(ray, c.bounds, out t) || t > best) continue;
				best = t;
				found = true;
				hitInfo = new RaycastHit { collider = c };
			}
			return found;
		}

		// Slab test; a ray starting inside the box does not hit it (as in Unity).
		static bool RayBox(Ray ray, Bounds b, out float tHit)
		{
			double tmin = double.NegativeInfinity, tmax = double.PositiveInfinity;
			Vector3 o = ray.origin, d = ray.direction, lo = b.min, hi = b.max;
			tHit = 0f;
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(d[i]) < 1e-9)
				{
					if (o[i] < lo[i] || o[i] > hi[i]) return false;
					continue;
				}
				double t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
				if (t1 > t2) { double s = t1; t1 = t2; t2 = s; }
				tmin = Math.Max(tmin, t1);
				tmax = Math.Min(tmax, t2);
				if (tmin > tmax) return false;
			}
			if (tmin < 0) return false;
			tHit = (float)tmin;
			return true;
		}

		// Enabled box-like colliders on active objects (wheel colliders excluded).
		internal static List<Collider> LiveColliders()
		{
			List<Collider> list = new List<Collider>();
			foreach (GameObject go in Engine.Objects)
			{
				if (!go.activeInHierarchy) continue;
				foreach (Component comp in go.components)
				{
					Collider c = comp as Collider;
					if (c != null && c.enabled && !(c is WheelCollider)) list.Add(c);
				}
			}
			return list;
		}

		static readonly HashSet<long> touching = new HashSet<long>();

		// One fixed step: wheel torque, integration, trigger enter.
		internal static void Step(float dt)
		{
			List<Rigidbody> bodies = new List<Rigidbody>();
			List<WheelCollider> wheels = new List<WheelCollider>();
			foreach (GameObject go in Engine.Objects)
			{
				if (!go.activeInHierarchy) continue;
				foreach (Component comp in go.components)
				{
					if (comp is Rigidbody) bodies.Add((Rigidbody)comp);
					else if (comp is WheelCollider && ((WheelCollider)comp).enabled) wheels.Add((WheelCollider)comp);
				}
			}

			foreach (WheelCollider w in wheels)
			{
				Rigidbody rb = w.attachedRigidbody;
				if (rb == null) continue;
				float m = rb.mass <= 0f ? 1f : rb.mass, r = w.radius <= 0f ? 0.5f : w.radius;
				rb.velocity += rb.transform.forward * (w.motorTorque / (r * m) * dt);
			}

			List<Collider> colliders = LiveColliders();
			foreach (Rigidbody rb in bodies)
			{
				float m = rb.mass <= 0f ? 1f : rb.mass;
				rb.velocity += rb.force / m * dt;
				rb.force = Vector3.zero;
				if (rb.drag > 0f) rb.velocity *= Math.Max(0f, 1f - rb.drag * dt);
				Vector3 v = rb.velocity;
				if ((rb.constraints & RigidbodyConstraints.FreezePositionY) != 0) v.y = 0f;
				rb.velocity = v;
				rb.transform.position += v * dt;
			}

			// Trigger enter: a trigger newly overlapping another collider, one of them moved by a rigidbody.
			HashSet<long> now = new HashSet<long>();
			List<KeyValuePair<Collider, Collider>> entered = new List<KeyValuePair<Collider, Collider>>();
			for (int i = 0; i < colliders.Count; i++)
			{
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider a = colliders[i], b = colliders[j];
					if (!a.isTrigger && !b.isTrigger) continue;
					Rigidbody ra = a.attachedRigidbody, rb = b.attachedRigidbody;
					if ((object)ra == null && (object)rb == null) continue;
					if ((object)ra == (object)rb) continue;
					if (!a.bounds.Intersects(b.bounds)) continue;
					int ia = a.GetInstanceID(), ib = b.GetInstanceID();
					long key = ia < ib ? ((long)ia << 32) | (uint)ib : ((long)ib << 32) | (uint)ia;
					now.Add(key);
					if (!touching.Contains(key)) entered.Add(new KeyValuePair<Collider, Collider>(a, b));
				}
			}
			touching.Clear();
			touching.UnionWith(now);
			foreach (KeyValuePair<Collider, Collider> p in entered)
			{
				Engine.SendCallback(p.Key.gameObject, "OnTriggerEnter", p.Value);
				Engine.SendCallback(p.Value.gameObject, "OnTriggerEnter", p.Key);
			}
		}
	}
}
