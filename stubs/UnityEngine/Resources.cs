// Stand-in for UnityEngine.Resources, TextAsset, ScriptableObject and AssetBundle (Unity engine): assets read from the game's folder or JSON, blank placeholders where art is missing.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Newtonsoft.Json.Linq;

namespace UnityEngine
{
	public static class Resources
	{
		static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>(StringComparer.OrdinalIgnoreCase);
		static readonly string[] textExtensions = { ".txt", ".csv", ".json", ".bytes", ".xml", ".html", ".htm", ".yaml", ".asset" };

		public static Object Load(string path) { return Load(path, typeof(Object)); }

		public static Object Load(string path, Type systemTypeInstance)
		{
			Type type = systemTypeInstance ?? typeof(Object);
			string file = FindFile(Path.Combine(Engine.ProjectRoot ?? ".", "Assets", "Resources", path));
			string name = Path.GetFileName(path);
			Object asset;
			bool text = file != null && IsText(file);
			string key = text ? file : path + "|" + Blank(type).FullName;
			if (!cache.TryGetValue(key, out asset) || asset.destroyed) {
				asset = text ? FromBytes(File.ReadAllBytes(file), name) : NewBlank(type, name);
				if (asset == null) return null;
				cache[key] = asset;
			}
			return As(asset, type);
		}

		public static T[] LoadAll<T>(string path) where T : Object
		{
			string dir = Path.Combine(Engine.ProjectRoot ?? ".", "Assets", "Resources", path);
			if (!Directory.Exists(dir)) return new T[0];
			return Directory.GetFiles(dir, "*", SearchOption.AllDirectories)
				.Where(f => !f.EndsWith(".meta")).OrderBy(f => f, StringComparer.Ordinal)
				.Select(f => Path.Combine(path, Path.ChangeExtension(Path.GetRelativePath(dir, f), null)).Replace('\\', '/'))
				.Distinct().Select(p => Load(p, typeof(T)) as T).Where(a => a != null).ToArray();
		}

		// Editor-only API: reads <ProjectRoot>/<path>; null when there is no such file.
		public static Object LoadAssetAtPath(string assetPath, Type type)
		{
			string file = Path.Combine(Engine.ProjectRoot ?? ".", assetPath);
			if (!File.Exists(file)) file = FindFile(file);
			if (file == null) return null;
			Object asset;
			if (!cache.TryGetValue(file, out asset) || asset.destroyed) {
				asset = IsText(file) ? FromBytes(File.ReadAllBytes(file), Path.GetFileNameWithoutExtension(file)) : NewBlank(type ?? typeof(Object), Path.GetFileNameWithoutExtension(file));
				if (asset == null) return null;
				cache[file] = asset;
			}
			return As(asset, type ?? typeof(Object));
		}

		public static Object[] FindObjectsOfTypeAll(Type type)
		{
			var all = new List<Object>();
			foreach (GameObject go in Engine.objects.Concat(cache.Values.OfType<GameObject>().SelectMany(g => g.transform.Subtree().Select(t => t.gameObject)))) {
				if (go.destroyed) continue;
				all.Add(go);
				all.AddRange(go.components);
			}
			all.AddRange(cache.Values.Where(o => !(o is GameObject)));
			return all.Where(o => !o.destroyed && type.IsInstanceOfType(o)).Distinct().ToArray();
		}

		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation(); }

		internal static void Forget() { cache.Clear(); }

		// A prefab: a GameObject outside the scene, never awoken.
		internal static GameObject NewAsset(string name)
		{
			var go = new GameObject(name) { placeholder = true, isAsset = true };
			Engine.objects.Remove(go);
			return go;
		}

		static string FindFile(string pathWithoutExtension)
		{
			string dir = Path.GetDirectoryName(pathWithoutExtension);
			string name = Path.GetFileName(pathWithoutExtension);
			if (!Directory.Exists(dir)) return null;
			// Scripts beside the assets (a .cs file) are no assets.
			return Directory.GetFiles(dir, name + ".*").Where(f => !f.EndsWith(".meta") && !f.EndsWith(".cs") && Path.GetFileNameWithoutExtension(f) == name)
				.OrderBy(f => f, StringComparer.Ordinal).FirstOrDefault();
		}

		internal static Object FromBytes(byte[] bytes, string name)
		{
			string text = Decode(bytes);
			JObject obj;
			if (UnityJson.TryParse(text, out obj)) return UnityJson.Create(obj, name);
			return new TextAsset(bytes) { name = name };
		}

		static bool IsText(string file) { return textExtensions.Contains(Path.GetExtension(file).ToLowerInvariant()); }

		internal static string Decode(byte[] bytes)
		{
			string s = Encoding.UTF8.GetString(bytes);
			return s.Length > 0 && s[0] == '\uFEFF' ? s.Substring(1) : s;
		}

		// The kind of blank asset a request gets when there is no file.
		static Type Blank(Type type)
		{
			if (type == typeof(Object) || type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type)) return typeof(GameObject);
			return type;
		}

		static Object NewBlank(Type type, string name)
		{
			Type blank = Blank(type);
			if (blank == typeof(GameObject)) return NewAsset(name);
			if (blank == typeof(TextAsset) || typeof(ScriptableObject).IsAssignableFrom(blank) || blank.IsAbstract) return null;
			Object o;
			try {
				o = (Object)Activator.CreateInstance(blank, true);
			} catch (MissingMethodException) {
				o = (Object)System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(blank);
			}
			o.name = name;
			return o;
		}

		internal static Object As(Object asset, Type type)
		{
			var go = asset as GameObject;
			if (go != null && typeof(Component).IsAssignableFrom(type)) {
				Component c = go.components.FirstOrDefault(type.IsInstanceOfType);
				return c ?? (go.placeholder ? Filler.AddFilled(go, type) : null);
			}
			return type.IsInstanceOfType(asset) ? asset : null;
		}
	}

	public class TextAsset : Object
	{
		readonly byte[] data;

		internal TextAsset(byte[] data) { this.data = data; }

		public string text { get { return Engine.TextReplacements.Aggregate(Resources.Decode(data), (text, r) => text.Replace(r.Key, r.Value)); } }
		public byte[] bytes { get { return data; } }
	}

	public class ScriptableObject : Object
	{
		public static ScriptableObject CreateInstance(Type type) { return (ScriptableObject)Activator.CreateInstance(type, true); }

		public static T CreateInstance<T>() where T : ScriptableObject { return (T)CreateInstance(typeof(T)); }
	}

	// A bundle as the asset server stand-in serves it: the JSON of its main asset, {"$type": ..., ...}.
	public sealed class AssetBundle : Object
	{
		readonly Object main;

		internal AssetBundle(byte[] bytes, string name)
		{
			this.name = name;
			main = Resources.FromBytes(bytes, name);
		}

		public Object mainAsset { get { return main; } }

		public Object Load(string name, Type type) { return main == null ? null : Resources.As(main, type); }

		public Object LoadAsset(string name, Type type) { return Load(name, type); }

		public void Unload(bool unloadAllLoadedObjects)
		{
			if (unloadAllLoadedObjects && main != null) Engine.DestroyNow(main);
			destroyed = true;
		}
	}
}
