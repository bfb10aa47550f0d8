// Stand-in for Unity's serialized content (Unity engine): filling scene roots and prefab placeholders, Instantiate's copy, fields from JSON.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;

namespace UnityEngine
{
	internal static class Filler
	{
		const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		const int MaxObjects = 5000;

		// Fields Unity would serialize (public or [SerializeField]) declared by the game's classes, not by the stand-ins.
		internal static IEnumerable<FieldInfo> SerializedFields(Type type)
		{
			var list = new List<FieldInfo>();
			for (Type t = type; t != null && t.Assembly != typeof(Object).Assembly; t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(Flags))
					if (!f.IsInitOnly && !f.IsNotSerialized && !f.IsLiteral && (f.IsPublic || f.IsDefined(typeof(SerializeField), true)))
						list.Add(f);
			return list;
		}

		// What the prefab would have held: a filled T added to a placeholder that lacks it.
		internal static Component AddFilled(GameObject go, Type type)
		{
			// A prefab's button (an object that takes clicks, or a blank one the scene names a button) holds a collider, as NGUI needs:
			// a box one when the game asks for any Collider.
			if (type == typeof(Collider) && (go.name.EndsWith("Button") || go.components.Any(c => c.GetType().GetMethod("OnClick",
				BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null))) type = typeof(BoxCollider);
			// A tweened object holds some tween: an alpha one when the game asks for any UITweener.
			if (type == typeof(global::UITweener)) type = typeof(global::TweenAlpha);
			if (!typeof(Component).IsAssignableFrom(type) || type.IsAbstract || type.ContainsGenericParameters) return null;
			Engine.Suspend();
			try {
				Component c = go.AddComponentOfType(type);
				Fill(go);
				return c;
			} finally {
				Engine.Resume();
			}
		}

		// Fills the null Component and GameObject fields of the object's components, one level at a time: a GameObject field gets a blank
		// placeholder child, a component field the component already on the object or above it, else a new child carrying a filled one
		// (never of a type already on the object or above it: such a field stays null).
		internal static void Fill(GameObject go)
		{
			var queue = new Queue<Component>(go.components.Where(c => !(c is Transform)));
			int made = 0;
			while (queue.Count > 0) {
				Component owner = queue.Dequeue();
				foreach (FieldInfo f in SerializedFields(owner.GetType())) {
					if (owner.emptyFields.Contains(f.Name)) continue;
					// A prefab's UITweener field holds some concrete tween: a TweenScale here.
					Type ft = f.FieldType == typeof(UITweener) ? typeof(TweenScale) : f.FieldType;
					if (!ReferenceEquals(f.GetValue(owner), null)) continue;
					// A serialized array or list is never null in Unity: an empty one.
					if (ft.IsArray || (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>))) {
						f.SetValue(owner, ft.IsArray ? Array.CreateInstance(ft.GetElementType(), 0) : Activator.CreateInstance(ft));
						continue;
					}
					if (IsPlainSerializable(ft)) {
						f.SetValue(owner, NewPlain(ft, owner.gameObject, f.Name, queue, 0));
						continue;
					}
					bool isGo = ft == typeof(GameObject);
					if (!isGo && (!typeof(Component).IsAssignableFrom(ft) || ft.IsAbstract || ft.ContainsGenericParameters)) continue;
					if (!isGo && ft != typeof(Transform)) {
						Component near = Above(owner).FirstOrDefault(c => c != owner && ft.IsInstanceOfType(c));
						if (near != null) {
							f.SetValue(owner, near);
							continue;
						}
						if (ft == typeof(Component) || ft == typeof(Behaviour) || ft == typeof(MonoBehaviour) || Above(owner).Any(c => c.GetType() == ft)) continue;
					}
					if (++made > MaxObjects) {
						Debug.LogWarning("Filling " + go.name + ": more than " + MaxObjects + " objects, the rest stay null.");
						return;
					}
					GameObject child = NewChild(owner.gameObject, f.Name);
					if (isGo) {
						f.SetValue(owner, child);
					} else if (ft == typeof(Transform)) {
						f.SetValue(owner, child.transform);
					} else {
						f.SetValue(owner, child.AddComponentOfType(ft));
						foreach (Component c in child.components)
							if (!(c is Transform)) queue.Enqueue(c);
					}
				}
			}
		}

