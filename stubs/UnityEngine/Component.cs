// Stand-in for UnityEngine.Component and UnityEngine.Behaviour (Unity engine): owner object, component queries, messages, enabled.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject gameObjectValue;
		// Fields its prefab names as null, which filling leaves empty (a reference to the scene that the prefab cannot hold).
		internal ICollection<string> emptyFields = new string[0];

		public GameObject gameObject { get { return gameObjectValue; } }
		public Transform transform { get { return gameObjectValue.transform; } }
		public override string name { get { return gameObjectValue.name; } set { gameObjectValue.name = value; } }
		public string tag { get { return gameObjectValue.tag; } set { gameObjectValue.tag = value; } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		public T GetComponent<T>() { return gameObjectValue.GetComponent<T>(); }
		public T[] GetComponents<T>() { return gameObjectValue.GetComponents<T>(); }
		public T GetComponentInChildren<T>() { return gameObjectValue.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>() { return gameObjectValue.GetComponentsInChildren<T>(false); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) { return gameObjectValue.GetComponentsInChildren<T>(includeInactive); }

		public T GetComponentInParent<T>()
		{
			for (Transform x = transform; x != null; x = x.parentValue) {
				if (!x.gameObjectValue.activeInHierarchy) continue;
				foreach (Component c in x.gameObjectValue.components)
					if (c is T found) return found;
			}
			return default(T);
		}

		public void SendMessage(string methodName) { gameObjectValue.SendMessage(methodName); }
		public void SendMessage(string methodName, object value) { gameObjectValue.SendMessage(methodName, value); }
		public void SendMessage(string methodName, object value, SendMessageOptions options) { gameObjectValue.SendMessage(methodName, value, options); }
		public void SendMessageUpwards(string methodName) { Messages.Upwards(gameObjectValue, methodName, null, false, SendMessageOptions.RequireReceiver); }
		public void SendMessageUpwards(string methodName, object value) { Messages.Upwards(gameObjectValue, methodName, value, true, SendMessageOptions.RequireReceiver); }
		public void SendMessageUpwards(string methodName, object value, SendMessageOptions options) { Messages.Upwards(gameObjectValue, methodName, value, true, options); }
		public void SendMessageUpwards(string methodName, SendMessageOptions options) { Messages.Upwards(gameObjectValue, methodName, null, false, options); }
	}

	public class Behaviour : Component
	{
		internal bool enabledValue = true;

		public bool enabled
		{
			get { return enabledValue; }
			set {
				if (enabledValue == value) return;
				enabledValue = value;
				var mb = this as MonoBehaviour;
				if (mb == null || destroyed || !mb.awoken || !gameObjectValue.activeInHierarchy) return;
				if (value) Engine.Activate(mb); else Engine.Deactivate(mb, false);
			}
		}
	}
}
