// Stand-in for the Unity engine: rigid bodies, box colliders and the physics step. Bodies fall and
// move with their velocity; overlaps send enter/exit messages; there is no bounce response.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Each fixed step moves every non-kinematic body under its force, gravity and drag. It then
	/// tests each pair of enabled box colliders for overlap and sends an enter or exit message once
	/// per change. The pairs that touch are kept between steps.
	/// </summary>
	public enum ForceMode
	{
		Force,
		Impulse
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool useGravity = true;
		bool kinematic;
		public float drag;
		public float mass = 1f;
		internal Vector3 force;
		internal Vector3 angularVelocity;

		/// <summary>A body made kinematic is moved only by its transform and loses its velocity.</summary>
		public bool isKinematic
		{
			get { return kinematic; }
			set { kinematic = value; if (value) velocity = angularVelocity = Vector3.zero; }
		}

		public Vector3 position { get { return transform.position; } set { transform.position = value; } }

		public void AddForce(Vector3 force) { AddForce(force, ForceMode.Force); }

		/// <summary>A force acts over the next physics step; an impulse changes the velocity at once.</summary>
		public void AddForce(Vector3 force, ForceMode mode)
		{
			if (mode == ForceMode.Impulse) velocity = velocity + force / mass;
			else this.force = this.force + force;
		}

		/// <summary>The force is given in the body's own axes.</summary>
		public void AddRelativeForce(Vector3 force) { AddForce(transform.rotation * force); }

		/// <summary>
		/// Torque is divided by mass in this stub, while Unity scales it by the body's inertia
		/// tensor.
		/// </summary>
		public void AddTorque(float x, float y, float z, ForceMode mode)
		{
			Vector3 t = new Vector3(x, y, z);
			angularVelocity = angularVelocity + (mode == ForceMode.Impulse ? t / mass : t / mass * Time.fixedDeltaTime);
		}

		/// <summary>
		/// Bodies never sleep in this stub, so this does nothing; Unity wakes a sleeping body.
		/// </summary>
		public void WakeUp() { }
	}

	/// <summary>A box collider: the object's position plus or minus half its scale.</summary>
	public class Collider : Component
	{
		public bool isTrigger;
		public bool enabled = true;

		public Bounds bounds
		{
			get
			{
				Vector3 s = transform.lossyScale;
				return new Bounds(transform.position, new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)));
			}
		}

		public Rigidbody attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent)
				{
					Rigidbody r = t.rigidbody;
					if (r) return r;
				}
				return null;
			}
		}
	}

	public class Collision
	{
		public Collider collider;

		public GameObject gameObject { get { return collider.gameObject; } }
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0f, -9.81f, 0f);
		static readonly Dictionary<(Collider, Collider), bool> contacts = new Dictionary<(Collider, Collider), bool>();

		internal static void Reset()
		{
			gravity = new Vector3(0f, -9.81f, 0f);
			contacts.Clear();
		}

		static List<Collider> Colliders()
		{
			List<Collider> all = new List<Collider>();
			foreach (Object o in Engine.FindObjects(typeof(Collider), false))
			{
				Collider c = (Collider)o;
				if (c.enabled) all.Add(c);
			}
			return all;
		}

		/// <summary>One fixed step: moves the bodies, then sends the enter and exit messages of the
		/// overlaps that began or ended.</summary>
		internal static void Step(float dt)
		{
			foreach (Object o in Engine.FindObjects(typeof(Rigidbody), false))
			{
				Rigidbody r = (Rigidbody)o;
				if (!r.isKinematic)
				{
					Vector3 a = r.force / r.mass;
					if (r.useGravity) a = a + gravity;
					r.velocity = r.velocity + a * dt;
					if (r.drag > 0f) r.velocity = r.velocity * Math.Max(0f, 1f - r.drag * dt);
					r.transform.position = r.transform.position + r.velocity * dt;
					r.transform.Rotate(r.angularVelocity * (dt * Mathf.Rad2Deg));
				}
				r.force = Vector3.zero;
			}
			List<Collider> all = Colliders();
			List<(Collider, Collider)> ended = new List<(Collider, Collider)>();
			foreach (KeyValuePair<(Collider, Collider), bool> pair in contacts)
			{
				(Collider a, Collider b) = pair.Key;
				if (!a || !b || !a.enabled || !b.enabled) ended.Add(pair.Key);
			}
			foreach ((Collider, Collider) key in ended) contacts.Remove(key);
			List<(Collider, Collider, bool, bool)> events = new List<(Collider, Collider, bool, bool)>();
			for (int i = 0; i < all.Count; i++)
			{
				for (int j = i + 1; j < all.Count; j++)
				{
					Collider a = all[i], b = all[j];
					Rigidbody ra = a.attachedRigidbody, rb = b.attachedRigidbody;
					// A pair counts when either collider has a body, even a kinematic one; Unity
					// sends no collision messages unless a non-kinematic body is involved.
					if ((!ra && !rb) || (ra && ra == rb)) continue;
					bool touching = a.bounds.Intersects(b.bounds);
					bool wasTouching = contacts.TryGetValue((a, b), out bool trigger);
					if (touching && !wasTouching)
					{
						trigger = a.isTrigger || b.isTrigger;
						contacts[(a, b)] = trigger;
						events.Add((a, b, trigger, true));
					}
					else if (!touching && wasTouching)
					{
						contacts.Remove((a, b));
						events.Add((a, b, trigger, false));
					}
				}
			}
			// Only enter and exit are sent here; Unity also sends Stay messages while a pair keeps
			// touching.
			foreach ((Collider a, Collider b, bool trigger, bool enter) in events)
			{
				Send(a, b, trigger, enter);
				Send(b, a, trigger, enter);
			}
		}

		static void Send(Collider to, Collider other, bool trigger, bool enter)
		{
			if (!to || !other) return;
			string message = (trigger ? "OnTrigger" : "OnCollision") + (enter ? "Enter" : "Exit");
			object argument = trigger ? (object)other : new Collision { collider = other };
			Engine.SendMessage(to.gameObject, message, argument);
		}

		public static Collider[] OverlapSphere(Vector3 position, float radius)
		{
			List<Collider> found = new List<Collider>();
			foreach (Collider c in Colliders())
			{
				Vector3 lo = c.bounds.min, hi = c.bounds.max;
				Vector3 closest = new Vector3(Math.Clamp(position.x, lo.x, hi.x), Math.Clamp(position.y, lo.y, hi.y), Math.Clamp(position.z, lo.z, hi.z));
				if ((closest - position).sqrMagnitude <= radius * radius) found.Add(c);
			}
			return found.ToArray();
		}

		/// <summary>Nearest collider on the ray within distance whose layer is in layerMask; a collider
		/// that holds the ray's origin is not hit.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance, int layerMask)
		{
			hitInfo = new RaycastHit();
			float best = float.MaxValue;
			foreach (Collider c in Colliders())
			{
				if ((1 << c.gameObject.layer & layerMask) == 0 || c.bounds.Contains(ray.origin)) continue;
				float t;
				if (Hit(ray, c.bounds, out t) && t <= distance && t < best)
				{
					best = t;
					hitInfo.collider = c;
					hitInfo.distance = t;
					hitInfo.point = ray.origin + ray.direction * t;
				}
			}
			return hitInfo.collider != null;
		}

		static bool Hit(Ray ray, Bounds b, out float t)
		{
			float near = 0f, far = float.MaxValue;
			float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
			float[] lo = { b.min.x, b.min.y, b.min.z }, hi = { b.max.x, b.max.y, b.max.z };
			t = 0f;
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(d[i]) < 1E-06f)
				{
					if (o[i] < lo[i] || o[i] > hi[i]) return false;
					continue;
				}
				float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
				if (near > far) return false;
			}
			t = near;
			return true;
		}
	}
}
