/*
 * Represents one guild message together with its sender's CharacterInfo and a creation time kept
 * as text. Date parses that text on every call, and DateStr and TimeStr format the parsed value
 * for display. Create reads the LitJson fields and hands the nested characterInfo object to
 * CharacterInfo.Create. ToString writes the fields back under the same key names.
 */
using System.Collections.Generic;
using LitJson;

namespace Solleren.Eagle.Network
{
	[System.Serializable]
	public class GuildMessageInfo
	{
		public GuildMessageInfo() { }
		
		public GuildMessageInfo(int id, int guildId, bool alert, CharacterInfo characterInfo, string message, string createdAt)
		{
			Id = id;
			GuildId = guildId;
			Alert = alert;
			CharacterInfo = characterInfo;
			Message = message;
			CreatedAt = createdAt;
		}

		public System.DateTime Date()
		{
			// Uses DateTime.Parse with the current culture. A null CreatedAt throws
			// ArgumentNullException and unparseable text throws FormatException; both display
			// helpers pass these on.
			return System.DateTime.Parse(CreatedAt);
		}

		public string DateStr()
		{
			System.DateTime date = Date();
			// Month and day are unpadded; e.g. month 3, day 7 gives "3/7".
			return string.Format("{0}/{1}", date.Month, date.Day);
		}

		public string TimeStr()
		{
			System.DateTime date = Date();
			// Both parts are padded to two digits; e.g. 9 h 5 min gives "09:05".
			return string.Format("{0:D2}:{1:D2}", date.Hour, date.Minute);
		}

		public int Id { get; set; }
		public int GuildId { get; set; }
		public bool Alert { get; set; }
		public CharacterInfo CharacterInfo { get; set; }
		public string Message { get; set; }
		public string CreatedAt { get; set; }
		
		/// <summary>
		/// The sender is nested as its own ToString output, or as the bare word null when absent.
		/// Message and CreatedAt are quoted as they stand.
		/// </summary>
		public override string ToString()
		{
			var str = new string[]{
				"\"id\":" + Id.ToString(),
				"\"guildId\":" + GuildId.ToString(),
				"\"alert\":" + (Alert ? "true" : "false"),
				"\"characterInfo\":" + (CharacterInfo != null ? CharacterInfo.ToString() : "null"),
				"\"message\":\"" + Message + "\"",
				"\"createdAt\":\"" + CreatedAt + "\"",
			};
			return "{" + string.Join(",", str) + "}";
		}

		public static GuildMessageInfo Create(global::LitJson.JsonData jsonData)
		{
			if (jsonData == null) { return null; }
			var d = new GuildMessageInfo();
			global::LitJson.JsonData value;
			
			if (jsonData.TryGetValue("id", out value))
			{
				d.Id = (int)value;
			}
			
			if (jsonData.TryGetValue("guildId", out value))
			{
				d.GuildId = (int)value;
			}
			
			if (jsonData.TryGetValue("alert", out value))
			{
				d.Alert = (bool)value;
			}
			
			// A missing characterInfo key leaves the sender null; a present one is parsed by
			// CharacterInfo.Create.
			if (jsonData.TryGetValue("characterInfo", out value))
			{
				d.CharacterInfo = CharacterInfo.Create(value);
			}
			else
			{
				d.CharacterInfo = null;
			}
			
			if (jsonData.TryGetValue("message", out value))
			{
				d.Message = (string)value;
			}
			
			if (jsonData.TryGetValue("createdAt", out value))
			{
				d.CreatedAt = (string)value;
			}
			
			return d;
		}

		public static List<GuildMessageInfo> CreateList(global::LitJson.JsonData jsonData)
		{
			if (jsonData == null) { return null; }
			var l = new List<GuildMessageInfo>();
			for (int i = 0; i < jsonData.Count; ++i)
			{
				l.Add(Create(jsonData[i]));
			}
			
			return l;
		}

		public static GuildMessageInfo Parse(string json) { return Create(global::LitJson.JsonMapper.ToObject(json)); }
		public static List<GuildMessageInfo> ParseList(string json) { return CreateList(global::LitJson.JsonMapper.ToObject(json)); }
	}
}
