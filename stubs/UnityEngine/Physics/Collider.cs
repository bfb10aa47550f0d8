// Stand-in for UnityEngine.Collider, BoxCollider, SphereCollider, MeshCollider and PhysicMaterial (Unity engine): shapes in world space for contacts and raycasts.
using System;

namespace UnityEngine
{
	public class PhysicMaterial : Object
	{
		public PhysicMaterial() { }
		public PhysicMaterial(string name) { this.name = name; }

		public float bounciness { get; set; }
		public float dynamicFriction { get; set; } = 0.6f;
		public float staticFriction { get; set; } = 0.6f;
	}

	public abstract class Collider : Component
	{
		PhysicMaterial shared;
		Collider materialOwner;

		public bool enabled { get; set; } = true;
		public bool isTrigger { get; set; }
		public PhysicMaterial sharedMaterial { get { return shared; } set { shared = value; materialOwner = null; } }

		// As in Unity, the first read gives this collider its own copy, named "... (Instance)".
		public PhysicMaterial material
		{
			get {
				if (shared != null && materialOwner != this) {
					shared = new PhysicMaterial(shared.name + " (Instance)") { bounciness = shared.bounciness, dynamicFriction = shared.dynamicFriction, staticFriction = shared.staticFriction };
					materialOwner = this;
				}
				return shared;
			}
			set { shared = value; materialOwner = this; }
		}

		public Rigidbody attachedRigidbody
		{
			get {
				for (Transform x = transform; x != null; x = x.parentValue) {
					Rigidbody rb = Rigidbody.Of(x.gameObjectValue);
					if (rb != null) return rb;
				}
				return null;
			}
		}

		public abstract Bounds bounds { get; }

		// Closest point of the shape's surface to p, outward normal there, and the distance (negative inside).
		internal abstract float Closest(Vector3 p, out Vector3 point, out Vector3 normal);
		// Distance along a unit ray to where it enters the shape; false when it misses or starts inside.
		internal abstract bool RayHit(Vector3 origin, Vector3 dir, out float t, out Vector3 normal);

