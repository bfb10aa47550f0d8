/*
 * Holds one guild request (an id, nested guild and character data, an integer status and two
 * flags) and maps it between LitJson data and a JSON-style string. Create copies the scalar keys
 * itself and hands the "guildInfo" and "characterInfo" objects to GuildInfo.Create and
 * CharacterInfo.Create, so parsing goes one level deeper than for the flat types. Parse and
 * ParseList start from JSON text via JsonMapper.ToObject, and CreateList repeats Create for each
 * array element.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LitJson;


namespace Solleren.Eagle.Network
{
    /// <summary>
    /// GuildRequestInfoクラス。
    /// </summary>
    [Serializable]
    public class GuildRequestInfo
    {
        /// <summary>
        /// デフォルトコンストラクタ。
        /// </summary>
        public GuildRequestInfo()
        {
        }

        /// <summary>
        /// コンストラクタ。
        /// </summary>
        public GuildRequestInfo(int id, GuildInfo guildInfo, CharacterInfo characterInfo, int status, bool priority, bool fromInvite)
        {
            this.Id = id;
            this.GuildInfo = guildInfo;
            this.CharacterInfo = characterInfo;
            this.Status = status;
            this.Priority = priority;
            this.FromInvite = fromInvite;
        }
        public int Id { get; set; }
        public GuildInfo GuildInfo { get; set; }
        public CharacterInfo CharacterInfo { get; set; }
        public int Status { get; set; }
        public bool Priority { get; set; }
        public bool FromInvite { get; set; }

        /// <summary>
        /// 文字列化。
        /// </summary>
        public override string ToString()
        {
            // Both nested objects must be non-null here because their ToString is called directly.
            // Their text is embedded unquoted as nested objects, and the two flags print as true
            // or false.
            var items = new string[] {
                "\"id\":" + this.Id.ToString(),
                "\"guildInfo\":" + this.GuildInfo.ToString(),
                "\"characterInfo\":" + this.CharacterInfo.ToString(),
                "\"status\":" + this.Status.ToString(),
                "\"priority\":" + (this.Priority ? "true" : "false"),
                "\"fromInvite\":" + (this.FromInvite ? "true" : "false"),
            };
            return "{" + string.Join(",", items) + "}";
        }

        public static GuildRequestInfo Create(JsonData jsonData)
        {
            if (jsonData == null)
            {
                return null;
            }
            var instance = new GuildRequestInfo();
            JsonData jdId;
            if (jsonData.TryGetValue("id", out jdId))
            {
                instance.Id = (int)jdId;
            }
            // A missing "guildInfo" or "characterInfo" key leaves that property null, and ToString
            // cannot then print it.
            JsonData jdGuildInfo;
            if (jsonData.TryGetValue("guildInfo", out jdGuildInfo))
            {
                instance.GuildInfo = GuildInfo.Create(jdGuildInfo);
            }
            JsonData jdCharacterInfo;
            if (jsonData.TryGetValue("characterInfo", out jdCharacterInfo))
            {
                instance.CharacterInfo = CharacterInfo.Create(jdCharacterInfo);
            }
            JsonData jdStatus;
            if (jsonData.TryGetValue("status", out jdStatus))
            {
                instance.Status = (int)jdStatus;
            }
            // Missing flag keys leave Priority and FromInvite false, and a missing "id" or
            // "status" leaves 0.
            JsonData jdPriority;
            if (jsonData.TryGetValue("priority", out jdPriority))
            {
                instance.Priority = (bool)jdPriority;
            }
            JsonData jdFromInvite;
            if (jsonData.TryGetValue("fromInvite", out jdFromInvite))
            {
                instance.FromInvite = (bool)jdFromInvite;
            }

            return instance;
        }
        /// <summary>
        /// The index loop over Count keeps the array order; an element that comes back null gives a
        /// null entry.
        /// </summary>
        public static List<GuildRequestInfo> CreateList(JsonData jsonData)
        {
            if (jsonData == null)
            {
                return null;
            }
            var list = new List<GuildRequestInfo>();
            for (var i = 0; i < jsonData.Count; ++i)
            {
                list.Add(Create(jsonData[i]));
            }
            return list;
        }
        /// <summary>
        /// Parses the text with JsonMapper.ToObject and then builds the instance, nested objects
        /// included, through Create.
        /// </summary>
        public static GuildRequestInfo Parse(string json)
        {
            return Create(JsonMapper.ToObject(json));
        }
        public static List<GuildRequestInfo> ParseList(string json)
        {
            return CreateList(JsonMapper.ToObject(json));
        }
    }
}
