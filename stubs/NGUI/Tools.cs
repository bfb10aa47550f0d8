// Stand-in for NGUI's helpers (NGUI library): EventDelegate (callbacks by delegate or by target and method name), NGUITools, NGUIMath and RealTime.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

public class EventDelegate
{
	public delegate void Callback();

	// A method argument read at call time from a field or property of an object.
	public class Parameter
	{
		public Object obj;
		public string field;

		public Parameter() { }
		public Parameter(Object obj, string field) { this.obj = obj; this.field = field; }

		public object value
		{
			get {
				if (obj == null || string.IsNullOrEmpty(this.field)) return obj;
				const BindingFlags f = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
				for (Type t = obj.GetType(); t != null; t = t.BaseType) {
					PropertyInfo p = t.GetProperty(this.field, f | BindingFlags.DeclaredOnly);
					if (p != null) return p.GetValue(obj, null);
					FieldInfo fi = t.GetField(this.field, f | BindingFlags.DeclaredOnly);
					if (fi != null) return fi.GetValue(obj);
				}
				return null;
			}
		}
	}

	[SerializeField] MonoBehaviour mTarget;
	[SerializeField] string mMethodName;
	[SerializeField] Parameter[] mParameters;
	public bool oneShot;
	[NonSerialized] Callback mCallback;

	public EventDelegate() { }
	public EventDelegate(Callback call) { mCallback = call; }
	public EventDelegate(MonoBehaviour target, string methodName) { mTarget = target; mMethodName = methodName; }

	public MonoBehaviour target { get { return mTarget; } set { mTarget = value; mCallback = null; mParameters = null; } }
	public string methodName { get { return mMethodName; } set { mMethodName = value; mCallback = null; mParameters = null; } }

	public Parameter[] parameters
	{
		get {
			if (mParameters == null) {
				MethodInfo m = FindMethod();
				int n = m == null ? 0 : m.GetParameters().Length;
				mParameters = new Parameter[n];
				for (int i = 0; i < n; i++) mParameters[i] = new Parameter();
			}
			return mParameters;
		}
	}

	public bool isValid { get { return mCallback != null || (mTarget != null && !string.IsNullOrEmpty(mMethodName)); } }

	MethodInfo FindMethod()
	{
		if (mTarget == null || string.IsNullOrEmpty(mMethodName)) return null;
		const BindingFlags f = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		for (Type t = mTarget.GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			foreach (MethodInfo m in t.GetMethods(f))
				if (m.Name == mMethodName && !m.IsGenericMethodDefinition) return m;
		return null;
	}

	public bool Execute()
	{
		if (mCallback != null) {
			mCallback();
			return true;
		}
		MethodInfo m = FindMethod();
		if (m == null) return false;
		ParameterInfo[] ps = m.GetParameters();
		Parameter[] given = parameters;
		var args = new object[ps.Length];
		for (int i = 0; i < ps.Length; i++) {
			object v = i < given.Length && given[i] != null ? given[i].value : null;
			if (v != null && !ps[i].ParameterType.IsInstanceOfType(v) && v is IConvertible) v = Convert.ChangeType(v, ps[i].ParameterType);
			if (v == null && ps[i].ParameterType.IsValueType) v = Activator.CreateInstance(ps[i].ParameterType);
			args[i] = v;
		}
		try {
			m.Invoke(mTarget, args);
		} catch (TargetInvocationException e) {
			Debug.LogException(e.InnerException ?? e);
		}
		return true;
	}

	public static void Execute(List<EventDelegate> list)
	{
		if (list == null) return;
		foreach (EventDelegate d in list.ToArray()) {
			if (d == null) continue;
			d.Execute();
			if (d.oneShot) list.Remove(d);
		}
	}

	public static EventDelegate Set(List<EventDelegate> list, Callback callback)
	{
		if (list == null) return null;
		var d = new EventDelegate(callback);
		list.Clear();
		list.Add(d);
		return d;
	}

	public static void Set(List<EventDelegate> list, EventDelegate del)
	{
		if (list == null) return;
		list.Clear();
		list.Add(del);
	}

	public static EventDelegate Add(List<EventDelegate> list, Callback callback)
	{
		if (list == null) return null;
		foreach (EventDelegate d in list)
			if (d != null && d.mCallback == callback) return d;
		var added = new EventDelegate(callback);
		list.Add(added);
		return added;
	}

	public static void Add(List<EventDelegate> list, EventDelegate ev)
	{
		if (list == null || ev == null) return;
		foreach (EventDelegate d in list)
			if (d == ev || (d != null && ev.mCallback == null && d.mTarget == ev.mTarget && d.mMethodName == ev.mMethodName)) return;
		list.Add(ev);
	}

	public static bool Remove(List<EventDelegate> list, Callback callback)
	{
		if (list == null) return false;
		return list.RemoveAll(d => d != null && d.mCallback == callback) > 0;
	}
}

public static class NGUITools
{
	// A copy of the prefab under the parent, on the parent's layer, at the parent's origin.
	public static GameObject AddChild(GameObject parent, GameObject prefab)
	{
		GameObject go = prefab != null ? (GameObject)Object.Instantiate(prefab) : new GameObject();
		if (parent != null) {
			Transform t = go.transform;
			t.parent = parent.transform;
			t.localPosition = Vector3.zero;
			t.localRotation = Quaternion.identity;
			t.localScale = Vector3.one;
			SetLayer(go, parent.layer);
		}
		return go;
	}

