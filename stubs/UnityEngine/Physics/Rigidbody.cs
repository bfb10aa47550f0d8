// Stand-in for UnityEngine.Rigidbody (Unity engine): a body moved at the fixed step; its sphere bounces, rolls and rests on static colliders and sends collision and trigger messages.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	public class Rigidbody : Component
	{
		class Contacts
		{
			public Dictionary<Collider, Collision> touching = new Dictionary<Collider, Collision>();
			public HashSet<Collider> inside = new HashSet<Collider>();
		}

		static readonly ConditionalWeakTable<Rigidbody, Contacts> contacts = new ConditionalWeakTable<Rigidbody, Contacts>();
		const float TimeToSleep = 0.4f;

		Vector3 vel, angVel, accel, angAccel, dv, dw;
		bool kinematic, sleeping;
		float stillTime;

		public float mass { get; set; } = 1f;
		public float drag { get; set; }
		public float angularDrag { get; set; } = 0.05f;
		public bool useGravity { get; set; } = true;
		public float maxAngularVelocity { get; set; } = 7f;
		public float sleepVelocity { get; set; } = 0.14f;
		public float sleepAngularVelocity { get; set; } = 0.14f;

		public bool isKinematic { get { return kinematic; } set { kinematic = value; if (!value) WakeUp(); } }
		public Vector3 velocity { get { return vel; } set { vel = value; if (value != Vector3.zero) WakeUp(); } }
		public Vector3 angularVelocity { get { return angVel; } set { angVel = value; if (value != Vector3.zero) WakeUp(); } }
		public Vector3 position { get { return transform.position; } set { transform.position = value; } }

		public void AddForce(Vector3 force) { AddForce(force, ForceMode.Force); }

		public void AddForce(Vector3 force, ForceMode mode)
		{
			if (mode == ForceMode.Force) accel += force / mass;
			else if (mode == ForceMode.Acceleration) accel += force;
			else if (mode == ForceMode.Impulse) dv += force / mass;
			else dv += force;
			WakeUp();
		}

		public void AddTorque(Vector3 torque, ForceMode mode)
		{
			float inertia = mode == ForceMode.Force || mode == ForceMode.Impulse ? mass * InertiaPerMass() : 1f;
			if (mode == ForceMode.Force || mode == ForceMode.Acceleration) angAccel += torque / inertia;
			else dw += torque / inertia;
			WakeUp();
		}

		public void Sleep() { sleeping = true; vel = angVel = accel = angAccel = dv = dw = Vector3.zero; }
		public void WakeUp() { sleeping = false; stillTime = 0f; }
		public bool IsSleeping() { return sleeping; }

		static T Find<T>(GameObject go) where T : Component
		{
			foreach (Component c in go.components) if (c is T found && !found.destroyed) return found;
			return null;
		}

		internal static Rigidbody Of(GameObject go) { return Find<Rigidbody>(go); }

		SphereCollider Sphere()
		{
			SphereCollider s = Find<SphereCollider>(gameObject);
			return s != null && s.enabled ? s : null;
		}

		// A solid sphere's inertia over mass, 2/5 r^2 (a unit cube's without a sphere).
		float InertiaPerMass()
		{
			SphereCollider s = Sphere();
			float r = s == null ? 0f : s.WorldRadius;
			return r > 0f ? 0.4f * r * r : 1f / 6f;
		}

		internal void Simulate(float dt, List<Collider> all)
		{
			if (sleeping) return;
			SphereCollider sphere = Sphere();
			Contacts state = contacts.GetOrCreateValue(this);
			Vector3 start = sphere != null ? sphere.WorldCenter : Vector3.zero;
			var now = new Dictionary<Collider, Collision>();
			if (!kinematic) {
				vel += ((useGravity ? Physics.gravity : Vector3.zero) + accel) * dt + dv;
				angVel += angAccel * dt + dw;
				accel = angAccel = dv = dw = Vector3.zero;
				vel *= 1f / (1f + drag * dt);
				angVel *= 1f / (1f + angularDrag * dt);
				if (angVel.magnitude > maxAngularVelocity) angVel = angVel.normalized * maxAngularVelocity;
				if (sphere != null && !sphere.isTrigger) Collide(sphere, dt, all, now);
				else transform.position += vel * dt;
				if (angVel != Vector3.zero)
					transform.rotation = Quaternion.AngleAxis(angVel.magnitude * dt * Mathf.Rad2Deg, angVel.normalized) * transform.rotation;
			}
			if (sphere != null) Triggers(sphere, kinematic ? sphere.WorldCenter : start, all, state);
			if (!kinematic) {
				if (vel.magnitude < sleepVelocity && angVel.magnitude < sleepAngularVelocity) stillTime += dt;
				else stillTime = 0f;
				if (stillTime >= TimeToSleep) Sleep();
				if (sphere != null) CollisionMessages(sphere, state, now);
			}
		}

		bool Collides(SphereCollider sphere, Collider other)
		{
			return other != sphere && !other.isTrigger && other.attachedRigidbody == null && !Physics.Ignored(sphere.gameObject.layer, other.gameObject.layer);
		}

		// Moves the sphere through the step: resolves the contacts where it stands, then advances to the next surface it meets.
		void Collide(SphereCollider sphere, float dt, List<Collider> all, Dictionary<Collider, Collision> now)
		{
			var solids = all.FindAll(o => Collides(sphere, o));
			Vector3 c = sphere.WorldCenter, offset = c - transform.position;
			float r = sphere.WorldRadius, skin = Math.Max(1e-4f, 0.02f * r), left = dt;
			for (int iter = 0; iter < 8 && left > 0f; iter++) {
				foreach (Collider o in solids) {
					Vector3 p, n;
					float d = o.Closest(c, out p, out n);
					if (d > r + skin) continue;
					if (d < r) c += n * (r - d);
					if (!now.ContainsKey(o)) now[o] = new Collision(o, -vel, new[] { new ContactPoint(c - n * r, n) });
					float vn = Vector3.Dot(vel, n);
					if (vn < 0f) Bounce(n, vn, r, sphere.sharedMaterial, o.sharedMaterial);
				}
				float t = Advance(c, left, r, skin, solids);
				c += vel * t;
				left -= t;
			}
			transform.position = c - offset;
		}

		// Time until the sphere meets a surface it moves into (conservative advancement), or all of `left`.
		float Advance(Vector3 c, float left, float r, float skin, List<Collider> solids)
		{
			float speed = vel.magnitude, t = 0f;
			if (speed == 0f) return left;
			for (int k = 0; k < 64; k++) {
				float gap = float.MaxValue;
				foreach (Collider o in solids) {
					Vector3 p, n;
					float d = o.Closest(c + vel * t, out p, out n) - r;
					if (d > skin) gap = Math.Min(gap, d);
					else if (Vector3.Dot(vel, n) < -1e-4f) return t;
				}
				if (gap == float.MaxValue) return left;
				t += (gap - 0.5f * skin) / speed;
				if (t >= left) return left;
			}
			return t;
		}

		// Bounce along the normal (none below Unity's bounce threshold) and Coulomb friction at the contact point, materials averaged.
		void Bounce(Vector3 n, float vn, float r, PhysicMaterial a, PhysicMaterial b)
		{
			float e = (Bounciness(a) + Bounciness(b)) * 0.5f;
			if (-vn < Physics.bounceThreshold) e = 0f;
			float jn = -(1f + e) * vn;
			vel += n * jn;
			Vector3 arm = -n * r, vc = vel + Vector3.Cross(angVel, arm), vt = vc - n * Vector3.Dot(vc, n);
			float slip = vt.magnitude, inertia = 0.4f * r * r;
			if (slip < 1e-6f || inertia <= 0f) return;
			float stop = slip / (1f + r * r / inertia);
			float sf = (Friction(a, true) + Friction(b, true)) * 0.5f, df = (Friction(a, false) + Friction(b, false)) * 0.5f;
			float jt = stop <= sf * jn ? stop : Math.Min(stop, df * jn);
			Vector3 dir = vt / slip;
			vel -= dir * jt;
			angVel += Vector3.Cross(arm, -dir * jt) / inertia;
		}

		static float Bounciness(PhysicMaterial m) { return m == null ? 0f : m.bounciness; }
		static float Friction(PhysicMaterial m, bool stat) { return m == null ? 0.6f : stat ? m.staticFriction : m.dynamicFriction; }

		static void Send(Collider c, string message, object arg)
		{
			if (c == null || c.gameObject == null) return;
			c.gameObject.SendMessage(message, arg, SendMessageOptions.DontRequireReceiver);
			Rigidbody rb = c.attachedRigidbody;
			if (rb != null && rb.gameObject != c.gameObject) rb.gameObject.SendMessage(message, arg, SendMessageOptions.DontRequireReceiver);
		}

		static Collision Mirror(SphereCollider sphere, Collision c)
		{
			var points = new ContactPoint[c.contacts.Length];
			for (int i = 0; i < points.Length; i++) points[i] = new ContactPoint(c.contacts[i].point, -c.contacts[i].normal);
			return new Collision(sphere, -c.relativeVelocity, points);
		}

		void CollisionMessages(SphereCollider sphere, Contacts state, Dictionary<Collider, Collision> now)
		{
			var before = state.touching;
			state.touching = now;
			foreach (KeyValuePair<Collider, Collision> kv in now) {
				string message = before.ContainsKey(kv.Key) ? "OnCollisionStay" : "OnCollisionEnter";
				Send(sphere, message, kv.Value);
				Send(kv.Key, message, Mirror(sphere, kv.Value));
			}
			foreach (Collider o in before.Keys) {
				if (now.ContainsKey(o) || o == null) continue;
				var exit = new Collision(o, -vel, new ContactPoint[0]);
				Send(sphere, "OnCollisionExit", exit);
				Send(o, "OnCollisionExit", Mirror(sphere, exit));
			}
		}

		// OnTriggerEnter when the sphere, on its way through this step, first overlaps a trigger (or, being a trigger, any collider).
		void Triggers(SphereCollider sphere, Vector3 from, List<Collider> all, Contacts state)
		{
			Vector3 to = sphere.WorldCenter;
			float r = sphere.WorldRadius;
			var entered = new List<Collider>();
			foreach (Collider o in all) {
				if (o == sphere || !(o.isTrigger || sphere.isTrigger) || o.attachedRigidbody == this) continue;
				if (Physics.Ignored(sphere.gameObject.layer, o.gameObject.layer) || !Touches(o, from, to, r)) {
					state.inside.Remove(o);
				} else if (state.inside.Add(o)) {
					entered.Add(o);
				}
			}
			state.inside.RemoveWhere(o => o == null || !all.Contains(o));
			foreach (Collider o in entered) {
				Send(o, "OnTriggerEnter", sphere);
				Send(sphere, "OnTriggerEnter", o);
			}
		}

		static bool Touches(Collider o, Vector3 from, Vector3 to, float r)
		{
			Vector3 path = to - from, p, n;
			float length = path.magnitude, s = 0f;
			for (int k = 0; k < 32; k++) {
				float d = o.Closest(from + (length > 0f ? path * (s / length) : Vector3.zero), out p, out n) - r;
				if (d <= 0f) return true;
				s += d;
				if (s > length) return false;
			}
			return false;
		}
	}
}
