// Stand-in for UnityEngine.PlayerPrefs (Unity engine): typed values kept in a dictionary, saved on each change to PlayerPrefs.json under Engine.PersistentDataPath.
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json.Linq;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static Dictionary<string, object> values;

		static string FilePath { get { return Engine.PersistentDataPath == null ? null : Path.Combine(Engine.PersistentDataPath, "PlayerPrefs.json"); } }

		static Dictionary<string, object> Values
		{
			get {
				if (values != null) return values;
				values = new Dictionary<string, object>();
				string file = FilePath;
				if (file != null && File.Exists(file))
					foreach (var p in JObject.Parse(File.ReadAllText(file)).Properties())
						values[p.Name] = p.Value.Type == JTokenType.Integer ? (object)(int)p.Value
							: p.Value.Type == JTokenType.Float ? (object)(float)p.Value : (string)p.Value;
				return values;
			}
		}

		static void Set(string key, object value)
		{
			Values[key] = value;
			Save();
		}

		static void Save()
		{
			string file = FilePath;
			if (file == null) return;
			var obj = new JObject();
			foreach (var pair in Values) obj[pair.Key] = JToken.FromObject(pair.Value);
			Directory.CreateDirectory(Path.GetDirectoryName(file));
			File.WriteAllText(file, obj.ToString());
		}

		public static int GetInt(string key) { object v; return Values.TryGetValue(key, out v) && v is int ? (int)v : 0; }
		public static void SetInt(string key, int value) { Set(key, value); }
		public static float GetFloat(string key) { return GetFloat(key, 0f); }
		public static float GetFloat(string key, float defaultValue) { object v; return Values.TryGetValue(key, out v) && v is float ? (float)v : defaultValue; }
		public static void SetFloat(string key, float value) { Set(key, value); }
		public static string GetString(string key) { object v; return Values.TryGetValue(key, out v) && v is string ? (string)v : ""; }
		public static void SetString(string key, string value) { Set(key, value ?? ""); }

		public static void DeleteKey(string key)
		{
			if (Values.Remove(key)) Save();
		}

		public static void DeleteAll()
		{
			Values.Clear();
			Save();
		}

		// Engine.Reset: forget the values in memory; they are read again from the file under the (new) persistent data path.
		internal static void Forget() { values = null; }
	}
}
