// Stand-in for UnityEngine.Transform (Unity engine): hierarchy, local and world position/rotation/scale, Find, child enumeration.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		internal Transform parentValue;
		internal readonly List<Transform> children = new List<Transform>();
		Vector3 localPos = Vector3.zero;
		Quaternion localRot = Quaternion.identity;
		Vector3 localScl = Vector3.one;

		internal Transform() { }

		public Vector3 localPosition { get { return localPos; } set { localPos = value; } }
		public Quaternion localRotation { get { return localRot; } set { localRot = value; } }
		public Vector3 localScale { get { return localScl; } set { localScl = value; } }

		public Vector3 position
		{
			get { return parentValue == null ? localPos : parentValue.TransformPoint(localPos); }
			set { localPos = parentValue == null ? value : parentValue.InverseTransformPoint(value); }
		}

		public Quaternion rotation
		{
			get { return parentValue == null ? localRot : parentValue.rotation * localRot; }
			set { localRot = parentValue == null ? value : Quaternion.Inverse(parentValue.rotation) * value; }
		}

		public Vector3 eulerAngles
		{
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value.x, value.y, value.z); }
		}

		public Vector3 localEulerAngles
		{
			get { return localRot.eulerAngles; }
			set { localRot = Quaternion.Euler(value.x, value.y, value.z); }
		}

		Vector3 lossyScale
		{
			get { return parentValue == null ? localScl : Vector3.Scale(parentValue.lossyScale, localScl); }
		}

		public Vector3 forward { get { return rotation * Vector3.forward; } }

		public Vector3 TransformPoint(Vector3 p)
		{
			Vector3 local = localRot * Vector3.Scale(localScl, p) + localPos;
			return parentValue == null ? local : parentValue.TransformPoint(local);
		}

		public Vector3 TransformVector(Vector3 v) { return TransformPoint(v) - TransformPoint(Vector3.zero); }

		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 local = (parentValue == null ? p : parentValue.InverseTransformPoint(p)) - localPos;
			local = Quaternion.Inverse(localRot) * local;
			return new Vector3(Div(local.x, localScl.x), Div(local.y, localScl.y), Div(local.z, localScl.z));
		}

		static float Div(float a, float b) { return b == 0f ? 0f : a / b; }

		public void Rotate(Vector3 axis, float angle) { localRot = localRot * Quaternion.AngleAxis(angle, axis); }

		public void Rotate(float xAngle, float yAngle, float zAngle) { localRot = localRot * Quaternion.Euler(xAngle, yAngle, zAngle); }

		public void LookAt(Transform target) { LookAt(target.position); }

		public void LookAt(Vector3 worldPosition)
		{
			Vector3 dir = worldPosition - position;
			if (dir.sqrMagnitude > 1e-10f) rotation = Quaternion.LookRotation(dir);
		}

		public Transform parent
		{
			get { return parentValue; }
			set {
				if (parentValue == value) return;
				for (Transform x = value; x != null; x = x.parentValue)
					if (x == this) return;
				Vector3 pos = position;
				Quaternion rot = rotation;
				Vector3 scl = lossyScale;
				var snap = GameObject.Snapshot(gameObjectValue);
				if (parentValue != null) parentValue.children.Remove(this);
				parentValue = value;
				if (value != null) value.children.Add(this);
				position = pos;
				rotation = rot;
				Vector3 ps = value == null ? Vector3.one : value.lossyScale;
				localScl = new Vector3(Div(scl.x, ps.x), Div(scl.y, ps.y), Div(scl.z, ps.z));
				GameObject.ApplyActivation(snap);
			}
		}

		public Transform root
		{
			get {
				Transform x = this;
				while (x.parentValue != null) x = x.parentValue;
				return x;
			}
		}

		public int childCount { get { return children.Count; } }

		public Transform GetChild(int index) { return children[index]; }

		public Transform Find(string name)
		{
			Transform x = this;
			foreach (string part in name.Split('/')) {
				Transform next = null;
				foreach (Transform c in x.children)
					if (c.name == part) { next = c; break; }
				// A placeholder (a scene or prefab we do not have) holds the child its code looks for.
				if (next == null && !x.gameObjectValue.placeholder) return null;
				x = next ?? Filler.NewChild(x.gameObjectValue, part).transform;
			}
			return x;
		}

		public Transform FindChild(string name) { return Find(name); }

		public IEnumerator GetEnumerator() { return new List<Transform>(children).GetEnumerator(); }

		// This transform and its descendants, parents first; inactive branches are skipped unless includeInactive.
		internal IEnumerable<Transform> Subtree(bool includeInactive = true)
		{
			if (!includeInactive && !gameObjectValue.activeSelfValue) yield break;
			yield return this;
			foreach (Transform c in children.ToArray())
				foreach (Transform d in c.Subtree(includeInactive))
					yield return d;
		}
	}
}