		internal static Vector3 LossyScale(Transform t)
		{
			Vector3 s = t.localScale;
			for (Transform p = t.parentValue; p != null; p = p.parentValue) s = Vector3.Scale(s, p.localScale);
			return new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z));
		}
	}

	// An oriented box in world space: BoxCollider, and MeshCollider as the box of its bounds.
	internal static class BoxShape
	{
		static void Frame(Transform tr, Vector3 center, Vector3 size, out Vector3 c, out Quaternion rot, out Vector3 half)
		{
			c = tr.TransformPoint(center);
			rot = tr.rotation;
			half = Vector3.Scale(Collider.LossyScale(tr), size) * 0.5f;
			half = new Vector3(Math.Abs(half.x), Math.Abs(half.y), Math.Abs(half.z));
		}

		internal static Bounds WorldBounds(Transform tr, Vector3 center, Vector3 size)
		{
			Vector3 c, half;
			Quaternion rot;
			Frame(tr, center, size, out c, out rot, out half);
			Vector3 ax = rot * new Vector3(half.x, 0f, 0f), ay = rot * new Vector3(0f, half.y, 0f), az = rot * new Vector3(0f, 0f, half.z);
			var e = new Vector3(Math.Abs(ax.x) + Math.Abs(ay.x) + Math.Abs(az.x), Math.Abs(ax.y) + Math.Abs(ay.y) + Math.Abs(az.y), Math.Abs(ax.z) + Math.Abs(ay.z) + Math.Abs(az.z));
			return new Bounds(c, e * 2f);
		}

		internal static float Closest(Transform tr, Vector3 center, Vector3 size, Vector3 p, out Vector3 point, out Vector3 normal)
		{
			Vector3 c, h;
			Quaternion rot;
			Frame(tr, center, size, out c, out rot, out h);
			Vector3 q = Quaternion.Inverse(rot) * (p - c);
			var cl = new Vector3(Mathf.Clamp(q.x, -h.x, h.x), Mathf.Clamp(q.y, -h.y, h.y), Mathf.Clamp(q.z, -h.z, h.z));
			Vector3 d = q - cl;
			float dist = d.magnitude;
			Vector3 n;
			if (dist > 0f) {
				n = d / dist;
			} else {
				// Inside: leave through the nearest face.
				int axis = 0;
				float best = float.MaxValue;
				for (int i = 0; i < 3; i++)
					if (h[i] - Math.Abs(q[i]) < best) { best = h[i] - Math.Abs(q[i]); axis = i; }
				n = Vector3.zero;
				n[axis] = q[axis] < 0f ? -1f : 1f;
				cl[axis] = n[axis] * h[axis];
				dist = -best;
			}
			point = rot * cl + c;
			normal = rot * n;
			return dist;
		}

		internal static bool RayHit(Transform tr, Vector3 center, Vector3 size, Vector3 origin, Vector3 dir, out float t, out Vector3 normal)
		{
			Vector3 c, h;
			Quaternion rot;
			Frame(tr, center, size, out c, out rot, out h);
			Quaternion inv = Quaternion.Inverse(rot);
			Vector3 o = inv * (origin - c), d = inv * dir;
			float tmin = float.NegativeInfinity, tmax = float.PositiveInfinity;
			int axis = -1;
			normal = Vector3.zero;
			t = 0f;
			for (int i = 0; i < 3; i++) {
				if (Math.Abs(d[i]) < 1e-9f) {
					if (Math.Abs(o[i]) > h[i]) return false;
					continue;
				}
				float t1 = (-h[i] - o[i]) / d[i], t2 = (h[i] - o[i]) / d[i];
				if (t1 > t2) { float s = t1; t1 = t2; t2 = s; }
				if (t1 > tmin) { tmin = t1; axis = i; }
				if (t2 < tmax) tmax = t2;
			}
			if (axis < 0 || tmin > tmax || tmin < 0f) return false;
			Vector3 n = Vector3.zero;
			n[axis] = d[axis] > 0f ? -1f : 1f;
			normal = rot * n;
			t = tmin;
			return true;
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center { get; set; }
		public Vector3 size { get; set; } = Vector3.one;

		public override Bounds bounds { get { return BoxShape.WorldBounds(transform, center, size); } }
		internal override float Closest(Vector3 p, out Vector3 point, out Vector3 normal) { return BoxShape.Closest(transform, center, size, p, out point, out normal); }
		internal override bool RayHit(Vector3 o, Vector3 d, out float t, out Vector3 n) { return BoxShape.RayHit(transform, center, size, o, d, out t, out n); }
	}

	// Without mesh data, the collider is the unit box of its object's transform (a flat ground is a flat-scaled object).
	public class MeshCollider : Collider
	{
		public override Bounds bounds { get { return BoxShape.WorldBounds(transform, Vector3.zero, Vector3.one); } }
		internal override float Closest(Vector3 p, out Vector3 point, out Vector3 normal) { return BoxShape.Closest(transform, Vector3.zero, Vector3.one, p, out point, out normal); }
		internal override bool RayHit(Vector3 o, Vector3 d, out float t, out Vector3 n) { return BoxShape.RayHit(transform, Vector3.zero, Vector3.one, o, d, out t, out n); }
	}

	public class SphereCollider : Collider
	{
		public Vector3 center { get; set; }
		public float radius { get; set; } = 0.5f;

		internal Vector3 WorldCenter { get { return transform.TransformPoint(center); } }

		internal float WorldRadius
		{
			get { Vector3 s = LossyScale(transform); return radius * Math.Max(s.x, Math.Max(s.y, s.z)); }
		}

		public override Bounds bounds { get { return new Bounds(WorldCenter, Vector3.one * (2f * WorldRadius)); } }

		internal override float Closest(Vector3 p, out Vector3 point, out Vector3 normal)
		{
			Vector3 c = WorldCenter, d = p - c;
			float r = WorldRadius, m = d.magnitude;
			normal = m > 0f ? d / m : Vector3.up;
			point = c + normal * r;
			return m - r;
		}

		internal override bool RayHit(Vector3 origin, Vector3 dir, out float t, out Vector3 normal)
		{
			Vector3 c = WorldCenter, oc = origin - c;
			float r = WorldRadius, b = Vector3.Dot(oc, dir), k = oc.sqrMagnitude - r * r, disc = b * b - k;
			t = 0f;
			normal = Vector3.zero;
			if (k < 0f || disc < 0f || b > 0f) return false;
			t = -b - (float)Math.Sqrt(disc);
			normal = (origin + dir * t - c) / r;
			return true;
		}
	}
}
