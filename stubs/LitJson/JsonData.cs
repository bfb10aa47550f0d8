// Stand-in for LitJson.JsonData (LitJson library): a JSON value (object, array, string, int, long, double, bool) built, read and written by the game.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace LitJson
{
	internal enum JsonType { None, Object, Array, String, Int, Long, Double, Boolean }

	/// <summary>
	/// A JSON null is a C# null in its container. A new JsonData has no type until a key is set (object) or Add is called (array).
	/// Casts: a null JsonData gives null (nullable, string) or the default (int, long, double, bool); number kinds convert
	/// between each other (a double cast to int truncates); other mismatches throw InvalidCastException, as in LitJson.
	/// </summary>
	public class JsonData
	{
		private JsonType type;
		private object scalar;
		private List<JsonData> list;
		private Dictionary<string, JsonData> map;

		public JsonData() { }

		private JsonData(JsonType type, object scalar)
		{
			this.type = type;
			this.scalar = scalar;
		}

		public bool IsObject { get { return type == JsonType.Object; } }
		public bool IsArray { get { return type == JsonType.Array; } }
		public bool IsString { get { return type == JsonType.String; } }
		public bool IsInt { get { return type == JsonType.Int; } }
		public bool IsLong { get { return type == JsonType.Long; } }
		public bool IsDouble { get { return type == JsonType.Double; } }
		public bool IsBoolean { get { return type == JsonType.Boolean; } }

		/// <summary>Entries of an object, elements of an array; 0 for anything else.</summary>
		public int Count
		{
			get { return list != null ? list.Count : map != null ? map.Count : 0; }
		}

		public bool ContainsKey(string key)
		{
			return map != null && map.ContainsKey(key);
		}

		public JsonData this[string key]
		{
			get { EnsureObject(); return map[key]; }
			set { EnsureObject(); map[key] = value; }
		}

		public JsonData this[int index]
		{
			get { EnsureArray(); return list[index]; }
			set { EnsureArray(); list[index] = value; }
		}

		public int Add(object value)
		{
			EnsureArray();
			list.Add(Wrap(value));
			return list.Count - 1;
		}

		public void Clear()
		{
			if (list != null) list.Clear();
			if (map != null) map.Clear();
		}

		private void EnsureObject()
		{
			if (type == JsonType.None) { type = JsonType.Object; map = new Dictionary<string, JsonData>(); }
			if (type != JsonType.Object) throw new InvalidOperationException("Instance of JsonData is not a dictionary");
		}

		private void EnsureArray()
		{
			if (type == JsonType.None) { type = JsonType.Array; list = new List<JsonData>(); }
			if (type != JsonType.Array) throw new InvalidOperationException("Instance of JsonData is not a list");
		}

		public string ToJson()
		{
			var sw = new StringWriter(CultureInfo.InvariantCulture);
			using (var w = new JsonTextWriter(sw)) { Write(w, this); }
			return sw.ToString();
		}

		/// <summary>A string's own text, a number or bool in invariant form; JSON text for objects and arrays.</summary>
		public override string ToString()
		{
			switch (type) {
			case JsonType.String: return (string)scalar;
			case JsonType.Int: case JsonType.Long: case JsonType.Double:
				return Convert.ToString(scalar, CultureInfo.InvariantCulture);
			case JsonType.Boolean: return (bool)scalar ? "True" : "False";
			default: return ToJson();
			}
		}

		private static void Write(JsonWriter w, JsonData d)
		{
			if (d == null) { w.WriteNull(); return; }
			switch (d.type) {
			case JsonType.Object:
				w.WriteStartObject();
				foreach (var pair in d.map) { w.WritePropertyName(pair.Key); Write(w, pair.Value); }
				w.WriteEndObject();
				break;
			case JsonType.Array:
				w.WriteStartArray();
				foreach (var item in d.list) Write(w, item);
				w.WriteEndArray();
				break;
			case JsonType.None: w.WriteNull(); break;
			default: w.WriteValue(d.scalar); break;
			}
		}

		/// <summary>Turns a value the game adds into a JsonData; objects of its own classes go through their public fields and properties.</summary>
		internal static JsonData Wrap(object value)
		{
			if (value == null) return null;
			if (value is JsonData) return (JsonData)value;
			if (value is string) return new JsonData(JsonType.String, value);
			if (value is bool) return new JsonData(JsonType.Boolean, value);
			if (value is int || value is short || value is byte || value is sbyte || value is ushort)
				return new JsonData(JsonType.Int, Convert.ToInt32(value));
			if (value is long || value is uint) return FromLong(Convert.ToInt64(value));
			if (value is double || value is float || value is decimal) return new JsonData(JsonType.Double, Convert.ToDouble(value));
			if (value is Enum) return new JsonData(JsonType.Int, Convert.ToInt32(value));
			return FromToken(JToken.FromObject(value));
		}

		private static JsonData FromLong(long v)
		{
			return v >= int.MinValue && v <= int.MaxValue ? new JsonData(JsonType.Int, (int)v) : new JsonData(JsonType.Long, v);
		}

		/// <summary>Builds a JsonData from parsed JSON: an integer is Int, or Long when it does not fit; a fraction is Double.</summary>
		internal static JsonData FromToken(JToken token)
		{
			switch (token.Type) {
			case JTokenType.Null: case JTokenType.Undefined: return null;
			case JTokenType.Object:
				var o = new JsonData();
				o.EnsureObject();
				foreach (var p in (JObject)token) o.map[p.Key] = FromToken(p.Value);
				return o;
			case JTokenType.Array:
				var a = new JsonData();
				a.EnsureArray();
				foreach (var item in (JArray)token) a.list.Add(FromToken(item));
				return a;
			case JTokenType.Integer:
				var raw = ((JValue)token).Value;
				if (raw is System.Numerics.BigInteger) return new JsonData(JsonType.Double, (double)(System.Numerics.BigInteger)raw);
				return FromLong(Convert.ToInt64(raw));
			case JTokenType.Float: return new JsonData(JsonType.Double, token.Value<double>());
			case JTokenType.Boolean: return new JsonData(JsonType.Boolean, token.Value<bool>());
			default: return new JsonData(JsonType.String, token.ToString());
			}
		}

		private bool IsNumber
		{
			get { return type == JsonType.Int || type == JsonType.Long || type == JsonType.Double; }
		}

		private static object Number(JsonData data)
		{
			if (!data.IsNumber) throw new InvalidCastException("Instance of JsonData doesn't hold a number");
			return data.scalar;
		}

		private static bool IsEmpty(JsonData data)
		{
			return data == null || data.type == JsonType.None;
		}

		public static implicit operator JsonData(int data) { return new JsonData(JsonType.Int, data); }
		public static implicit operator JsonData(long data) { return FromLong(data); }
		public static implicit operator JsonData(double data) { return new JsonData(JsonType.Double, data); }
		public static implicit operator JsonData(bool data) { return new JsonData(JsonType.Boolean, data); }
		public static implicit operator JsonData(string data) { return data == null ? null : new JsonData(JsonType.String, data); }

		public static explicit operator int(JsonData data)
		{
			if (IsEmpty(data)) return 0;
			var n = Number(data);
			return n is double ? (int)(double)n : Convert.ToInt32(n);
		}

		public static explicit operator long(JsonData data)
		{
			if (IsEmpty(data)) return 0;
			var n = Number(data);
			return n is double ? (long)(double)n : Convert.ToInt64(n);
		}

		public static explicit operator double(JsonData data)
		{
			return IsEmpty(data) ? 0 : Convert.ToDouble(Number(data), CultureInfo.InvariantCulture);
		}

		public static explicit operator bool(JsonData data)
		{
			if (IsEmpty(data)) return false;
			if (data.type != JsonType.Boolean) throw new InvalidCastException("Instance of JsonData doesn't hold a boolean");
			return (bool)data.scalar;
		}

		public static explicit operator string(JsonData data)
		{
			if (IsEmpty(data)) return null;
			if (data.type != JsonType.String) throw new InvalidCastException("Instance of JsonData doesn't hold a string");
			return (string)data.scalar;
		}

		public static explicit operator int?(JsonData data) { return IsEmpty(data) ? (int?)null : (int)data; }
		public static explicit operator long?(JsonData data) { return IsEmpty(data) ? (long?)null : (long)data; }
		public static explicit operator double?(JsonData data) { return IsEmpty(data) ? (double?)null : (double)data; }
		public static explicit operator bool?(JsonData data) { return IsEmpty(data) ? (bool?)null : (bool)data; }
	}
}