	static void SetLayer(GameObject go, int layer)
	{
		go.layer = layer;
		foreach (Transform child in go.transform) SetLayer(child.gameObject, layer);
	}

	// Unparents a GameObject first, so that its parent's children are right at once; the object goes at the frame's end.
	public static void Destroy(Object obj)
	{
		if (obj == null) return;
		var go = obj as GameObject;
		if (go != null) go.transform.parent = null;
		Object.Destroy(obj);
	}

	public static void DestroyImmediate(Object obj)
	{
		if (obj != null) Object.DestroyImmediate(obj);
	}

	public static T FindInParents<T>(GameObject go) where T : Component
	{
		if (go == null) return null;
		for (Transform t = go.transform; t != null; t = t.parent) {
			// A lookup among the objects there: it never adds a component to a placeholder, as GetComponent does.
			T[] c = t.gameObject.GetComponents<T>();
			if (c.Length > 0) return c[0];
		}
		return null;
	}

	// The enabled camera that draws the layer.
	public static Camera FindCameraForLayer(int layer)
	{
		int mask = 1 << layer;
		foreach (Camera c in Camera.allCameras)
			if ((c.cullingMask & mask) != 0) return c;
		return null;
	}

	public static void SetActive(GameObject go, bool state)
	{
		if (go != null) go.SetActive(state);
	}
}

public static class NGUIMath
{
	// Bounds of the active widgets under root, in root's space.
	public static Bounds CalculateRelativeWidgetBounds(Transform root)
	{
		if (root == null) return new Bounds(Vector3.zero, Vector3.zero);
		bool any = false;
		var b = new Bounds(Vector3.zero, Vector3.zero);
		foreach (UIWidget w in root.GetComponentsInChildren<UIWidget>(false)) {
			if (!w.enabled) continue;
			Vector2 min, max;
			w.LocalRect(out min, out max);
			Transform wt = w.transform;
			foreach (Vector3 corner in new[] { new Vector3(min.x, min.y), new Vector3(min.x, max.y), new Vector3(max.x, min.y), new Vector3(max.x, max.y) }) {
				Vector3 p = root.InverseTransformPoint(wt.TransformPoint(corner));
				if (!any) { b = new Bounds(p, Vector3.zero); any = true; } else b.Encapsulate(p);
			}
		}
		return b;
	}

	// Moves from towards to as a critically damped spring of the given strength would in deltaTime.
	public static Vector3 SpringLerp(Vector3 from, Vector3 to, float strength, float deltaTime)
	{
		if (deltaTime > 1f) deltaTime = 1f;
		float t = 1f - (float)Math.Exp(-strength * deltaTime);
		return from + (to - from) * t;
	}
}

public class RealTime : MonoBehaviour
{
	public static float time { get { return Time.realtimeSinceStartup; } }
	public static float deltaTime { get { return Time.deltaTime; } }
}
