/*
 * Carries a guild's public details and keeps one shared copy of the local character's guild under
 * a fixed key in SharedObjectManager. UpdateFromCacheOrServer compares the cached copy's Id with
 * the wanted guild id. It then either republishes the cached copy or starts one GetGuildInfoAsync
 * request, while ForceUpdateGuildInfo stores a given value directly. Each store made here is
 * followed by raising GuildInfoChanged, so listeners see every cache write. Create, CreateList,
 * Parse and ParseList build instances from LitJson data, and ToString writes them back under the
 * same key names.
 */
using System;
using System.Collections.Generic;
using Eagle;
using Solleren.IteratorTasks;
using LitJson;

namespace Solleren.Eagle.Network
{
	[System.Serializable]
	public class GuildInfo
	{
	    public const string stateOfStart = "STATE_OF_START";
	    
		#region static interface.
		private static string cacheKey = "LocalCharacter_GuildInfo";
		
		/// <summary>
		/// Reads the shared slot without contacting the server; the value is whatever was last
		/// registered under cacheKey.
		/// </summary>
		public static GuildInfo CurrentGuildInfo
		{
		    get
		    {
		        return (GuildInfo)SharedObjectManager.Get(cacheKey);
		    }
		}
		public static string displayGuildIdKey = "GUILD_DISPLAY_CURRENT_GUILD_ID";
		
		/// <summary>
		/// Raised after the cache write, so a handler that reads CurrentGuildInfo already sees the
		/// new value.
		/// </summary>
		public static event Action<GuildInfo> GuildInfoChanged;
		
		/// <summary>
		/// After this, the next UpdateFromCacheOrServer call finds no cached entry and asks the
		/// server again.
		/// </summary>
		public static void ResetCache()
		{
			SharedObjectManager.Unregister(cacheKey);
		}
		
		public static void ForceUpdateGuildInfo(GuildInfo guildInfo)
		{
		    SharedObjectManager.Register(cacheKey, guildInfo);
            if (GuildInfoChanged != null) { GuildInfoChanged(guildInfo); }
		}
		
		public static void UpdateFromCacheOrServer()
		{
		    WebAPIManager manager = WebAPIManager.GetInstance();
			// A character with no guild makes this a no-op: no request and no event.
			if (manager.CharacterInfo.GuildId == null) { return; }
		    int guildId = manager.CharacterInfo.GuildId.Value;
		    UpdateFromCacheOrServer(guildId);
		}
		
		public static void UpdateFromCacheOrServer(int guildId)
		{
		    GuildInfo guildInfo = (GuildInfo)SharedObjectManager.Get(cacheKey);
		    // A cached entry for another guild counts as a miss. For example, cached Id 12 with
		    // guildId 40 triggers a fetch for 40.
		    if (guildInfo == null || guildId != guildInfo.Id)
		    {
				// Only one request runs at a time. A call that arrives while one is outstanding
				// does nothing, even if it asks for a different guild id.
				if (!requestInProgress) 
				{
				    WebAPIManager manager = WebAPIManager.GetInstance();
				    var webAPI = manager.WebAPI;
			        Task task = webAPI.Interface.GetGuildInfoAsync(guildId).OnComplete(t =>
					{
					    // Cleared whatever the outcome, so a failed request does not block later
					    // fetches. The cache and the event are touched only when the task reports
					    // IsCompleted.
					    requestInProgress = false;
		                if (t.IsCompleted)
		                {
	                        RunCallbacks(t.Result.GuildInfo);
		                }
					});
					// Set before StartTask, so the flag is already up if the completion handler
					// runs during the start call and clears it.
					requestInProgress = true;
					// The parameterless overload is passed as a method group; when invoked, it
					// re-reads the character's guild id.
					webAPI.StartTask(task, UpdateFromCacheOrServer, true);
				}
		    }
		    else
		    {
		        // A cache hit still re-registers the same object and raises GuildInfoChanged, so
		        // callers get the event on both paths.
		        RunCallbacks(guildInfo);
		    }
		}
		
		private static void RunCallbacks(GuildInfo guildInfo)
		{
            SharedObjectManager.Register(cacheKey, guildInfo);
            if (GuildInfoChanged != null) { GuildInfoChanged(guildInfo); }
		}
		
		private static bool requestInProgress;
		#endregion // static interface.
		
