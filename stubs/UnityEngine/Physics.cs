// Stand-in for UnityEngine's physics (Unity 4): colliders, Rigidbody, CharacterController, layers,
// Physics.Raycast and Physics.OverlapSphere. Colliders are axis-aligned boxes: a BoxCollider's size
// times the scale, any other collider a unit box times the scale. No contacts are found by motion:
// the host delivers touches.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public class Collider : Component {
		public bool enabled = true;
		public bool isTrigger;

		internal virtual Vector3 Center { get { return Vector3.zero; } }
		internal virtual Vector3 Size { get { return Vector3.one; } }

		internal void Bounds(out Vector3 min, out Vector3 max) {
			Vector3 scale = transform.lossyScale, centre = transform.position + Vector3.Scale(Center, scale);
			Vector3 s = Vector3.Scale(Size, scale) / 2, half = new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z));
			min = centre - half;
			max = centre + half;
		}
	}

	public class BoxCollider : Collider {
		public Vector3 center = Vector3.zero;
		public Vector3 size = Vector3.one;
		internal override Vector3 Center { get { return center; } }
		internal override Vector3 Size { get { return size; } }
	}

	public class MeshCollider : Collider { }

	/// <summary>Moves as asked; a flat ground at y 0 stops a fall, as the scene's terrain would.</summary>
	public class CharacterController : Collider {
		/// <summary>Moves along the ground at that speed per second.</summary>
		public bool SimpleMove(Vector3 speed) {
			Move(new Vector3(speed.x, 0, speed.z) * Time.deltaTime);
			return true;
		}

		public void Move(Vector3 motion) {
			Vector3 p = transform.position + motion;
			if (p.y < 0 && motion.y < 0) p.y = Math.Min(transform.position.y, 0);
			transform.position = p;
		}
	}

	public class Rigidbody : Component {
		public Vector3 velocity;
		public float mass = 1;

		/// <summary>Changes the velocity by force / mass over one 0.02 s physics step.</summary>
		public void AddForce(Vector3 force) { velocity += force / mass * 0.02f; }
	}

	public struct RaycastHit {
		public Collider collider;
		public Vector3 point;
		public float distance;
		public Transform transform { get { return collider.transform; } }
	}

	public struct ContactPoint {
		public Vector3 point, normal;
	}

	public class Collision {
		public Collider collider;
		public ContactPoint[] contacts;
		public Transform transform { get { return collider.transform; } }
		public GameObject gameObject { get { return collider.gameObject; } }
	}

	public static class LayerMask {
		static readonly List<string> names = new List<string> { "Default" };

		/// <summary>Each name gets a layer of its own.</summary>
		public static int NameToLayer(string layerName) {
			if (!names.Contains(layerName)) names.Add(layerName);
			return names.IndexOf(layerName);
		}
	}

	public static class Physics {
		const int AllLayers = ~0;

		static IEnumerable<Collider> Colliders(int layerMask) {
			return Host.Scene().Where(g => ((1 << g.layer) & layerMask) != 0).SelectMany(g => g.components.OfType<Collider>()).Where(c => c.enabled);
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo) { return Raycast(ray.origin, ray.direction, out hitInfo, float.PositiveInfinity, AllLayers); }

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance) { return Raycast(origin, direction, out hitInfo, distance, AllLayers); }

		/// <summary>The nearest collider ahead; one the ray starts inside is not hit, as in Unity.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance, int layerMask) {
			hitInfo = new RaycastHit { distance = float.PositiveInfinity };
			Vector3 d = direction.normalized;
			foreach (Collider c in Colliders(layerMask)) {
				Vector3 min, max;
				c.Bounds(out min, out max);
				float near = float.NegativeInfinity, far = float.PositiveInfinity;
				for (int axis = 0; axis < 3; axis++) {
					float o = Axis(origin, axis), dir = Axis(d, axis), lo = Axis(min, axis), hi = Axis(max, axis);
					if (Math.Abs(dir) < 1e-8f) {
						if (o < lo || o > hi) far = float.NegativeInfinity;
						continue;
					}
					float t1 = (lo - o) / dir, t2 = (hi - o) / dir;
					near = Math.Max(near, Math.Min(t1, t2));
					far = Math.Min(far, Math.Max(t1, t2));
				}
				if (near >= 0 && near <= far && near <= distance && near < hitInfo.distance)
					hitInfo = new RaycastHit { collider = c, distance = near, point = origin + d * near };
			}
			return hitInfo.collider != null;
		}

		public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask) {
			return Colliders(layerMask).Where(c => {
				Vector3 min, max;
				c.Bounds(out min, out max);
				var closest = new Vector3(Mathf.Clamp(position.x, min.x, max.x), Mathf.Clamp(position.y, min.y, max.y), Mathf.Clamp(position.z, min.z, max.z));
				return Vector3.Distance(closest, position) <= radius;
			}).ToArray();
		}

		static float Axis(Vector3 v, int axis) { return axis == 0 ? v.x : axis == 1 ? v.y : v.z; }
	}
}
