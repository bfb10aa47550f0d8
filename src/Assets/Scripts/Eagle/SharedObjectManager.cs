using System.Collections.Generic;

namespace Eagle
{
	/// <summary>
	/// Objects shared across scenes, by key or by their type.
	/// </summary>
	public static class SharedObjectManager
	{
		private static readonly Dictionary<string, object> objects = new Dictionary<string, object>();

		public static void Register(string key, object obj)
		{
			objects[key] = obj;
		}

		/// <summary>Registers obj under its type, where Get&lt;T&gt; finds it.</summary>
		public static void Register(object obj)
		{
			Register(obj.GetType().FullName, obj);
		}

		public static void Unregister(string key)
		{
			objects.Remove(key);
		}

		public static object Get(string key)
		{
			object obj;
			return objects.TryGetValue(key, out obj) ? obj : null;
		}

		public static T Get<T>() where T : class
		{
			return Get(typeof(T).FullName) as T;
		}
	}
}