		public GuildInfo() { }
		
		public GuildInfo(int id, string name, int level, string comment, int rank, int memberCount, int memberMax, int totalGp, bool autoApprove, bool autoKick, bool recommended, bool grave)
		{
			Id = id;
			Name = name;
			Level = level;
			Comment = comment;
			Rank = rank;
			MemberCount = memberCount;
			MemberMax = memberMax;
			TotalGp = totalGp;
			AutoApprove = autoApprove;
			AutoKick = autoKick;
			Recommended = recommended;
			Grave = grave;
		}
		
		public int Id { get; set; }
		public string Name { get; set; }
		public int Level { get; set; }
		public string Comment { get; set; }
		public int Rank { get; set; }
		public int MemberCount { get; set; }
		public int MemberMax { get; set; }
		public int TotalGp { get; set; }
		public bool AutoApprove { get; set; }
		public bool AutoKick { get; set; }
		public bool Recommended { get; set; }
		public bool Grave { get; set; }
		
		/// <summary>
		/// Booleans are written as bare true or false. Name and Comment go between quotes as they
		/// stand, so null prints as "".
		/// </summary>
		public override string ToString()
		{
			var str = new string[]{
				"\"id\":" + Id.ToString(),
				"\"name\":\"" + Name + "\"",
				"\"level\":" + Level.ToString(),
				"\"comment\":\"" + Comment + "\"",
				"\"rank\":" + Rank.ToString(),
				"\"memberCount\":" + MemberCount.ToString(),
				"\"memberMax\":" + MemberMax.ToString(),
				"\"totalGp\":" + TotalGp.ToString(),
				"\"autoApprove\":" + (AutoApprove ? "true" : "false"),
				"\"autoKick\":" + (AutoKick ? "true" : "false"),
				"\"recommended\":" + (Recommended ? "true" : "false"),
				"\"grave\":" + (Grave ? "true" : "false"),
			};
			return "{" + string.Join(",", str) + "}";
		}

		public static GuildInfo Create(global::LitJson.JsonData jsonData)
		{
			// Missing keys leave 0 or false, and Name stays null. Comment is set to null
			// explicitly when absent, which gives the same result.
			if (jsonData == null) { return null; }
			var d = new GuildInfo();
			global::LitJson.JsonData value;
			
			if (jsonData.TryGetValue("id", out value))
			{
				d.Id = (int)value;
			}
			
			if (jsonData.TryGetValue("name", out value))
			{
				d.Name = (string)value;
			}
			
			if (jsonData.TryGetValue("level", out value))
			{
				d.Level = (int)value;
			}
			
			if (jsonData.TryGetValue("comment", out value))
			{
				d.Comment = (string)value;
			}
			else
			{
				d.Comment = null;
			}
			
			if (jsonData.TryGetValue("rank", out value))
			{
				d.Rank = (int)value;
			}
			
			if (jsonData.TryGetValue("memberCount", out value))
			{
				d.MemberCount = (int)value;
			}
			
			if (jsonData.TryGetValue("memberMax", out value))
			{
				d.MemberMax = (int)value;
			}
			
			if (jsonData.TryGetValue("totalGp", out value))
			{
				d.TotalGp = (int)value;
			}
			
			if (jsonData.TryGetValue("autoApprove", out value))
			{
				d.AutoApprove = (bool)value;
			}
			
			if (jsonData.TryGetValue("autoKick", out value))
			{
				d.AutoKick = (bool)value;
			}
			
			if (jsonData.TryGetValue("recommended", out value))
			{
				d.Recommended = (bool)value;
			}
			
			if (jsonData.TryGetValue("grave", out value))
			{
				d.Grave = (bool)value;
			}
			
			return d;
		}

		public static List<GuildInfo> CreateList(global::LitJson.JsonData jsonData)
		{
			if (jsonData == null) { return null; }
			var l = new List<GuildInfo>();
			for (int i = 0; i < jsonData.Count; ++i)
			{
				l.Add(Create(jsonData[i]));
			}
			
			return l;
		}

		public static GuildInfo Parse(string json) { return Create(global::LitJson.JsonMapper.ToObject(json)); }
		public static List<GuildInfo> ParseList(string json) { return CreateList(global::LitJson.JsonMapper.ToObject(json)); }
	}
}
