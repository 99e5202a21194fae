// Stand-in for Unity's physics and navigation: colliders as world-space boxes, raycasts against them
// nearest first, rigidbodies moved by forces, drag and gravity down to the ground plane y = 0, joints
// (a CharacterJoint holds its body to the connected one, a FixedJoint pulls its connected body to the
// joint), and nav agents that walk straight to their destination over the ground plane.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum ForceMode { Force, Impulse }
	public enum CollisionDetectionMode { Discrete, Continuous, ContinuousDynamic }
	public enum RigidbodyInterpolation { None, Interpolate, Extrapolate }
	public enum RigidbodyConstraints { None = 0 }

	public class PhysicMaterial : Object { }

	public class Collider : Component
	{
		bool enabledFlag = true;
		public bool enabled { get { return enabledFlag; } set { enabledFlag = value; } }
		public bool isTrigger;
		public PhysicMaterial material;
		protected virtual Bounds Local { get { return new Bounds(Vector3.zero, Vector3.zero); } }
		public Bounds bounds
		{
			get
			{
				Bounds l = Local;
				Vector3 min = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue), max = -min;
				for (int i = 0; i < 8; i++)
				{
					Vector3 c = l.center + new Vector3((i & 1) == 0 ? -l.extents.x : l.extents.x, (i & 2) == 0 ? -l.extents.y : l.extents.y, (i & 4) == 0 ? -l.extents.z : l.extents.z);
					Vector3 w = transform.TransformPoint(c);
					min = Vector3.Min(min, w); max = Vector3.Max(max, w);
				}
				return new Bounds((min + max) / 2, max - min);
			}
		}
		public Rigidbody attachedRigidbody
		{
			get { for (Transform t = transform; t != null; t = t.parent) if (t.rigidbody) return t.rigidbody; return null; }
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center, size = Vector3.one;
		protected override Bounds Local { get { return new Bounds(center, size); } }
	}

	public class SphereCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f;
		/// <summary>
		/// The sphere is a cube of side twice the radius, so rays that pass near its corners still
		/// hit it, unlike a Unity sphere collider.
		/// </summary>
		protected override Bounds Local { get { return new Bounds(center, Vector3.one * radius * 2); } }
	}

	public class CapsuleCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f, height = 2f;
		public int direction = 1;
		/// <summary>
		/// The capsule is a box, with height along the chosen axis and the diameter along the other
		/// two, where Unity rounds the ends.
		/// </summary>
		protected override Bounds Local
		{
			get
			{
				Vector3 s = Vector3.one * radius * 2;
				if (direction == 0) s.x = height; else if (direction == 1) s.y = height; else s.z = height;
				return new Bounds(center, s);
			}
		}
	}

	public class Rigidbody : Component
	{
		public float mass = 1f, drag, angularDrag = 0.05f;
		public bool useGravity = true, isKinematic;
		public RigidbodyInterpolation interpolation;
		public CollisionDetectionMode collisionDetectionMode;
		public RigidbodyConstraints constraints;
		Vector3 ownVelocity;
		bool sleeping;

		// a body held by a CharacterJoint moves with the body it is connected to
		internal Rigidbody Body
		{
			get
			{
				CharacterJoint j = GetComponent<CharacterJoint>();
				return j != null && j.connectedBody != null && j.connectedBody != this ? j.connectedBody.Body : this;
			}
		}
		public Vector3 velocity
		{
			get { Rigidbody b = Body; return b == this ? ownVelocity : b.velocity; }
			set { Rigidbody b = Body; if (b == this) { ownVelocity = value; sleeping = false; } else b.velocity = value; }
		}
		public Vector3 position { get { return transform.position; } set { transform.position = value; } }
		public void AddForce(float x, float y, float z) { AddForce(new Vector3(x, y, z), ForceMode.Force); }
		public void AddForce(Vector3 force, ForceMode mode)
		{
			Rigidbody b = Body;
			if (b.isKinematic) return;
			b.velocity = b.velocity + force / b.mass * (mode == ForceMode.Force ? Engine.FrameTime : 1f);
		}
		/// <summary>
		/// The position is ignored, so no spin results, and AddTorque below does nothing, where
		/// Unity adds torque for both.
		/// </summary>
		public void AddForceAtPosition(Vector3 force, Vector3 position) { AddForce(force, ForceMode.Force); }
		public void AddTorque(float x, float y, float z) { }
		public void Sleep() { Rigidbody b = Body; b.sleeping = true; b.ownVelocity = Vector3.zero; }
		public bool IsSleeping() { return Body.sleeping; }

		internal void Integrate(float dt)
		{
			if (isKinematic || sleeping || Body != this) return;
			Vector3 v = ownVelocity;
			// Gravity is fixed at 9.81 downward and the ground is the plane y = 0, while Unity
			// uses Physics.gravity and has no ground of its own.
			if (useGravity) v.y -= 9.81f * dt;
			v *= Math.Max(0f, 1f - drag * dt);
			Vector3 p = transform.position + v * dt;
			if (useGravity && p.y <= 0)
			{	// the ground: it stops the fall and its friction slows the slide
				p.y = 0;
				if (v.y < 0) v.y = 0;
				float keep = Math.Max(0f, 1f - 8f * dt);
				v.x *= keep; v.z *= keep;
			}
			ownVelocity = v;
			transform.position = p;
		}
	}

	public class Joint : Component
	{
		public Rigidbody connectedBody;
		public Vector3 anchor, axis = Vector3.right;
		public float breakForce = float.PositiveInfinity, breakTorque = float.PositiveInfinity;
	}

	public struct SoftJointLimit { }

	public class CharacterJoint : Joint
	{
		public Vector3 swingAxis = Vector3.up;
		public SoftJointLimit lowTwistLimit, highTwistLimit, swing1Limit, swing2Limit;
	}

	public class FixedJoint : Joint
	{
		Rigidbody held;
		Vector3 offset;
		internal void Pull(float dt)
		{
			if (connectedBody == null || dt <= 0) { held = null; return; }
			if (held != connectedBody) { held = connectedBody; offset = connectedBody.position - transform.position; }
			Rigidbody body = connectedBody.Body;
			body.velocity = (transform.position + offset - connectedBody.position) / dt;
		}
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public float distance;
		public Collider collider;
		public Transform transform { get { return collider == null ? null : collider.transform; } }
		public Rigidbody rigidbody { get { return collider == null ? null : collider.attachedRigidbody; } }
	}

	public static class Physics
	{
		// bodies do not collide with each other here, so there is nothing to ignore
		public static void IgnoreLayerCollision(int a, int b, bool ignore) { }

		internal static void Step(float dt)
		{
			if (dt <= 0) return;
			foreach (FixedJoint j in Engine.Active<FixedJoint>().ToList()) j.Pull(dt);
			foreach (Rigidbody r in Engine.Active<Rigidbody>().ToList()) r.Integrate(dt);
		}

		public static RaycastHit[] RaycastAll(Ray ray, float distance, int layerMask)
		{
			List<RaycastHit> hits = new List<RaycastHit>();
			foreach (Collider c in Engine.Active<Collider>())
			{
				if (!c.enabled || (layerMask & (1 << c.gameObject.layer)) == 0) continue;
				float d = c.bounds.IntersectRay(ray);
				if (d >= 0 && d <= distance) hits.Add(new RaycastHit { point = ray.GetPoint(d), distance = d, collider = c });
			}
			return hits.OrderBy(h => h.distance).ToArray();
		}
		public static bool Raycast(Ray ray, out RaycastHit hit, float distance, int layerMask)
		{
			RaycastHit[] hits = RaycastAll(ray, distance, layerMask);
			hit = hits.Length > 0 ? hits[0] : new RaycastHit();
			return hits.Length > 0;
		}
		public static bool Raycast(Ray ray, out RaycastHit hit) { return Raycast(ray, out hit, Mathf.Infinity, ~(1 << 2)); }
	}

	public static class LayerMask
	{
		static readonly string[] names = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "",
			"Zombies", "Zombies_Dead", "Items", "Zombie_Projectile", "Shadow", "High_Quality", "Mid_Quality" };
		public static int NameToLayer(string name) { return Array.IndexOf(names, name); }
	}

	public struct NavMeshHit { public Vector3 position; }

	public static class NavMesh
	{
		public static bool SamplePosition(Vector3 source, out NavMeshHit hit, float maxDistance, int areaMask)
		{
			hit = new NavMeshHit { position = new Vector3(source.x, 0, source.z) };
			// Drops the point straight onto y = 0 and succeeds when that drop is within
			// maxDistance, so y = 3 with maxDistance 2 fails. Unity instead looks for the nearest
			// baked navmesh point.
			return Math.Abs(source.y) <= maxDistance;
		}
	}

	public class NavMeshAgent : Behaviour
	{
		public float speed = 1f;
		public bool hasPath;
		public Vector3 destination;
		public Vector3 velocity;
		bool stopped;

		public float remainingDistance { get { return hasPath ? Vector3.Distance(Flat(transform.position), Flat(destination)) : 0; } }
		public Vector3 steeringTarget { get { return destination; } }
		static Vector3 Flat(Vector3 v) { return new Vector3(v.x, 0, v.z); }
		/// <summary>
		/// Always accepts the target and returns true, even far from any walkable area, where Unity
		/// can return false.
		/// </summary>
		public bool SetDestination(Vector3 target)
		{
			NavMeshHit h;
			NavMesh.SamplePosition(target, out h, float.PositiveInfinity, -1);
			destination = h.position;
			hasPath = true;
			return true;
		}
		/// <summary>
		/// The stopUpdates argument is ignored.
		/// </summary>
		public void Stop(bool stopUpdates) { stopped = true; velocity = Vector3.zero; }
		public void Resume() { stopped = false; }

		internal void Tick(float dt)
		{
			velocity = Vector3.zero;
			if (!enabled || stopped || !hasPath || dt <= 0) return;
			Vector3 to = Flat(destination) - Flat(transform.position);
			float step = speed * dt;
			if (to.magnitude <= step) { transform.position = new Vector3(destination.x, transform.position.y, destination.z); return; }
			velocity = to.normalized * speed;
			transform.position += velocity * dt;
			transform.rotation = Quaternion.LookRotation(to);
		}
	}
}