		// A [Serializable] class of the game: Unity always creates it, with "" for its strings and its own fields serialized.
		internal static bool IsPlainSerializable(Type t)
		{
			return t.IsClass && !t.IsAbstract && !t.ContainsGenericParameters && !typeof(Object).IsAssignableFrom(t)
				&& t.IsDefined(typeof(SerializableAttribute), false) && t.Assembly.GetName().Name == "Assembly-CSharp";
		}

		// Its GameObject and component fields become children of a holder named after the field (made when it has such a field).
		static object NewPlain(Type type, GameObject parent, string name, Queue<Component> queue, int depth)
		{
			object o = Activator.CreateInstance(type, true);
			GameObject holder = null;
			foreach (FieldInfo f in SerializedFields(type)) {
				Type ft = f.FieldType;
				if (!ReferenceEquals(f.GetValue(o), null)) continue;
				if (ft == typeof(string)) {
					f.SetValue(o, string.Empty);
					continue;
				}
				bool isComponent = typeof(Component).IsAssignableFrom(ft) && !ft.IsAbstract && !ft.ContainsGenericParameters;
				bool isPlain = IsPlainSerializable(ft) && depth < 4;
				if (ft != typeof(GameObject) && !isComponent && !isPlain) continue;
				if (holder == null) holder = NewChild(parent, name);
				if (ft == typeof(GameObject)) {
					f.SetValue(o, NewChild(holder, f.Name));
				} else if (ft == typeof(Transform)) {
					f.SetValue(o, NewChild(holder, f.Name).transform);
				} else if (isComponent) {
					Component c = NewChild(holder, f.Name).AddComponentOfType(ft);
					f.SetValue(o, c);
					queue.Enqueue(c);
				} else {
					f.SetValue(o, NewPlain(ft, holder, f.Name, queue, depth + 1));
				}
			}
			return o;
		}

		// The components of the owner's object and of its parents, nearest first.
		static IEnumerable<Component> Above(Component owner)
		{
			for (Transform x = owner.transform; x != null; x = x.parentValue)
				foreach (Component c in x.gameObjectValue.components)
					if (!(c is Transform)) yield return c;
		}

		internal static GameObject NewChild(GameObject parent, string name)
		{
			GameObject child = parent.isAsset ? Resources.NewAsset(name) : new GameObject(name);
			child.placeholder = true;
			child.layer = parent.layer;
			child.transform.parentValue = parent.transform;
			parent.transform.children.Add(child.transform);
			return child;
		}
	}

	internal static class Cloner
	{
		const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		internal static Object Instantiate(Object original, (Vector3, Quaternion)? at)
		{
			if (ReferenceEquals(original, null) || original.destroyed) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject source = original as GameObject ?? (original as Component)?.gameObject;
			if (source == null) {
				Object copy = original.ShallowCopy();
				copy.name = original.name + "(Clone)";
				return copy;
			}
			var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			Engine.Suspend();
			try {
				GameObject root = Copy(source, null, map);
				root.name = source.name + "(Clone)";
				root.transform.localPosition = at.HasValue ? at.Value.Item1 : source.transform.position;
				root.transform.localRotation = at.HasValue ? at.Value.Item2 : source.transform.rotation;
				foreach (object o in map.Values.ToArray())
					if (o is Component && !(o is Transform)) Repoint(o, map);
				return (Object)map[original];
			} finally {
				Engine.Resume();
			}
		}

		static GameObject Copy(GameObject src, Transform parent, Dictionary<object, object> map)
		{
			var go = new GameObject(src.name) { placeholder = src.placeholder, layer = src.layer, tag = src.tag };
			go.activeSelfValue = src.activeSelfValue;
			map[src] = go;
			map[src.transform] = go.transform;
			if (parent != null) {
				go.transform.parentValue = parent;
				parent.children.Add(go.transform);
			}
			go.transform.localPosition = src.transform.localPosition;
			go.transform.localRotation = src.transform.localRotation;
			go.transform.localScale = src.transform.localScale;
			foreach (Component c in src.components) {
				if (c is Transform) continue;
				var copy = (Component)c.ShallowCopy();
				copy.gameObjectValue = go;
				go.components.Add(copy);
				map[c] = copy;
				(copy as Animation)?.Copied();
				var mb = copy as MonoBehaviour;
				if (mb != null) {
					mb.awoken = mb.started = mb.live = false;
					Engine.behaviours.Add(mb);
					Engine.Activate(mb);
				}
			}
			foreach (Transform child in src.transform.children) Copy(child.gameObjectValue, go.transform, map);
			return go;
		}

