// Stand-in for Unity's physics (PhysX), kept plain: colliders are axis-aligned boxes (their bounds), a Rigidbody moves by
// its velocity and forces each step and falls to the ground height; casts test the boxes; overlapping boxes raise the
// trigger and collision messages. Wheels on the ground pull their body by their torque, brake and steer it (plain: full
// side grip); joints and the navigation agent hold the state the game sets.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }
	public enum RigidbodyInterpolation { None, Interpolate, Extrapolate }

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
		public Vector3 GetPoint(float d) { return origin + direction * d; }
	}

	public struct Bounds
	{
		public Vector3 center, extents;
		public Bounds(Vector3 center, Vector3 size) { this.center = center; extents = size * 0.5f; }
		public Vector3 size { get { return extents * 2; } set { extents = value * 0.5f; } }
		public Vector3 min { get { return center - extents; } }
		public Vector3 max { get { return center + extents; } }
		public bool Intersects(Bounds o) { Vector3 a = min, b = max, c = o.min, d = o.max; return a.x <= d.x && b.x >= c.x && a.y <= d.y && b.y >= c.y && a.z <= d.z && b.z >= c.z; }
		public bool IntersectRay(Ray ray, out float distance)
		{
			// slab test; a ray starting inside hits at 0
			float near = 0, far = float.PositiveInfinity;
			distance = 0;
			for (int i = 0; i < 3; i++)
			{
				float o = ray.origin[i], d = ray.direction[i], lo = min[i], hi = max[i];
				if (Math.Abs(d) < 1e-8f)
				{
					if (o < lo || o > hi)
						return false;
					continue;
				}
				float t1 = (lo - o) / d, t2 = (hi - o) / d;
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
				if (near > far)
					return false;
			}
			distance = near;
			return true;
		}
	}

	public struct LayerMask
	{
		/// <summary>Host side: the layer names (Tags and Layers settings); fill the game's layers by index.</summary>
		public static readonly string[] layerNames = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "",
			"", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "" };
		public int value;
		public static implicit operator int(LayerMask m) { return m.value; }
		public static implicit operator LayerMask(int v) { return new LayerMask { value = v }; }
		public static int NameToLayer(string name) { return Array.IndexOf(layerNames, name); }
	}

	// properties, as in Unity: a hit that was never filled reads as empty rather than unassigned
	public struct RaycastHit
	{
		internal Vector3 p, n;
		internal float d;
		internal Collider c;
		public Vector3 point { get { return p; } set { p = value; } }
		public Vector3 normal { get { return n; } set { n = value; } }
		public float distance { get { return d; } set { d = value; } }
		public Collider collider { get { return c; } }
		public Transform transform { get { return collider != null ? collider.transform : null; } }
		public Rigidbody rigidbody { get { return collider != null ? collider.attachedRigidbody : null; } }
	}

	public struct ContactPoint
	{
		public Vector3 point, normal;
	}

	public class Collision
	{
		public Collider collider;
		public Vector3 relativeVelocity;
		public ContactPoint[] contacts;
		public GameObject gameObject { get { return collider.gameObject; } }
		public Transform transform { get { return collider.transform; } }
		public Rigidbody rigidbody { get { return collider.attachedRigidbody; } }
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		internal virtual Vector3 LocalCenter { get { return Vector3.zero; } }
		internal virtual Vector3 LocalSize { get { return Vector3.one; } }
		public Rigidbody attachedRigidbody { get { return gameObject.GetComponentInParent<Rigidbody>(); } }
		/// <summary>The world axis-aligned box around the collider's oriented box.</summary>
		public Bounds bounds
		{
			get
			{
				Transform t = transform;
				Vector3 e = Vector3.Scale(LocalSize, t.lossyScale) * 0.5f, ext = Vector3.zero;
				Quaternion r = t.rotation;
				Vector3[] axes = { r * Vector3.right, r * Vector3.up, r * Vector3.forward };
				for (int i = 0; i < 3; i++)
					ext += new Vector3(Math.Abs(axes[i].x), Math.Abs(axes[i].y), Math.Abs(axes[i].z)) * Math.Abs(e[i]);
				return new Bounds { center = t.TransformPoint(LocalCenter), extents = ext };
			}
		}
		public Vector3 ClosestPointOnBounds(Vector3 p) { Bounds b = bounds; return Vector3.Max(b.min, Vector3.Min(b.max, p)); }
	}

	public class BoxCollider : Collider
	{
		public Vector3 center = Vector3.zero, size = Vector3.one;
		internal override Vector3 LocalCenter { get { return center; } }
		internal override Vector3 LocalSize { get { return size; } }
	}
	public class SphereCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public float radius = 0.5f;
		internal override Vector3 LocalCenter { get { return center; } }
		internal override Vector3 LocalSize { get { return Vector3.one * radius * 2; } }
	}
	public class CapsuleCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public float radius = 0.5f, height = 2;
		public int direction = 1;
		internal override Vector3 LocalCenter { get { return center; } }
		internal override Vector3 LocalSize { get { Vector3 s = Vector3.one * radius * 2; s[direction] = Math.Max(height, radius * 2); return s; } }
	}
	public class MeshCollider : Collider { }

	public class Rigidbody : Component
	{
		public Vector3 velocity, angularVelocity, centerOfMass;
		public float mass = 1, drag, angularDrag = 0.05f;
		public bool useGravity = true, isKinematic, freezeRotation;
		public RigidbodyInterpolation interpolation;
		internal Vector3 force, torque, kick;
		internal bool rolling;
		internal Vector3 impact;	// the velocity the step moved by, before the ground stopped it: what a collision meets

		public Vector3 position { get { return transform.position; } set { transform.position = value; } }
		public Quaternion rotation { get { return transform.rotation; } set { transform.rotation = value; } }
		public void AddForce(Vector3 f) { AddForce(f, ForceMode.Force); }
		public void AddForce(float x, float y, float z) { AddForce(new Vector3(x, y, z), ForceMode.Force); }
		// forces act over the next step; impulses and velocity changes at once on it
		public void AddForce(Vector3 f, ForceMode mode)
		{
			if (mode == ForceMode.Force || mode == ForceMode.Acceleration)
				force += mode == ForceMode.Force ? f : f * mass;
			else
				kick += mode == ForceMode.Impulse ? f / Math.Max(mass, 1e-7f) : f;
		}
		public void AddForceAtPosition(Vector3 f, Vector3 at) { AddForceAtPosition(f, at, ForceMode.Force); }
		public void AddForceAtPosition(Vector3 f, Vector3 at, ForceMode mode)
		{
			AddForce(f, mode);
			torque += Vector3.Cross(at - transform.TransformPoint(centerOfMass), f);
		}
		public Vector3 GetPointVelocity(Vector3 p) { return velocity + Vector3.Cross(angularVelocity, p - transform.TransformPoint(centerOfMass)); }
		public void AddTorque(Vector3 t) { torque += t; }

		internal void Step(float dt)
		{
			Vector3 f = force, tq = torque, k = kick;
			force = torque = kick = Vector3.zero;
			impact = Vector3.zero;
			if (isKinematic)
				return;
			velocity += k + f / Math.Max(mass, 1e-7f) * dt;
			if (useGravity)
				velocity += Physics.gravity * dt;
			velocity *= 1 / (1 + drag * dt);
			position += velocity * dt;
			impact = velocity;
			if (!freezeRotation)
			{
				angularVelocity = (angularVelocity + tq / Math.Max(mass, 1e-7f) * dt) * (1 / (1 + angularDrag * dt));
				if (angularVelocity.sqrMagnitude > 1e-12f)
					rotation = Quaternion.AngleAxis(angularVelocity.magnitude * dt * Mathf.Rad2Deg, angularVelocity) * rotation;
			}
			// the ground: nothing falls below it
			List<Collider> own = gameObject.GetComponentsInChildren<Collider>().Where(c => c.enabled && !c.isTrigger && c.attachedRigidbody == this).ToList();
			float bottom = own.Count > 0 ? own.Min(c => c.bounds.min.y) : position.y;
			float ground = Physics.GroundAt(position);
			if (bottom < ground + 0.01f)
			{
				position += Vector3.up * Math.Max(ground - bottom, 0);
				if (velocity.y < 0)
					velocity.y = 0;
				if (rolling)
					return;
				// friction on the ground slows the sliding (a plain coefficient of 0.6)
				Vector3 slide = new Vector3(velocity.x, 0, velocity.z);
				float slowed = Math.Max(slide.magnitude - 0.6f * -Physics.gravity.y * dt, 0);
				slide = slide.normalized * slowed;
				velocity = new Vector3(slide.x, velocity.y, slide.z);
			}
		}
	}

	public static class Physics
	{
		public const int DefaultRaycastLayers = ~(1 << 2);
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
		/// <summary>Host side: the height of the ground where no Terrain is active.</summary>
		public static float groundHeight;
		static readonly HashSet<int> ignored = new HashSet<int>();
		static HashSet<KeyValuePair<Collider, Collider>> touching = new HashSet<KeyValuePair<Collider, Collider>>();

#pragma warning disable CA2255 // the engine stand-in hooks itself into the frame loop when it loads
		[System.Runtime.CompilerServices.ModuleInitializer]
		internal static void Hook() { Engine.physicsStep += Step; }

		internal static float GroundAt(Vector3 p)
		{
			Terrain t = Terrain.activeTerrain;
			return t != null ? t.SampleHeight(p) + t.transform.position.y : groundHeight;
		}

		public static void IgnoreLayerCollision(int a, int b) { IgnoreLayerCollision(a, b, true); }
		public static void IgnoreLayerCollision(int a, int b, bool ignore)
		{
			if (ignore) { ignored.Add(a * 32 + b); ignored.Add(b * 32 + a); }
			else { ignored.Remove(a * 32 + b); ignored.Remove(b * 32 + a); }
		}

		static List<Collider> Colliders(int mask)
		{
			return Engine.Find(typeof(Collider)).Cast<Collider>().Where(c => c.enabled && (mask & 1 << c.gameObject.layer) != 0).ToList();
		}

		internal static bool Test(Collider c, Bounds b, Ray ray, float maxDistance, out RaycastHit hit)
		{
			// as in Unity, a ray starting inside a collider does not see it
			hit = new RaycastHit();
			float d;
			Vector3 o = ray.origin - b.center;
			if (Math.Abs(o.x) < b.extents.x && Math.Abs(o.y) < b.extents.y && Math.Abs(o.z) < b.extents.z)
				return false;
			if (!b.IntersectRay(ray, out d) || d > maxDistance)
				return false;
			Vector3 p = ray.GetPoint(d), n = Vector3.zero;
			Vector3 rel = p - b.center;
			int axis = 0;
			float best = -1;
			for (int i = 0; i < 3; i++)
			{
				float k = b.extents[i] > 0 ? Math.Abs(rel[i]) / b.extents[i] : 1;
				if (k > best) { best = k; axis = i; }
			}
			n[axis] = rel[axis] >= 0 ? 1 : -1;
			hit = new RaycastHit { p = p, d = d, n = n, c = c };
			return true;
		}

		// a box of half size `grow` swept along the ray: each collider's box grows by it
		static bool Cast(Ray ray, Vector3 grow, float maxDistance, int mask, out RaycastHit hit)
		{
			hit = new RaycastHit();
			bool any = false;
			foreach (Collider c in Colliders(mask))
			{
				Bounds b = c.bounds;
				b.extents += grow;
				RaycastHit h;
				if (Test(c, b, ray, maxDistance, out h) && (!any || h.distance < hit.distance))
				{
					if (grow != Vector3.zero)
						h.point = c.ClosestPointOnBounds(h.point);
					hit = h;
					any = true;
				}
			}
			return any;
		}

		public static bool Raycast(Vector3 origin, Vector3 direction) { RaycastHit h; return Raycast(origin, direction, out h, Mathf.Infinity, DefaultRaycastLayers); }
		public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance) { RaycastHit h; return Raycast(origin, direction, out h, maxDistance, DefaultRaycastLayers); }
		public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance, int mask) { RaycastHit h; return Raycast(origin, direction, out h, maxDistance, mask); }
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit) { return Raycast(origin, direction, out hit, Mathf.Infinity, DefaultRaycastLayers); }
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance) { return Raycast(origin, direction, out hit, maxDistance, DefaultRaycastLayers); }
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance, int mask) { return Cast(new Ray(origin, direction), Vector3.zero, maxDistance, mask, out hit); }
		public static bool Raycast(Ray ray, out RaycastHit hit) { return Cast(ray, Vector3.zero, Mathf.Infinity, DefaultRaycastLayers, out hit); }
		public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance) { return Cast(ray, Vector3.zero, maxDistance, DefaultRaycastLayers, out hit); }
		public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance, int mask) { return Cast(ray, Vector3.zero, maxDistance, mask, out hit); }
		public static bool Linecast(Vector3 start, Vector3 end) { RaycastHit h; return Linecast(start, end, out h, DefaultRaycastLayers); }
		public static bool Linecast(Vector3 start, Vector3 end, int mask) { RaycastHit h; return Linecast(start, end, out h, mask); }
		public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hit) { return Linecast(start, end, out hit, DefaultRaycastLayers); }
		public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hit, int mask) { return Raycast(start, end - start, out hit, (end - start).magnitude, mask); }
		public static bool CapsuleCast(Vector3 p1, Vector3 p2, float radius, Vector3 direction, out RaycastHit hit, float maxDistance) { return CapsuleCast(p1, p2, radius, direction, out hit, maxDistance, DefaultRaycastLayers); }
		public static bool CapsuleCast(Vector3 p1, Vector3 p2, float radius, Vector3 direction, out RaycastHit hit, float maxDistance, int mask)
		{
			Bounds b = Capsule(p1, p2, radius);
			return Cast(new Ray(b.center, direction), b.extents, maxDistance, mask, out hit);
		}
		public static bool CheckCapsule(Vector3 p1, Vector3 p2, float radius) { return CheckCapsule(p1, p2, radius, DefaultRaycastLayers); }
		public static bool CheckCapsule(Vector3 p1, Vector3 p2, float radius, int mask)
		{
			Bounds b = Capsule(p1, p2, radius);
			return Colliders(mask).Any(c => c.bounds.Intersects(b));
		}
		static Bounds Capsule(Vector3 p1, Vector3 p2, float radius)
		{
			Vector3 a = Vector3.Min(p1, p2) - Vector3.one * radius, b = Vector3.Max(p1, p2) + Vector3.one * radius;
			return new Bounds { center = (a + b) * 0.5f, extents = (b - a) * 0.5f };
		}

		// ---- the step: bodies move, agents walk, then overlaps raise the trigger and collision messages
		internal static void Step()
		{
			float dt = Time.fixedDeltaTime * Time.timeScale;
			foreach (Rigidbody r in Engine.Find(typeof(Rigidbody)).Cast<Rigidbody>().ToList())
				if (!r.destroyed)
				{
					r.rolling = !r.isKinematic && WheelCollider.Drive(r, dt);
					r.Step(dt);
				}
			foreach (NavMeshAgent a in Engine.Find(typeof(NavMeshAgent)).Cast<NavMeshAgent>().ToList())
				if (a.enabled)
					a.Walk(Time.deltaTime);
			List<Collider> all = Engine.Find(typeof(Collider)).Cast<Collider>().Where(c => c.enabled && !(c is WheelCollider)).ToList();
			List<Bounds> boxes = all.Select(c => c.bounds).ToList();
			// sweep along x; a pair is kept in scene order so that it reads the same each step
			int[] order = Enumerable.Range(0, all.Count).OrderBy(i => boxes[i].min.x).ToArray();
			HashSet<KeyValuePair<Collider, Collider>> now = new HashSet<KeyValuePair<Collider, Collider>>();
			for (int x = 0; x < order.Length; x++)
				for (int y = x + 1; y < order.Length && boxes[order[y]].min.x <= boxes[order[x]].max.x; y++)
				{
					int i = Math.Min(order[x], order[y]), j = Math.Max(order[x], order[y]);
					Collider a = all[i], b = all[j];
					if (!boxes[i].Intersects(boxes[j]) || ignored.Contains(a.gameObject.layer * 32 + b.gameObject.layer))
						continue;
					Rigidbody ra = a.attachedRigidbody, rb = b.attachedRigidbody;
					if (a.gameObject == b.gameObject || ra != null && ra == rb)
						continue;
					// as in Unity: triggers need a body on one side; collisions a moving (non-kinematic) body
					if (ra == null && rb == null || !a.isTrigger && !b.isTrigger && (ra == null || ra.isKinematic) && (rb == null || rb.isKinematic))
						continue;
					now.Add(new KeyValuePair<Collider, Collider>(a, b));
				}
			foreach (KeyValuePair<Collider, Collider> p in now)
			{
				bool trigger = p.Key.isTrigger || p.Value.isTrigger, was = touching.Contains(p);
				if (trigger)
					Both(p, was ? "OnTriggerStay" : "OnTriggerEnter");
				else if (!was)
				{
					Rigidbody ra = p.Key.attachedRigidbody, rb = p.Value.attachedRigidbody;
					Vector3 rel = (ra != null ? ra.impact : Vector3.zero) - (rb != null ? rb.impact : Vector3.zero);
					Send(p.Key, p.Value, "OnCollisionEnter", -rel);
					Send(p.Value, p.Key, "OnCollisionEnter", rel);
				}
			}
			foreach (KeyValuePair<Collider, Collider> p in touching)
				if (!now.Contains(p) && (p.Key.isTrigger || p.Value.isTrigger))
					Both(p, "OnTriggerExit");
				else if (!now.Contains(p))
				{
					Send(p.Key, p.Value, "OnCollisionExit", Vector3.zero);
					Send(p.Value, p.Key, "OnCollisionExit", Vector3.zero);
				}
			touching = now;
		}

		static void Both(KeyValuePair<Collider, Collider> p, string message)
		{
			Trigger(p.Key, p.Value, message);
			Trigger(p.Value, p.Key, message);
		}

		// as in Unity: to the collider's object, and to its body's object when that is another (a trigger on a child of a vehicle)
		static void Trigger(Collider self, Collider other, string message)
		{
			Rigidbody body = self.attachedRigidbody;
			foreach (GameObject o in body != null && body.gameObject != self.gameObject ? new[] { self.gameObject, body.gameObject } : new[] { self.gameObject })
				if (!self.destroyed && !other.destroyed)
					o.SendMessage(message, other, SendMessageOptions.DontRequireReceiver);
		}

		static void Send(Collider self, Collider other, string message, Vector3 rel)
		{
			if (self.destroyed || other.destroyed)
				return;
			Bounds a = self.bounds, b = other.bounds;
			Vector3 point = (Vector3.Max(a.min, b.min) + Vector3.Min(a.max, b.max)) * 0.5f;
			ContactPoint cp = new ContactPoint { point = point, normal = (a.center - b.center).normalized };
			self.gameObject.SendMessage(message, new Collision { collider = other, relativeVelocity = rel, contacts = new[] { cp } }, SendMessageOptions.DontRequireReceiver);
		}
	}

	// ---- joints, wheels, navigation: state holders
	public class CharacterJoint : Component
	{
		public Rigidbody connectedBody;
		public Vector3 axis = Vector3.right, swingAxis = Vector3.up;
	}

	public struct WheelFrictionCurve { public float extremumSlip, extremumValue, asymptoteSlip, asymptoteValue, stiffness; }
	public struct JointSpring { public float spring, damper, targetPosition; }
	public struct WheelHit
	{
		public Vector3 point, normal;
		public float force, forwardSlip, sidewaysSlip;
	}
	public class WheelCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f, suspensionDistance = 0.3f, mass = 1, motorTorque, brakeTorque, steerAngle, rpm;
		public JointSpring suspensionSpring;
		public WheelFrictionCurve forwardFriction, sidewaysFriction;
		internal override Vector3 LocalCenter { get { return center; } }
		internal override Vector3 LocalSize { get { return Vector3.one * radius * 2; } }
		public void GetWorldPose(out Vector3 pos, out Quaternion quat)
		{
			WheelHit h;
			pos = transform.TransformPoint(center);
			if (GetGroundHit(out h))
				pos.y = Mathf.Max(h.point.y + radius, pos.y - suspensionDistance);
			quat = transform.rotation * Quaternion.Euler(0, steerAngle, 0);
		}
		public bool isGrounded { get { WheelHit h; return GetGroundHit(out h); } }
		float load, forwardSlip, sidewaysSlip;
		public bool GetGroundHit(out WheelHit hit)
		{
			Bounds b = bounds;
			float ground = Physics.GroundAt(b.center);
			hit = new WheelHit { point = new Vector3(b.center.x, ground, b.center.z), normal = Vector3.up, force = load, forwardSlip = forwardSlip, sidewaysSlip = sidewaysSlip };
			return enabled && b.min.y - suspensionDistance <= ground;
		}

		// the body's wheels on the ground: each pulls along its heading by motorTorque / radius (a pull off the middle turns
		// the body, as tracks do), brakes (and a little rolling drag) hold it back, steered wheels turn it about the other
		// axle; the ground keeps the body from sliding sideways; a pull, brake or turn past the load a wheel carries is slip
		internal static bool Drive(Rigidbody r, float dt)
		{
			Transform t = r.transform;
			List<WheelCollider> all = r.GetComponentsInChildren<WheelCollider>().Where(w => w.attachedRigidbody == r).ToList();
			List<WheelCollider> wheels = all.Where(w => w.isGrounded).ToList();
			Vector3 fwd = new Vector3(t.forward.x, 0, t.forward.z).normalized;
			float v = Vector3.Dot(r.velocity, fwd), m = Math.Max(r.mass, 1e-7f), g = -Physics.gravity.y;
			float pull = 0, brake = 0, twist = 0, turn = 0;
			int steered = 0;
			foreach (WheelCollider w in all)
				w.rpm = v / (2 * Mathf.PI * w.radius) * 60;
			foreach (WheelCollider w in wheels)
			{
				Vector3 at = t.InverseTransformPoint(w.transform.position) - r.centerOfMass;
				float f = w.motorTorque / w.radius;
				pull += f * Mathf.Cos(w.steerAngle * Mathf.Deg2Rad);
				brake += Math.Abs(w.brakeTorque) / w.radius;
				twist -= at.x * f;
				if (w.steerAngle != 0 && Math.Abs(at.z) > 0.01f)
				{
					turn += v * (float)Math.Tan(w.steerAngle * Mathf.Deg2Rad) / (2 * at.z);
					steered++;
				}
				w.load = m * g / wheels.Count;
				w.forwardSlip = (f - Math.Sign(v) * Math.Abs(w.brakeTorque) / w.radius) / w.load;
			}
			if (wheels.Count == 0)
				return false;
			turn = steered > 0 ? turn / steered : 0;
			foreach (WheelCollider w in wheels)
				w.sidewaysSlip = v * turn / g;
			v += pull / m * dt;
			float stop = (brake / m + 0.5f) * dt;
			v = Math.Abs(v) <= stop ? 0 : v - Math.Sign(v) * stop;
			r.velocity = fwd * v + Vector3.up * r.velocity.y;
			// steered wheels set the turn; a pull off the middle spins the body, the brakes stop the spin as they stop the run
			float spin = r.angularVelocity.y + twist / m * dt;
			spin = steered > 0 ? turn : Math.Abs(spin) <= stop ? 0 : spin - Math.Sign(spin) * stop;
			r.angularVelocity = new Vector3(r.angularVelocity.x, spin, r.angularVelocity.z);
			return true;
		}
	}

	public enum NavMeshPathStatus { PathComplete, PathPartial, PathInvalid }
	public class NavMeshPath
	{
		internal Vector3[] points = new Vector3[0];
		public NavMeshPathStatus status = NavMeshPathStatus.PathInvalid;
	}

	public class NavMeshAgent : Behaviour
	{
		Vector3 target;
		bool hasTarget;
		public float speed = 3.5f;
		public Vector3 velocity;
		public Vector3 destination { get { return hasTarget ? target : transform.position; } set { SetDestination(value); } }
		public bool SetDestination(Vector3 p) { target = p; hasTarget = true; return true; }
		// no navigation mesh: every place is reached in a straight line
		public bool CalculatePath(Vector3 p, NavMeshPath path)
		{
			path.points = new[] { transform.position, p };
			path.status = NavMeshPathStatus.PathComplete;
			return true;
		}

		// each frame: a straight walk over the ground toward the destination, facing it
		internal void Walk(float dt)
		{
			Vector3 to = target - transform.position;
			to.y = 0;
			velocity = Vector3.zero;
			if (!hasTarget || !isActiveAndEnabled || to.magnitude < 1e-3f || dt <= 0)
				return;
			Vector3 step = Vector3.MoveTowards(Vector3.zero, to, speed * dt);
			velocity = step / dt;
			Vector3 p = transform.position + step;
			p.y = Physics.GroundAt(p);
			transform.position = p;
			transform.rotation = Quaternion.LookRotation(to);
		}
	}
}
