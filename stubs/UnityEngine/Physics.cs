// Engine stand-in (physics), plainly: colliders are boxes turned with their objects (a TerrainCollider
// is its terrain's flat ground), raycasts hit them, rigidbodies move by their velocity with gravity
// and stop on the ground, and overlapping colliders (by their axis-aligned bounds) send
// OnTriggerEnter/Stay/Exit when one of them is a trigger.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum CollisionFlags { None = 0, Below = 4 }

	public struct RaycastHit
	{
		public Vector3 point;
		public Vector3 normal;
		public float distance;
		public Collider collider;
		public Transform transform { get { return collider != null ? collider.transform : null; } }
		public Rigidbody rigidbody { get { return collider != null ? collider.attachedRigidbody : null; } }
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		public Rigidbody attachedRigidbody
		{
			get { for (Transform t = transform; t != null; t = t.parent) { Rigidbody r = t.GetComponent<Rigidbody>(); if (r != null) return r; } return null; }
		}
		/// <summary>Local box of the collider: centre and size before the transform's scale.</summary>
		internal virtual Bounds LocalBox { get { return new Bounds(Vector3.zero, Vector3.one); } }
		/// <summary>The box in its own frame: its centre in the world and its scaled size, turned by Drehung about the centre.</summary>
		internal virtual Bounds Kiste
		{
			get
			{
				Bounds l = LocalBox;
				Vector3 s = transform.lossyScale;
				return new Bounds(transform.TransformPoint(l.center), new Vector3(l.size.x * Math.Abs(s.x), l.size.y * Math.Abs(s.y), l.size.z * Math.Abs(s.z)));
			}
		}
		internal virtual Quaternion Drehung { get { return transform.rotation; } }
		/// <summary>The axis-aligned box around the turned box.</summary>
		public virtual Bounds bounds
		{
			get
			{
				Bounds k = Kiste;
				Vector3 e = k.extents;
				Quaternion q = Drehung;
				Vector3 ax = q * new Vector3(e.x, 0, 0), ay = q * new Vector3(0, e.y, 0), az = q * new Vector3(0, 0, e.z);
				Vector3 w = new Vector3(Math.Abs(ax.x) + Math.Abs(ay.x) + Math.Abs(az.x), Math.Abs(ax.y) + Math.Abs(ay.y) + Math.Abs(az.y), Math.Abs(ax.z) + Math.Abs(ay.z) + Math.Abs(az.z));
				return new Bounds(k.center, w * 2f);
			}
		}
		/// <summary>The ray against the box, both turned back by Drehung: the box in its own frame.</summary>
		public bool Raycast(Ray ray, out RaycastHit hit, float maxDistance)
		{
			hit = new RaycastHit();
			Quaternion q = Drehung, zurueck = Quaternion.Inverse(q);
			Bounds k = Kiste, b = new Bounds(zurueck * k.center, k.size);
			Vector3 start = zurueck * ray.origin, richtung = zurueck * ray.direction;
			Vector3 min = b.min, max = b.max;
			float t0 = 0f, t1 = maxDistance;
			int axis = -1; float sign = 0;
			for (int i = 0; i < 3; i++)
			{
				float o = start[i], d = richtung[i];
				if (Math.Abs(d) < 1e-8f) { if (o < min[i] || o > max[i]) return false; continue; }
				float a = (min[i] - o) / d, c = (max[i] - o) / d;
				float near = Math.Min(a, c), far = Math.Max(a, c);
				if (near > t0) { t0 = near; axis = i; sign = -Math.Sign(d); }
				t1 = Math.Min(t1, far);
				if (t0 > t1) return false;
			}
			// A ray that starts inside the box keeps t0 at zero and axis at -1, so it hits at
			// distance 0 with the reversed direction as its normal; Unity's raycasts do not detect
			// a collider when the ray starts inside it.
			hit.distance = t0; hit.point = ray.GetPoint(t0); hit.collider = this;
			Vector3 n = Vector3.zero; if (axis >= 0) n[axis] = sign; else n = -richtung;
			hit.normal = q * n;
			return true;
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
		internal override Bounds LocalBox { get { return new Bounds(center, size); } }
	}

	/// <summary>Its terrain's flat ground: the terrain's area at the object's height, one metre thick below.</summary>
	public class TerrainCollider : Collider
	{
		public TerrainData terrainData;
		internal override Bounds Kiste
		{
			get
			{
				TerrainData d = terrainData ?? GetComponent<Terrain>()?.terrainData ?? new TerrainData();
				Vector3 p = transform.position;
				return new Bounds(p + new Vector3(d.size.x / 2f, -0.5f, d.size.z / 2f), new Vector3(d.size.x, 1f, d.size.z));
			}
		}
		internal override Quaternion Drehung { get { return Quaternion.identity; } }
	}

	public struct WheelHit
	{
		public Collider collider;
		public Vector3 point;
	}

	public class WheelCollider : Collider
	{
		public float radius = 0.3f;
		public float suspensionDistance = 0.1f;
		/// <summary>True when ground lies within the wheel's radius and suspension below it.</summary>
		public bool GetGroundHit(out WheelHit hit)
		{
			hit = new WheelHit();
			if (Physics.Raycast(transform.position, Vector3.down, out RaycastHit r, radius + suspensionDistance + 0.05f, -1, this))
			{
				hit.collider = r.collider; hit.point = r.point;
				return true;
			}
			return false;
		}
		public bool isGrounded { get { return GetGroundHit(out WheelHit h); } }
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 angularVelocity;
		public float mass = 1f;
		public float drag;
		public float angularDrag = 0.05f;
		public bool useGravity = true;
		public bool isKinematic;
		public bool freezeRotation;
		public Vector3 position { get { return transform.position; } set { transform.position = value; } }
		public Quaternion rotation { get { return transform.rotation; } set { transform.rotation = value; } }
	}

	public class ControllerColliderHit
	{
		public Collider collider;
		public CharacterController controller;
		public Vector3 point;
		public Vector3 moveDirection;
		public GameObject gameObject { get { return collider.gameObject; } }
		public Transform transform { get { return collider.transform; } }
		public Rigidbody rigidbody { get { return collider.attachedRigidbody; } }
	}

	/// <summary>Moves its object and stands it on whatever ground lies below; touching colliders get OnControllerColliderHit.</summary>
	public class CharacterController : Collider
	{
		public float height = 2f, radius = 0.5f, stepOffset = 0.3f;
		public Vector3 center;
		public bool isGrounded { get; private set; }
		public Vector3 velocity { get; private set; }
		internal override Bounds LocalBox { get { return new Bounds(center, new Vector3(radius * 2f, height, radius * 2f)); } }

		public CollisionFlags Move(Vector3 motion)
		{
			Vector3 before = transform.position;
			float foot = height / 2f - center.y;
			Vector3 p = before + motion;
			CollisionFlags flags = CollisionFlags.None;
			isGrounded = false;
			Vector3 from = new Vector3(p.x, Math.Max(p.y, before.y) + stepOffset + height, p.z);
			// Only the ground below is tested: walls and ceilings neither stop the motion nor
			// produce side or above flags or OnControllerColliderHit here, as Unity's controller
			// would.
			if (Physics.Raycast(from, Vector3.down, out RaycastHit hit, from.y - (p.y - foot) + 0.01f, -1, this))
			{
				p.y = hit.point.y + foot;
				isGrounded = true;
				flags |= CollisionFlags.Below;
				foreach (MonoBehaviour mb in GetComponents<MonoBehaviour>())
					EngineLoop.Call(mb, "OnControllerColliderHit", new object[] { new ControllerColliderHit { collider = hit.collider, controller = this, point = hit.point, moveDirection = motion.normalized } });
			}
			transform.position = p;
			velocity = Time.deltaTime > 0 ? (p - before) / Time.deltaTime : Vector3.zero;
			return flags;
		}
	}

	public static class Physics
	{
		public static Vector3 gravity { get; set; } = new Vector3(0, -9.81f, 0);
		static readonly HashSet<(Collider, Collider)> s_Touching = new HashSet<(Collider, Collider)>();

		static List<Collider> All()
		{
			List<Collider> l = new List<Collider>();
			foreach (GameObject go in EngineLoop.Alive())
				if (go.activeInHierarchy)
					foreach (Component c in go.m_Components) if (c is Collider col && col.enabled && !c.m_Destroyed) l.Add(col);
			return l;
		}

		public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance) { return Raycast(ray.origin, ray.direction, out hit, maxDistance, -1, null); }
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance, int layerMask) { return Raycast(origin, direction, out hit, maxDistance, layerMask, null); }

		/// <summary>Every non-trigger collider on the ray, in no particular order.</summary>
		public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float maxDistance)
		{
			List<RaycastHit> hits = new List<RaycastHit>();
			Ray ray = new Ray(origin, direction);
			foreach (Collider c in All())
				if (!c.isTrigger && c.Raycast(ray, out RaycastHit h, maxDistance)) hits.Add(h);
			return hits.ToArray();
		}

		/// <summary>The nearest non-trigger collider on the ray, skipping those of the excluded collider's object.</summary>
		internal static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance, int layerMask, Collider exclude)
		{
			hit = new RaycastHit();
			bool found = false;
			Ray ray = new Ray(origin, direction);
			foreach (Collider c in All())
			{
				// Triggers are always skipped in this stub, while Unity's raycasts hit trigger
				// colliders by default.
				if (c.isTrigger || (layerMask & (1 << c.gameObject.layer)) == 0) continue;
				if (exclude != null && c.transform.root == (object)exclude.transform.root) continue;
				if (c.Raycast(ray, out RaycastHit h, maxDistance) && (!found || h.distance < hit.distance)) { hit = h; found = true; }
			}
			return found;
		}

		internal static void Step(float dt)
		{
			foreach (GameObject go in EngineLoop.Alive())
			{
				Rigidbody rb = go.GetComponent<Rigidbody>();
				if (rb == null || rb.isKinematic || !go.activeInHierarchy) continue;
				if (rb.useGravity) rb.velocity += gravity * dt;
				if (rb.drag > 0) rb.velocity *= Math.Max(0f, 1f - rb.drag * dt);
				Vector3 from = go.transform.position, to = from + rb.velocity * dt;
				Collider own = go.GetComponentInChildren<Collider>();
				float lowest = own != null ? from.y - own.bounds.min.y : 0f;
				if (rb.velocity.y < 0 && Raycast(new Vector3(to.x, from.y, to.z), Vector3.down, out RaycastHit hit, lowest + (from.y - to.y) + 0.01f, -1, own ?? rb.GetComponent<Collider>()))
				{
					to.y = hit.point.y + lowest;
					rb.velocity = new Vector3(rb.velocity.x, 0f, rb.velocity.z);
				}
				go.transform.position = to;
				if (!rb.freezeRotation && rb.angularVelocity.sqrMagnitude > 0)
				{
					go.transform.rotation = Quaternion.AngleAxis(rb.angularVelocity.magnitude * dt * Mathf.Rad2Deg, rb.angularVelocity) * go.transform.rotation;
					rb.angularVelocity *= Math.Max(0f, 1f - rb.angularDrag * dt);
				}
			}
			Triggers();
		}

		static void Triggers()
		{
			List<Collider> all = All();
			int n = all.Count;
			Rigidbody[] rb = new Rigidbody[n];
			bool[] moves = new bool[n];
			Bounds[] box = new Bounds[n];
			for (int i = 0; i < n; i++)
			{
				rb[i] = all[i].attachedRigidbody;
				moves[i] = rb[i] != null || all[i] is CharacterController;
				box[i] = all[i].bounds;
			}
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < n; i++)
				for (int j = i + 1; j < n; j++)
				{
					Collider a = all[i], b = all[j];
					// Overlapping solid colliders are neither pushed apart nor sent
					// OnCollisionEnter, Stay or Exit in this stub; trigger messages are the only
					// contact messages it sends.
					if (!(a.isTrigger || b.isTrigger) || !(moves[i] || moves[j])) continue;
					if (rb[i] != null && rb[i] == rb[j]) continue;
					if (box[i].Intersects(box[j])) now.Add((a, b));
				}
			foreach (var p in now) Send(p, s_Touching.Contains(p) ? "OnTriggerStay" : "OnTriggerEnter");
			foreach (var p in new List<(Collider, Collider)>(s_Touching))
				if (!now.Contains(p)) Send(p, "OnTriggerExit");
			s_Touching.Clear();
			foreach (var p in now) s_Touching.Add(p);
		}

		static void Send((Collider, Collider) p, string message)
		{
			Deliver(p.Item1, p.Item2, message);
			Deliver(p.Item2, p.Item1, message);
		}

		static void Deliver(Collider to, Collider other, string message)
		{
			if (Object.IsNull(to) || Object.IsNull(other)) return;
			HashSet<GameObject> targets = new HashSet<GameObject> { to.gameObject };
			Rigidbody rb = to.attachedRigidbody;
			if (rb != null) targets.Add(rb.gameObject);
			// Disabled behaviours, and those not yet started, receive nothing here, whereas Unity
			// also sends trigger messages to disabled MonoBehaviours.
			foreach (GameObject go in targets)
				foreach (MonoBehaviour mb in go.GetComponents<MonoBehaviour>())
					if (mb.enabled && mb.m_Started) EngineLoop.Call(mb, message, new object[] { other });
		}
	}

	public class TerrainData : Object
	{
		public Vector3 size = new Vector3(1000f, 600f, 1000f);
	}

	public class Terrain : Behaviour
	{
		public TerrainData terrainData = new TerrainData();
		public float heightmapPixelError = 5f, basemapDistance = 1000f, detailObjectDistance = 80f, detailObjectDensity = 1f;
		public float treeDistance = 2000f, treeBillboardDistance = 50f, treeCrossFadeLength = 5f;
		public int treeMaximumFullLODCount = 50, heightmapMaximumLOD;
		public bool castShadows;
	}
}