		static readonly MethodInfo memberwiseClone = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);

		// References to objects of the copied tree are re-pointed to their copies; arrays, lists and [Serializable] classes are new ones.
		static void Repoint(object target, Dictionary<object, object> map)
		{
			for (Type t = target.GetType(); t != null && t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(Flags)) {
					if (f.IsInitOnly || f.FieldType.IsValueType || f.FieldType == typeof(string)) continue;
					object v = f.GetValue(target);
					if (v == null) continue;
					object mapped;
					if (map.TryGetValue(v, out mapped)) {
						f.SetValue(target, mapped);
					} else if (Filler.IsPlainSerializable(v.GetType())) {
						f.SetValue(target, Copied(v, map));
					} else if (v is Array) {
						var a = (Array)((Array)v).Clone();
						for (int i = 0; i < a.Length; i++) {
							object e = a.GetValue(i);
							if (e != null) a.SetValue(Copied(e, map), i);
						}
						f.SetValue(target, a);
					} else if (v is IList && v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>)) {
						var list = (IList)Activator.CreateInstance(v.GetType(), v);
						for (int i = 0; i < list.Count; i++) {
							object e = list[i];
							if (e != null) list[i] = Copied(e, map);
						}
						f.SetValue(target, list);
					}
				}
		}

		// An element's copy: the copy of an object of the tree, a new [Serializable] object (a list's entry) re-pointed the same way, else itself.
		static object Copied(object v, Dictionary<object, object> map)
		{
			object mapped;
			if (map.TryGetValue(v, out mapped)) return mapped;
			if (!Filler.IsPlainSerializable(v.GetType())) return v;
			object copy = memberwiseClone.Invoke(v, null);
			Repoint(copy, map);
			return copy;
		}
	}

	// Game objects from JSON, with the fields Unity would serialize: {"$type": "Full.Type.Name", "field": value, ...}.
	internal static class UnityJson
	{
		sealed class Resolver : DefaultContractResolver
		{
			protected override List<MemberInfo> GetSerializableMembers(Type objectType)
			{
				if (typeof(Object).IsAssignableFrom(objectType) || InspectorClass(objectType)) return Filler.SerializedFields(objectType).Cast<MemberInfo>().ToList();
				return base.GetSerializableMembers(objectType);
			}

			// A [Serializable] class of the game with [SerializeField] private fields: made for the inspector, serialized as Unity does.
			static bool InspectorClass(Type t)
			{
				return Filler.IsPlainSerializable(t) && Filler.SerializedFields(t).Any(f => !f.IsPublic);
			}

			protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
			{
				JsonProperty p = base.CreateProperty(member, memberSerialization);
				if (member is FieldInfo) p.Readable = p.Writable = true;
				return p;
			}
		}

		// The prefab being read from JSON, and its root.
		static GameObject owner, root;

		// A reference to an asset is its Resources path: "field": "Effects/Par" is Resources.Load("Effects/Par").
		sealed class AssetReference : JsonConverter
		{
			public override bool CanWrite { get { return false; } }
			public override bool CanConvert(Type t) { return typeof(Object).IsAssignableFrom(t); }
			public override void WriteJson(JsonWriter writer, object value, JsonSerializer s) { throw new NotSupportedException(); }

			public override object ReadJson(JsonReader reader, Type t, object existing, JsonSerializer s)
			{
				if (reader.TokenType == JsonToken.Null) return null;
				// "/" is the prefab's own root, as a reference inside the prefab (a button's message target).
				if (reader.TokenType == JsonToken.String && (string)reader.Value == "/" && root != null)
					return t == typeof(GameObject) ? (object)root : root.components.FirstOrDefault(t.IsInstanceOfType);
				// "/A/B" is the prefab's object at that path, or its component of the field's type: made here when the JSON describes it further on.
				if (reader.TokenType == JsonToken.String && ((string)reader.Value).StartsWith("/") && root != null) {
					GameObject at = Descendant(root, ((string)reader.Value).Substring(1), madeByPath);
					return t == typeof(GameObject) ? (object)at : at.components.FirstOrDefault(t.IsInstanceOfType) ?? at.AddComponentOfType(t);
				}
				if (reader.TokenType == JsonToken.String) return Resources.Load((string)reader.Value, t);
				// An object for a GameObject or component field of a prefab is its child named after the field, carrying that component
				// filled from the object: "table": {"entries": [{}, {}]} makes the children table, table/entries[0], table/entries[1].
				if (existing == null && owner != null && (t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t))) {
					// A child that a path made before is this one; else each object value is a new child (a list's entries share names).
					string name = reader.Path.Substring(reader.Path.LastIndexOf('.') + 1);
					Transform made = owner.transform.children.FirstOrDefault(x => x.name == name && madeByPath.Contains(x.gameObjectValue));
					GameObject child = made != null ? made.gameObjectValue : Filler.NewChild(owner, name);
					madeByPath.Remove(child);
					// The child's (other) components, as a prefab's: "camera": {"$components": [{"$type": "UICamera"}]}.
					JObject json = JObject.Load(reader);
					TakeActive(child, json);
					Component c = t == typeof(GameObject) ? null : child.components.FirstOrDefault(t.IsInstanceOfType) ?? child.AddComponentOfType(t);
					GameObject parent = owner;
					owner = child;
					try {
						AddComponents(child, json["$components"]);
						json.Remove("$components");
						if (c != null) s.Populate(json.CreateReader(), c);
					} finally { owner = parent; }
					Filler.Fill(child);
					return t == typeof(GameObject) ? (object)child : c;
				}
				object o = existing ?? Activator.CreateInstance(t, true);
				s.Populate(reader, o);
				return o;
			}
		}

		static readonly JsonSerializer serializer = JsonSerializer.Create(new JsonSerializerSettings {
			Converters = { new AssetReference() },
			ContractResolver = new Resolver(),
			ObjectCreationHandling = ObjectCreationHandling.Replace,
		});

		// A stand-in's component (NGUI's UIButtonMessage ...): its public members, references as above.
		static readonly JsonSerializer standIn = JsonSerializer.Create(new JsonSerializerSettings {
			Converters = { new AssetReference() },
			ObjectCreationHandling = ObjectCreationHandling.Replace,
		});

		// Components of a prefab's object from JSON, [{"$type": "UILabel", "text": "PAR"}, ...]: a stand-in's by its public members,
		// the game's as Unity serializes them (an object value making a child of the current owner). One the object has already
		// (its field's own, or one a path made) is the one filled.
		static void AddComponents(GameObject at, JToken list)
		{
			foreach (JObject m in (list as JArray) ?? new JArray()) {
				var p = (JObject)m.DeepClone();
				Type type = FindType((string)p["$type"]);
				Component c = at.components.FirstOrDefault(x => x.GetType() == type) ?? at.AddComponentOfType(type);
				p.Remove("$type");
				(c.GetType().Assembly == typeof(Object).Assembly ? standIn : serializer).Populate(p.CreateReader(), c);
			}
		}

		// The objects that a path reference made before the JSON described them.
		static readonly HashSet<GameObject> madeByPath = new HashSet<GameObject>();

		// The object at the path below the given one, made (a blank placeholder) where the prefab has none yet; made lists the new ones.
		static GameObject Descendant(GameObject at, string path, HashSet<GameObject> made = null)
		{
			foreach (string part in path.Split('/')) {
				Transform found = at.transform.children.FirstOrDefault(x => x.name == part);
				at = found != null ? found.gameObject : Filler.NewChild(at, part);
				if (found == null && made != null) made.Add(at);
			}
			return at;
		}

		// "$active": false: the object is saved inactive, as a pop-up that waits to be opened.
		static void TakeActive(GameObject at, JObject json)
		{
			JToken active = json["$active"];
			json.Remove("$active");
			if (active != null) at.activeSelfValue = (bool)active;
		}

		internal static bool TryParse(string text, out JObject obj)
		{
			obj = null;
			if (text == null || !text.TrimStart().StartsWith("{")) return false;
			try {
				obj = JObject.Parse(text);
			} catch (JsonException) {
				return false;
			}
			return obj["$type"] != null;
		}

		internal static Type FindType(string name)
		{
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies()) {
				Type t = a.GetType(name, false);
				if (t != null) return t;
			}
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies()) {
				Type[] types;
				try { types = a.GetTypes(); } catch (ReflectionTypeLoadException e) { types = e.Types.Where(x => x != null).ToArray(); }
				Type t = types.FirstOrDefault(x => x.Name == name || x.FullName == name);
				if (t != null) return t;
			}
			return null;
		}

		// A ScriptableObject, or a prefab placeholder carrying the component, of the JSON's $type, filled from the JSON.
		internal static Object Create(JObject obj, string name)
		{
			string typeName = (string)obj["$type"];
			Type type = FindType(typeName);
			if (type == null) {
				Debug.LogError("Unknown $type " + typeName + " in asset " + name);
				return null;
			}
			obj = (JObject)obj.DeepClone();
			obj.Remove("$type");
			if (typeof(Component).IsAssignableFrom(type)) {
				GameObject go = Resources.NewAsset(name);
				// "$layer": "GolfBall": the prefab's layer, which its filled children take too.
				if (obj["$layer"] != null) go.layer = LayerMask.NameToLayer((string)obj["$layer"]);
				obj.Remove("$layer");
				JToken more = obj["$components"];
				obj.Remove("$components");
				JToken placeholder = obj["$placeholder"];
				obj.Remove("$placeholder");
				// The prefab's named descendants: "$children": {"Panel/Grid/Button": {"$type": "UIButtonMessage", ...}} ({} for a blank one).
				var children = obj["$children"] as JObject;
				obj.Remove("$children");
				Component c = go.AddComponentOfType(type);
				// "field": null keeps a field of the root empty: a reference to the scene that the prefab cannot hold (the game finds it itself).
				c.emptyFields = obj.Properties().Where(p => p.Value.Type == JTokenType.Null).Select(p => p.Name).ToList();
				// A prefab read while another is read (a field of it names this one) leaves the other's owner and root as they were.
				GameObject outerOwner = owner, outerRoot = root;
				owner = root = go;
				try {
					serializer.Populate(obj.CreateReader(), c);
					foreach (JProperty d in (children ?? new JObject()).Properties()) {
						GameObject at = Descendant(go, d.Name);
						var json = (JObject)d.Value.DeepClone();
						TakeActive(at, json);
						if (json["$type"] == null) continue;
						// The descendant's other components: "$components": [{"$type": "UIPanel"}, ...], filled the same way.
						JToken others = json["$components"];
						json.Remove("$components");
						owner = at;
						AddComponents(at, new JArray(json));
						AddComponents(at, others);
					}
					// The prefab's other components: "$components": [{"$type": "SphereCollider", "radius": 0.02}, ...].
					owner = go;
					AddComponents(go, more);
				} finally {
					owner = outerOwner;
					root = outerRoot;
					if (root == null) madeByPath.Clear();
				}
				// "$placeholder": false: the prefab is written whole; it holds only the components the JSON names, and a field it leaves out is None.
				if (placeholder != null && !(bool)placeholder) go.placeholder = false;
				// Every other object's game components are filled, wherever the JSON put them.
				foreach (Transform x in go.transform.Subtree().ToList())
					if (x.gameObjectValue.placeholder) Filler.Fill(x.gameObjectValue);
				return go;
			}
			if (!typeof(ScriptableObject).IsAssignableFrom(type) && typeof(Object).IsAssignableFrom(type) && type.Assembly == typeof(Object).Assembly) {
				// An asset of the engine's own (a PhysicMaterial, ...): its properties.
				var asset = (Object)Activator.CreateInstance(type, true);
				JsonSerializer.CreateDefault().Populate(obj.CreateReader(), asset);
				asset.name = name;
				return asset;
			}
			if (!typeof(ScriptableObject).IsAssignableFrom(type)) {
				Debug.LogError("$type " + typeName + " of asset " + name + " is no ScriptableObject or component");
				return null;
			}
			ScriptableObject so = ScriptableObject.CreateInstance(type);
			serializer.Populate(obj.CreateReader(), so);
			so.name = name;
			return so;
		}
	}
}
