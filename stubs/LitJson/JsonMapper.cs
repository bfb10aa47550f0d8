// Stand-in for LitJson.JsonMapper (LitJson library): JSON text to JsonData or to the game's classes (public fields and properties, lists, arrays, dictionaries) and back, over Newtonsoft.Json.
using System;
using System.Collections.Concurrent;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace LitJson
{
	public delegate TValue ImporterFunc<TJson, TValue>(TJson input);

	public static class JsonMapper
	{
		// (type of the JSON value: int, long, double, string or bool; type asked for) -> importer
		private static readonly ConcurrentDictionary<Tuple<Type, Type>, Func<object, object>> importers = new ConcurrentDictionary<Tuple<Type, Type>, Func<object, object>>();

		private static readonly JsonSerializerSettings settings = new JsonSerializerSettings {
			DateParseHandling = DateParseHandling.None,
			Converters = { new ImporterConverter() },
		};

		public static void RegisterImporter<TJson, TValue>(ImporterFunc<TJson, TValue> importer)
		{
			importers[Tuple.Create(typeof(TJson), typeof(TValue))] = input => importer((TJson)input);
		}

		public static JsonData ToObject(string json)
		{
			return JsonData.FromToken(Parse(json));
		}

		public static T ToObject<T>(string json)
		{
			try {
				return Parse(json).ToObject<T>(JsonSerializer.Create(settings));
			} catch (JsonException) {
				throw;
			} catch (Exception e) when (e is Newtonsoft.Json.JsonException || e is FormatException || e is InvalidCastException || e is ArgumentException || e is OverflowException) {
				throw new JsonException("Can't map the JSON text to " + typeof(T) + ": " + e.Message, e);
			}
		}

		public static string ToJson(object obj)
		{
			if (obj is JsonData) return ((JsonData)obj).ToJson();
			return JsonConvert.SerializeObject(obj, settings);
		}

		private static JToken Parse(string json)
		{
			if (json == null) throw new JsonException("No JSON text");
			try {
				using (var reader = new JsonTextReader(new StringReader(json)) { DateParseHandling = DateParseHandling.None }) {
					var token = JToken.ReadFrom(reader);
					if (reader.Read()) throw new JsonException("Extra text after the JSON value");
					return token;
				}
			} catch (JsonReaderException e) {
				throw new JsonException("Invalid JSON text: " + e.Message, e);
			}
		}

		/// <summary>Applies a registered importer when a JSON number, string or bool is read into the importer's type.</summary>
		private class ImporterConverter : JsonConverter
		{
			public override bool CanWrite { get { return false; } }

			public override bool CanConvert(Type objectType)
			{
				foreach (var key in importers.Keys) {
					if (key.Item2 == objectType) return true;
				}
				return false;
			}

			public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
			{
				var token = JToken.Load(reader);
				object raw = null;
				switch (token.Type) {
				case JTokenType.Integer:
					long l = token.Value<long>();
					raw = l >= int.MinValue && l <= int.MaxValue ? (object)(int)l : l;
					break;
				case JTokenType.Float: raw = token.Value<double>(); break;
				case JTokenType.String: raw = token.Value<string>(); break;
				case JTokenType.Boolean: raw = token.Value<bool>(); break;
				}
				Func<object, object> importer;
				if (raw != null && importers.TryGetValue(Tuple.Create(raw.GetType(), objectType), out importer)) {
					return importer(raw);
				}
				return token.ToObject(objectType);
			}

			public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
			{
				throw new NotSupportedException();
			}
		}
	}
}
