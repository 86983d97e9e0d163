// A stand-in for the Unity engine: box physics without forces. Colliders are axis-aligned boxes;
// bodies hold their values and move only when the start moves them.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public class Collider : Component {
		public Vector3 center;
		public Vector3 size = new Vector3(1, 1, 1);
		public bool isTrigger;

		public Rigidbody attachedRigidbody {
			get {
				for (Transform t = transform; t != null; t = t.parent) {
					Rigidbody body = t.gameObject.GetComponent<Rigidbody>();
					if (body != null) return body;
				}
				return null;
			}
		}

		/// <summary>
		/// These boxes take the transform's position and scale but never its rotation, unlike
		/// Unity's BoxCollider, which turns with its object.
		/// </summary>
		Vector3 Min { get { return transform.TransformPoint(center) - Half; } }
		Vector3 Max { get { return transform.TransformPoint(center) + Half; } }
		Vector3 Half { get { Vector3 s = Vector3.Scale(size, transform.lossyScale) * 0.5f; return new Vector3(System.Math.Abs(s.x), System.Math.Abs(s.y), System.Math.Abs(s.z)); } }

		internal bool Overlaps(Collider other) {
			Vector3 a = Min, b = Max, c = other.Min, d = other.Max;
			return a.x < d.x && c.x < b.x && a.y < d.y && c.y < b.y && a.z < d.z && c.z < b.z;
		}

		/// <summary>
		/// Hits the box where the ray enters it within maxDistance; a ray that starts inside misses.
		/// </summary>
		public bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) {
			hitInfo = new RaycastHit();
			float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, dir = { ray.direction.x, ray.direction.y, ray.direction.z };
			Vector3 min = Min, max = Max;
			float[] lo = { min.x, min.y, min.z }, hi = { max.x, max.y, max.z };
			float near = float.NegativeInfinity, far = float.PositiveInfinity;
			for (int i = 0; i < 3; i++) {
				if (System.Math.Abs(dir[i]) < 1e-9f) {
					if (o[i] < lo[i] || o[i] > hi[i]) return false;
					continue;
				}
				float t1 = (lo[i] - o[i]) / dir[i], t2 = (hi[i] - o[i]) / dir[i];
				near = System.Math.Max(near, System.Math.Min(t1, t2));
				far = System.Math.Min(far, System.Math.Max(t1, t2));
			}
			if (near <= 0 || near > far || near > maxDistance) return false;
			hitInfo.point = ray.origin + ray.direction * near;
			hitInfo.distance = near;
			return true;
		}
	}

	public class WheelCollider : Collider {
		public float motorTorque;
		public float brakeTorque;
		public float steerAngle;
		public float suspensionDistance;
		public float radius;
		public float rpm;
	}

	public class Rigidbody : Component {
		public Vector3 velocity;
		public Vector3 angularVelocity;
		public bool isKinematic;
		public Vector3 centerOfMass;
	}

	public struct Ray {
		public Vector3 origin;
		public Vector3 direction;

		public Ray(Vector3 origin, Vector3 direction) {
			this.origin = origin;
			this.direction = direction;
		}
	}

	public struct RaycastHit {
		public Vector3 point;
		public float distance;
	}

	public class Collision {
		public GameObject gameObject { get; internal set; }
	}

	public static class Physics {
		internal static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();

		static List<Collider> Colliders() {
			return Engine.objects.Where(g => g.inScene && g.activeInHierarchy).SelectMany(g => g.components.OfType<Collider>()).Where(c => !(c is WheelCollider)).ToList();
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance) {
			hitInfo = new RaycastHit();
			bool any = false;
			foreach (Collider c in Colliders()) {
				RaycastHit hit;
				if (c.Raycast(new Ray(origin, direction), out hit, distance) && (!any || hit.distance < hitInfo.distance)) {
					hitInfo = hit;
					any = true;
				}
			}
			return any;
		}

		/// <summary>
		/// Tests each body's colliders against every other collider and sends the trigger and
		/// collision messages to the scripts of both objects.
		/// </summary>
		internal static void Step() {
			List<Collider> all = Colliders();
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			foreach (Collider a in all.Where(c => c.attachedRigidbody != null)) {
				foreach (Collider b in all) {
					if (b.attachedRigidbody != a.attachedRigidbody && !now.Contains((b, a)) && a.Overlaps(b)) now.Add((a, b));
				}
			}
			foreach ((Collider a, Collider b) in now) {
				bool trigger = a.isTrigger || b.isTrigger;
				if (!contacts.Contains((a, b))) {
					if (trigger) {
						Both(a, b, "OnTriggerEnter");
					} else {
						// Colliding bodies get only OnCollisionEnter here, while Unity also sends
						// OnCollisionStay and OnCollisionExit.
						Engine.Send(a.gameObject, "OnCollisionEnter", new Collision { gameObject = b.gameObject });
						Engine.Send(b.gameObject, "OnCollisionEnter", new Collision { gameObject = a.gameObject });
					}
				} else if (trigger) {
					Both(a, b, "OnTriggerStay");
				}
			}
			foreach ((Collider a, Collider b) in contacts) {
				if (!now.Contains((a, b)) && (a.isTrigger || b.isTrigger)) Both(a, b, "OnTriggerExit");
			}
			contacts = now;
		}

		static void Both(Collider a, Collider b, string message) {
			Engine.Send(a.gameObject, message, b);
			Engine.Send(b.gameObject, message, a);
		}
	}
}
