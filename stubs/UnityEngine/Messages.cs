// Stand-in for Unity's message dispatch (Unity engine): SendMessage/SendMessageUpwards and engine callbacks by name, through reflection.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public enum SendMessageOptions
	{
		RequireReceiver = 0,
		DontRequireReceiver = 1,
	}

	internal static class Messages
	{
		static readonly Dictionary<(Type, string), MethodInfo> plain = new Dictionary<(Type, string), MethodInfo>();
		const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		// Methods named `name` on the type and its bases (most derived first), below the engine's own classes.
		static IEnumerable<MethodInfo> Candidates(Type type, string name)
		{
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(Flags))
					if (m.Name == name && !m.IsGenericMethodDefinition) yield return m;
		}

		// The method a message reaches: with a value, a one-parameter method that accepts it, else a parameterless one.
		internal static MethodInfo Find(Type type, string name, object value, bool hasValue)
		{
			if (!hasValue) {
				var key = (type, name);
				MethodInfo cached;
				if (plain.TryGetValue(key, out cached)) return cached;
				MethodInfo found = null;
				foreach (MethodInfo m in Candidates(type, name))
					if (m.GetParameters().Length == 0) { found = m; break; }
				plain[key] = found;
				return found;
			}
			MethodInfo none = null;
			foreach (MethodInfo m in Candidates(type, name)) {
				ParameterInfo[] ps = m.GetParameters();
				if (ps.Length == 1 && Accepts(ps[0].ParameterType, value)) return m;
				if (ps.Length == 0 && none == null) none = m;
			}
			return none;
		}

		static bool Accepts(Type t, object value)
		{
			if (value == null) return !t.IsValueType || Nullable.GetUnderlyingType(t) != null;
			return t.IsInstanceOfType(value);
		}

		// Calls a game callback; an exception is logged, as Unity does, and the loop goes on.
		internal static object Call(object target, MethodInfo m, object[] args)
		{
			try {
				return m.Invoke(target, args);
			} catch (TargetInvocationException e) {
				Debug.LogException(e.InnerException ?? e);
				return null;
			}
		}

		// Engine callback with no parameter (Awake, Start, Update ...); an IEnumerator result runs as a coroutine.
		internal static void Callback(MonoBehaviour b, string name)
		{
			MethodInfo m = Find(b.GetType(), name, null, false);
			if (m == null) return;
			var routine = Call(b, m, null) as IEnumerator;
			if (routine != null && !b.destroyed && b.gameObject.activeInHierarchy) Engine.StartCoroutine(b, routine, name);
		}

		internal static bool Deliver(GameObject go, string name, object value, bool hasValue)
		{
			bool received = false;
			if (go == null || go.destroyed || !go.activeInHierarchy) return false;
			foreach (Component c in go.components.ToArray()) {
				var b = c as MonoBehaviour;
				if (b == null || b.destroyed) continue;
				MethodInfo m = Find(b.GetType(), name, value, hasValue);
				if (m == null) continue;
				received = true;
				var routine = Call(b, m, m.GetParameters().Length == 1 ? new[] { value } : null) as IEnumerator;
				if (routine != null && !b.destroyed && go.activeInHierarchy) Engine.StartCoroutine(b, routine, name);
			}
			return received;
		}

		internal static void Send(GameObject go, string name, object value, bool hasValue, SendMessageOptions options)
		{
			if (go == null || go.destroyed || !go.activeInHierarchy) return;
			if (!Deliver(go, name, value, hasValue) && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + name + " has no receiver!");
		}

		internal static void Upwards(GameObject go, string name, object value, bool hasValue, SendMessageOptions options)
		{
			if (go == null || go.destroyed || !go.activeInHierarchy) return;
			bool received = false;
			for (Transform x = go.transform; x != null; x = x.parentValue)
				received |= Deliver(x.gameObject, name, value, hasValue);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + name + " has no receiver!");
		}
	}
}
