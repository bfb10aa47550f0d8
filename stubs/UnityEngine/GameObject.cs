// Stand-in for UnityEngine.GameObject (Unity engine): name, active state, layer, tag, components, Find, messages.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelfValue = true;
		internal bool placeholder;
		internal bool dontDestroyOnLoad;
		internal bool isAsset;
		readonly Transform t;

		public GameObject() : this("New Game Object") { }

		public GameObject(string name)
		{
			this.name = name;
			t = new Transform();
			t.gameObjectValue = this;
			components.Add(t);
			Engine.objects.Add(this);
		}

		public Transform transform { get { return t; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return activeSelfValue; } }
		public int layer { get; set; }
		public string tag { get; set; } = "Untagged";
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }

		public bool activeInHierarchy
		{
			get {
				if (destroyed) return false;
				for (Transform x = t; x != null; x = x.parentValue)
					if (!x.gameObjectValue.activeSelfValue) return false;
				return true;
			}
		}

		public void SetActive(bool value)
		{
			if (activeSelfValue == value) return;
			var snap = Snapshot(this);
			activeSelfValue = value;
			ApplyActivation(snap);
		}

		// The subtree with each object's activeInHierarchy before a change; ApplyActivation sends the messages of the change.
		internal static List<KeyValuePair<GameObject, bool>> Snapshot(GameObject root)
		{
			var list = new List<KeyValuePair<GameObject, bool>>();
			foreach (Transform x in root.transform.Subtree()) list.Add(new KeyValuePair<GameObject, bool>(x.gameObjectValue, x.gameObjectValue.activeInHierarchy));
			return list;
		}

		internal static void ApplyActivation(List<KeyValuePair<GameObject, bool>> snap)
		{
			foreach (var pair in snap) {
				GameObject go = pair.Key;
				bool now = go.activeInHierarchy;
				if (go.destroyed || now == pair.Value) continue;
				foreach (Component c in go.components.ToArray()) {
					// An animation stops with its object, and plays its clip again when the object comes back.
					if (!now) (c as Animation)?.Step(0f);
					var mb = c as MonoBehaviour;
					if (mb == null || mb.destroyed || go.activeInHierarchy != now) continue;
					if (now) Engine.Activate(mb); else Engine.Deactivate(mb, true);
				}
			}
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponentOfType(typeof(T)); }

		internal Component AddComponentOfType(Type type)
		{
			if (type == typeof(Transform)) return t;
			foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true)) {
				Type need = req.m_Type0;
				if (need != null && !need.IsAbstract && !components.Any(need.IsInstanceOfType)) AddComponentOfType(need);
			}
			var c = (Component)Activator.CreateInstance(type, true);
			c.gameObjectValue = this;
			components.Add(c);
			if (c is Animation && !isAsset) Engine.animations.Add((Animation)c);
			var mb = c as MonoBehaviour;
			if (mb != null && !isAsset) {
				Engine.behaviours.Add(mb);
				if (activeInHierarchy) Engine.Activate(mb);
			}
			return c;
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components)
				if (c is T found) return found;
			if (placeholder && !destroyed) {
				Component added = Filler.AddFilled(this, typeof(T));
				if (added != null) return (T)(object)added;
			}
			return default(T);
		}

		public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }

		public T GetComponentInChildren<T>()
		{
			if (!activeInHierarchy) return default(T);
			foreach (Transform x in t.Subtree(false))
				foreach (Component c in x.gameObjectValue.components)
					if (c is T found) return found;
			return GetComponent<T>();
		}

		public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }

		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			var list = new List<T>();
			if (!includeInactive && !activeInHierarchy) return list.ToArray();
			foreach (Transform x in t.Subtree(includeInactive))
				list.AddRange(x.gameObjectValue.components.OfType<T>());
			// A placeholder holds what its code looks for, as GetComponent does.
			if (list.Count == 0 && placeholder && !destroyed) {
				T held = GetComponent<T>();
				if (held != null) list.Add(held);
			}
			return list.ToArray();
		}

		public static GameObject Find(string name)
		{
			bool fromRoot = name.StartsWith("/");
			string[] parts = name.Trim('/').Split('/');
			foreach (GameObject go in Engine.objects.ToArray()) {
				if (go.destroyed || go.name != parts[parts.Length - 1] || !go.activeInHierarchy) continue;
				Transform x = go.transform;
				int i = parts.Length - 1;
				while (i > 0 && x.parentValue != null && x.parentValue.name == parts[i - 1]) { x = x.parentValue; i--; }
				if (i == 0 && (!fromRoot || x.parentValue == null)) return go;
			}
			return null;
		}

		public void SendMessage(string methodName) { Messages.Send(this, methodName, null, false, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value) { Messages.Send(this, methodName, value, true, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value, SendMessageOptions options) { Messages.Send(this, methodName, value, true, options); }
		public void SendMessage(string methodName, SendMessageOptions options) { Messages.Send(this, methodName, null, false, options); }
	}
}
