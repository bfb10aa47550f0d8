// Stand-in for the Unity player loop (Unity engine): frames of 1/60 s with Awake/OnEnable/Start/FixedUpdate/physics/Update/coroutines/Invoke/LateUpdate/destroys, scene loading; set up by the host.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Engine
	{
		// Scene name -> the root component types of the scene, each on its own root GameObject (registered by the host).
		public static readonly Dictionary<string, Type[]> Scenes = new Dictionary<string, Type[]>();
		// The game's source folder: Resources.Load reads <ProjectRoot>/Assets/Resources, LoadAssetAtPath <ProjectRoot>/<path>.
		public static string ProjectRoot;
		// Folder of PlayerPrefs (the device's persistent data path).
		public static string PersistentDataPath;
		// Every URL passed to Application.OpenURL.
		public static readonly List<string> OpenedUrls = new List<string>();
		// Text replaced in every text asset the game reads, as a build for this machine would hold it (set by the host: the server's address).
		public static readonly Dictionary<string, string> TextReplacements = new Dictionary<string, string>();

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		// The animations of the scene's objects (not of assets), which the player loop runs.
		internal static readonly List<Animation> animations = new List<Animation>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<KeyValuePair<MonoBehaviour, KeyValuePair<string, double>>> invokes = new List<KeyValuePair<MonoBehaviour, KeyValuePair<string, double>>>();
		static readonly List<KeyValuePair<Object, double>> destroys = new List<KeyValuePair<Object, double>>();
		static readonly List<MonoBehaviour> pendingAwake = new List<MonoBehaviour>();
		static int suspended;
		internal static string pendingLevel;
		internal static string loadedLevel = "";

		public static int FrameCount { get { return Time.frame; } }

		public static GameObject[] RootObjects()
		{
			return objects.Where(g => !g.destroyed && g.transform.parentValue == null).ToArray();
		}

		// Nothing left to run by itself: no scene to load, Start to call, coroutine, Invoke, delayed Destroy or request in flight.
		public static bool IsIdle
		{
			get {
				return pendingLevel == null && coroutines.All(c => c.done) && invokes.Count == 0 && destroys.Count == 0
					&& WWW.inFlight == 0 && !behaviours.Any(b => b.live && !b.started && !b.destroyed);
			}
		}

		// One frame; requests in flight are answered before it, so a request takes the same frames however long the server needs.
		public static void Step()
		{
			WWW.WaitInFlight(TimeSpan.FromSeconds(10));
			if (pendingLevel != null) LoadPendingLevel();
			Time.Advance();
			foreach (MonoBehaviour b in behaviours.ToArray())
				if (b.live && !b.started && !b.destroyed) {
					b.started = true;
					Messages.Callback(b, "Start");
				}
			if (Time.timeScale > 0f) {
				RunCallback("FixedUpdate");
				Physics.Step(Time.deltaTime);
				Resume(Coroutine.Wait.FixedUpdate);
			}
			RunCallback("Update");
			Resume(Coroutine.Wait.Frame);
			RunInvokes();
			foreach (Animation a in animations.ToArray())
				if (!a.destroyed) a.Step(Time.deltaTime);
			RunCallback("LateUpdate");
			Resume(Coroutine.Wait.EndOfFrame);
			RunDestroys();
			if (pendingLevel != null) LoadPendingLevel();
		}

		// Steps at least one frame, then until idle or maxFrames. Returns the frames run.
		public static int RunUntilIdle(int maxFrames)
		{
			int frames = 0;
			do {
				Step();
				frames++;
			} while (frames < maxFrames && !IsIdle);
			return frames;
		}

		// For tests: destroys every object and forgets coroutines, timers, the loaded scene, loaded resources, PlayerPrefs in memory and time.
		public static void Reset()
		{
			// The application quits: its scripts hear OnApplicationQuit before they are destroyed.
			foreach (MonoBehaviour b in behaviours.ToArray())
				if (!b.destroyed && b.awoken) Messages.Callback(b, "OnApplicationQuit");
			foreach (GameObject go in RootObjects()) DestroyNow(go);
			objects.Clear();
			behaviours.Clear();
			animations.Clear();
			coroutines.Clear();
			invokes.Clear();
			destroys.Clear();
			pendingAwake.Clear();
			suspended = 0;
			pendingLevel = null;
			loadedLevel = "";
			OpenedUrls.Clear();
			Time.Reset();
			PlayerPrefs.Forget();
			Resources.Forget();
		}

		static void RunCallback(string name)
		{
			foreach (MonoBehaviour b in behaviours.ToArray())
				if (b.live && b.started && !b.destroyed) Messages.Callback(b, name);
		}

		// Awake (once) and OnEnable for a behaviour whose object is active; deferred while serialized content is being built.
		internal static void Activate(MonoBehaviour b)
		{
			if (suspended > 0) {
				if (!pendingAwake.Contains(b)) pendingAwake.Add(b);
				return;
			}
			GameObject go = b.gameObject;
			if (b.destroyed || go.isAsset || !go.activeInHierarchy) return;
			if (!b.awoken) {
				b.awoken = true;
				Messages.Callback(b, "Awake");
				if (b.destroyed || !go.activeInHierarchy) return;
			}
			if (b.enabledValue && !b.live) {
				b.live = true;
				Messages.Callback(b, "OnEnable");
			}
		}

		internal static void Deactivate(MonoBehaviour b, bool objectInactive)
		{
			if (b.live) {
				b.live = false;
				Messages.Callback(b, "OnDisable");
			}
			if (objectInactive) StopCoroutines(b, null, null);
		}

		// Between Suspend and Resume, objects that are added or instantiated wait to be awoken (the host builds a scene's content so).
		public static void Suspend() { suspended++; }

		public static void Resume()
		{
			if (--suspended > 0) return;
			MonoBehaviour[] list = pendingAwake.ToArray();
			pendingAwake.Clear();
			foreach (MonoBehaviour b in list) Activate(b);
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			if (routine == null) return null;
			if (owner.destroyed || !owner.gameObject.activeInHierarchy) {
				Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
				return null;
			}
			var co = new Coroutine(owner, routine, methodName);
			coroutines.Add(co);
			Advance(co);
			return co;
		}

		internal static void StopCoroutines(MonoBehaviour owner, string methodName, IEnumerator routine)
		{
			foreach (Coroutine co in coroutines)
				if (co.owner == (object)owner && (methodName == null || co.methodName == methodName) && (routine == null || co.routine == routine))
					co.done = true;
		}

		// Runs a coroutine up to its next yield and notes what it waits for.
		static void Advance(Coroutine co)
		{
			while (!co.done) {
				IEnumerator top = co.stack.Peek();
				bool moved;
				try {
					moved = top.MoveNext();
				} catch (Exception e) {
					Debug.LogException(e);
					co.done = true;
					return;
				}
				if (co.done) return;
				if (!moved) {
					co.stack.Pop();
					if (co.stack.Count == 0) co.done = true;
					continue;
				}
				object y = top.Current;
				if (y is IEnumerator) {
					co.stack.Push((IEnumerator)y);
					continue;
				}
				if (y is AsyncOperation) continue;
				var inner = y as Coroutine;
				if (inner != null) {
					if (inner.done) continue;
					co.wait = Coroutine.Wait.Routine;
					co.waitFor = inner;
				} else if (y is WaitForSeconds) {
					co.wait = Coroutine.Wait.Seconds;
					co.readyTime = Time.now + ((WaitForSeconds)y).seconds;
				} else if (y is WaitForEndOfFrame) {
					co.wait = Coroutine.Wait.EndOfFrame;
					co.readyFrame = Time.frame;
				} else if (y is WaitForFixedUpdate) {
					co.wait = Coroutine.Wait.FixedUpdate;
					co.readyFrame = Time.frame;
				} else {
					co.wait = Coroutine.Wait.Frame;
					co.readyFrame = Time.frame + 1;
				}
				return;
			}
		}

		static void Resume(Coroutine.Wait phase)
		{
			foreach (Coroutine co in coroutines.ToArray()) {
				if (co.done) continue;
				if (co.owner.destroyed || !co.owner.gameObject.activeInHierarchy) {
					co.done = true;
					continue;
				}
				bool ready;
				if (phase == Coroutine.Wait.Frame)
					ready = (co.wait == Coroutine.Wait.Frame && Time.frame >= co.readyFrame)
						|| (co.wait == Coroutine.Wait.Seconds && Time.now >= co.readyTime - 1e-6)
						|| (co.wait == Coroutine.Wait.Routine && co.waitFor.done);
				else
					ready = co.wait == phase && Time.frame >= co.readyFrame;
				if (ready) Advance(co);
			}
			coroutines.RemoveAll(c => c.done);
		}

		internal static void AddInvoke(MonoBehaviour owner, string methodName, float delay)
		{
			invokes.Add(new KeyValuePair<MonoBehaviour, KeyValuePair<string, double>>(owner, new KeyValuePair<string, double>(methodName, Time.now + delay)));
		}

		internal static void CancelInvoke(MonoBehaviour owner, string methodName)
		{
			invokes.RemoveAll(i => i.Key == (object)owner && i.Value.Key == methodName);
		}

		static void RunInvokes()
		{
			foreach (var i in invokes.ToArray()) {
				if (Time.now < i.Value.Value - 1e-6 || !invokes.Remove(i)) continue;
				MonoBehaviour b = i.Key;
				if (b.destroyed) continue;
				var m = Messages.Find(b.GetType(), i.Value.Key, null, false);
				if (m == null) Debug.LogError("Trying to Invoke method: " + b.GetType().Name + "." + i.Value.Key + " couldn't be called.");
				else Messages.Call(b, m, null);
			}
		}

		internal static void QueueDestroy(Object obj, float delay)
		{
			if (ReferenceEquals(obj, null) || obj.destroyed) return;
			destroys.Add(new KeyValuePair<Object, double>(obj, delay > 0f ? Time.now + delay : -1));
		}

		static void RunDestroys()
		{
			foreach (var d in destroys.ToArray())
				if (d.Value < 0 || Time.now >= d.Value - 1e-6) {
					destroys.Remove(d);
					DestroyNow(d.Key);
				}
			Sweep();
		}

		static void Sweep()
		{
			objects.RemoveAll(g => g.destroyed);
			behaviours.RemoveAll(b => b.destroyed);
			animations.RemoveAll(a => a.destroyed);
			invokes.RemoveAll(i => i.Key.destroyed);
		}

		// Destroys now: OnDisable and OnDestroy on the behaviours, then the object (and its children) becomes fake-null.
		internal static void DestroyNow(Object obj)
		{
			if (ReferenceEquals(obj, null) || obj.destroyed) return;
			var go = obj as GameObject;
			if (go != null) {
				List<Transform> subtree = go.transform.Subtree().ToList();
				foreach (Transform x in subtree)
					foreach (MonoBehaviour b in x.gameObjectValue.components.OfType<MonoBehaviour>().ToArray())
						Deactivate(b, true);
				foreach (Transform x in subtree)
					foreach (MonoBehaviour b in x.gameObjectValue.components.OfType<MonoBehaviour>().ToArray())
						if (b.awoken && !b.destroyed) Messages.Callback(b, "OnDestroy");
				if (go.transform.parentValue != null) go.transform.parentValue.children.Remove(go.transform);
				go.transform.parentValue = null;
				foreach (Transform x in subtree) {
					x.gameObjectValue.destroyed = true;
					foreach (Component c in x.gameObjectValue.components) c.destroyed = true;
				}
				return;
			}
			if (obj is Transform) {
				Debug.LogError("Destroying the transform component is not permitted.");
				return;
			}
			var mb = obj as MonoBehaviour;
			if (mb != null) {
				Deactivate(mb, true);
				if (mb.awoken) Messages.Callback(mb, "OnDestroy");
			}
			var comp = obj as Component;
			if (comp != null) comp.gameObjectValue.components.Remove(comp);
			obj.destroyed = true;
		}

		static void LoadPendingLevel()
		{
			string name = pendingLevel;
			pendingLevel = null;
			Type[] types;
			if (!Scenes.TryGetValue(name, out types)) {
				Debug.LogError("Level '" + name + "' (-1) couldn't be loaded because it has not been added to the build settings.");
				return;
			}
			foreach (GameObject root in RootObjects())
				if (!root.dontDestroyOnLoad) DestroyNow(root);
			Sweep();
			loadedLevel = name;
			Suspend();
			try {
				foreach (Type type in types) {
					var go = new GameObject(type.Name) { placeholder = true };
					go.AddComponentOfType(type);
					Filler.Fill(go);
				}
			} finally {
				Resume();
			}
			// After the scene's Awake, before Start: every active script, kept ones too, hears OnLevelWasLoaded(level).
			int level = Scenes.Keys.ToList().IndexOf(name);
			foreach (GameObject root in RootObjects())
				foreach (Transform x in root.transform.Subtree(false))
					Messages.Deliver(x.gameObjectValue, "OnLevelWasLoaded", level, true);
		}
	}
}
