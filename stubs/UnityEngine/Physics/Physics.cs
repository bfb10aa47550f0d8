// Stand-in for UnityEngine.Physics, RaycastHit, LayerMask and ForceMode (Unity engine): gravity, raycasts against colliders, the layer matrix, and the fixed step.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum ForceMode { Force = 0, Impulse = 1, VelocityChange = 2, Acceleration = 5 }

	public struct RaycastHit
	{
		public Vector3 point { get; set; }
		public Vector3 normal { get; set; }
		public float distance { get; set; }
		public Collider collider { get; internal set; }
		public Transform transform { get { return collider == null ? null : collider.transform; } }
	}

	public struct LayerMask
	{
		// Unity's built-in layers and the game's own, at fixed numbers.
		static readonly string[] names = new string[32];
		static LayerMask()
		{
			names[0] = "Default"; names[1] = "TransparentFX"; names[2] = "Ignore Raycast"; names[4] = "Water"; names[5] = "UI";
			names[8] = "Ground"; names[9] = "GolfBall"; names[10] = "GolfBallGhost"; names[11] = "Obstacle"; names[12] = "2D UI";
		}

		public int value { get; set; }

		public static implicit operator int(LayerMask mask) { return mask.value; }
		public static implicit operator LayerMask(int value) { return new LayerMask { value = value }; }

		public static int NameToLayer(string layerName) { return System.Array.IndexOf(names, layerName); }
		public static string LayerToName(int layer) { return layer >= 0 && layer < 32 ? names[layer] ?? "" : ""; }

		public static int GetMask(params string[] layerNames)
		{
			int mask = 0;
			foreach (string n in layerNames) {
				int layer = NameToLayer(n);
				if (layer >= 0) mask |= 1 << layer;
			}
			return mask;
		}
	}

	public static class Physics
	{
		public static Vector3 gravity { get; set; } = new Vector3(0f, -9.81f, 0f);
		internal const float bounceThreshold = 2f;
		static readonly bool[,] ignored = new bool[32, 32];

		public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore) { ignored[layer1, layer2] = ignored[layer2, layer1] = ignore; }
		internal static bool Ignored(int layer1, int layer2) { return ignored[layer1 & 31, layer2 & 31]; }

		// Enabled colliders of active objects.
		internal static List<Collider> Colliders()
		{
			var list = new List<Collider>();
			foreach (Object o in Object.FindObjectsOfType(typeof(Collider))) {
				var c = (Collider)o;
				if (c.enabled) list.Add(c);
			}
			return list;
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance, int layerMask)
		{
			RaycastHit[] hits = RaycastAll(origin, direction, distance, layerMask);
			hitInfo = new RaycastHit();
			if (hits.Length == 0) return false;
			hitInfo = hits[0];
			foreach (RaycastHit h in hits) if (h.distance < hitInfo.distance) hitInfo = h;
			return true;
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance, int layerMask)
		{
			return Raycast(ray.origin, ray.direction, out hitInfo, distance, layerMask);
		}

		// Every collider on the layers of the mask that the ray enters within the distance (a collider holding the origin is not hit).
		public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float distance, int layerMask)
		{
			var hits = new List<RaycastHit>();
			Vector3 dir = direction.normalized;
			if (dir == Vector3.zero) return hits.ToArray();
			foreach (Collider c in Colliders()) {
				if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
				float t;
				Vector3 n;
				if (c.RayHit(origin, dir, out t, out n) && t <= distance)
					hits.Add(new RaycastHit { point = origin + dir * t, normal = n, distance = t, collider = c });
			}
			return hits.ToArray();
		}

		// One fixed step: each awake, non-kinematic rigidbody is moved, its sphere collides with static colliders, then messages go out.
		internal static void Step(float dt)
		{
			Object[] bodies = Object.FindObjectsOfType(typeof(Rigidbody));
			if (bodies.Length == 0) return;
			List<Collider> colliders = Colliders();
			foreach (Rigidbody rb in bodies)
				if (!rb.destroyed) rb.Simulate(dt, colliders);
		}
	}
}
