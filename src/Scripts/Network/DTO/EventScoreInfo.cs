/*
 * Holds one event score entry (a point type, an optional rank, a character id, a name and a value)
 * and maps it between LitJson data and a JSON-style string. JSON text goes through
 * JsonMapper.ToObject in Parse or ParseList. Create then copies the known keys into a new
 * instance, and CreateList applies Create to each array element. Rank is the only nullable member,
 * so only it can be absent rather than falling back to 0.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LitJson;


namespace Solleren.Eagle.Network
{
    /// <summary>
    /// EventScoreInfoクラス。
    /// </summary>
    [Serializable]
    public class EventScoreInfo
    {
        /// <summary>
        /// デフォルトコンストラクタ。
        /// </summary>
        public EventScoreInfo()
        {
        }

        /// <summary>
        /// コンストラクタ。
        /// </summary>
        public EventScoreInfo(int pointType, int? rank, int characterId, string name, int value)
        {
            this.PointType = pointType;
            this.Rank = rank;
            this.CharacterId = characterId;
            this.Name = name;
            this.Value = value;
        }
        public int PointType { get; set; }
        /// <summary>
        /// Null when the source had no "rank" key, which keeps it apart from a rank of 0.
        /// </summary>
        public int? Rank { get; set; }
        public int CharacterId { get; set; }
        public string Name { get; set; }
        public int Value { get; set; }

        /// <summary>
        /// 文字列化。
        /// </summary>
        public override string ToString()
        {
            // A rank of 3 prints as "rank":3 and a missing rank as the bare word null; a null Name
            // prints as "".
            var items = new string[] {
                "\"pointType\":" + this.PointType.ToString(),
                "\"rank\":" + (this.Rank.HasValue ? this.Rank.ToString() : "null"),
                "\"characterId\":" + this.CharacterId.ToString(),
                "\"name\":\"" + this.Name + "\"",
                "\"value\":" + this.Value.ToString(),
            };
            return "{" + string.Join(",", items) + "}";
        }

        public static EventScoreInfo Create(JsonData jsonData)
        {
            if (jsonData == null)
            {
                return null;
            }
            var instance = new EventScoreInfo();
            JsonData jdPointType;
            if (jsonData.TryGetValue("pointType", out jdPointType))
            {
                instance.PointType = (int)jdPointType;
            }
            // A missing "rank" key sets Rank to null explicitly, which matches the default of a
            // new instance; a present key goes through the (int?) cast.
            JsonData jdRank;
            if (jsonData.TryGetValue("rank", out jdRank))
            {
                instance.Rank = (int?)jdRank;
            }
            else
            {
                instance.Rank = null;
            }
            JsonData jdCharacterId;
            if (jsonData.TryGetValue("characterId", out jdCharacterId))
            {
                instance.CharacterId = (int)jdCharacterId;
            }
            JsonData jdName;
            if (jsonData.TryGetValue("name", out jdName))
            {
                instance.Name = (string)jdName;
            }
            JsonData jdValue;
            if (jsonData.TryGetValue("value", out jdValue))
            {
                instance.Value = (int)jdValue;
            }

            return instance;
        }
        /// <summary>
        /// Keeps element order; an empty array gives an empty list and a null input gives null.
        /// </summary>
        public static List<EventScoreInfo> CreateList(JsonData jsonData)
        {
            if (jsonData == null)
            {
                return null;
            }
            var list = new List<EventScoreInfo>();
            for (var i = 0; i < jsonData.Count; ++i)
            {
                list.Add(Create(jsonData[i]));
            }
            return list;
        }
        public static EventScoreInfo Parse(string json)
        {
            return Create(JsonMapper.ToObject(json));
        }
        public static List<EventScoreInfo> ParseList(string json)
        {
            return CreateList(JsonMapper.ToObject(json));
        }
    }
}
