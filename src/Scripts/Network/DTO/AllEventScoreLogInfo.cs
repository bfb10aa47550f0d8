/*
 * Holds one score-log row (a character id, an event code, an event name, an event term and three
 * integer scores) and converts it to and from LitJson data. Parse and ParseList turn JSON text
 * into a JsonData tree with JsonMapper.ToObject and pass it to Create or CreateList. CreateList
 * calls Create once per array element, and Create copies each key it finds into a fresh instance.
 * ToString goes the other way and writes the seven properties back as one JSON-style object, in
 * the same key order Create reads them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LitJson;


namespace Solleren.Eagle.Network
{
    /// <summary>
    /// AllEventScoreLogInfoクラス。
    /// </summary>
    [Serializable]
    public class AllEventScoreLogInfo
    {
        /// <summary>
        /// デフォルトコンストラクタ。
        /// </summary>
        public AllEventScoreLogInfo()
        {
        }

        /// <summary>
        /// コンストラクタ。
        /// </summary>
        public AllEventScoreLogInfo(int characterId, int eventCode, string eventName, string eventTerm, int score01, int score02, int score03)
        {
            // Copies every argument straight into its property with no checks, so null strings and
            // any integer, including negative ones, are kept as given.
            this.CharacterId = characterId;
            this.EventCode = eventCode;
            this.EventName = eventName;
            this.EventTerm = eventTerm;
            this.Score01 = score01;
            this.Score02 = score02;
            this.Score03 = score03;
        }
        public int CharacterId { get; set; }
        public int EventCode { get; set; }
        public string EventName { get; set; }
        public string EventTerm { get; set; }
        public int Score01 { get; set; }
        public int Score02 { get; set; }
        public int Score03 { get; set; }

        /// <summary>
        /// 文字列化。
        /// </summary>
        public override string ToString()
        {
            // Numbers are written bare and text in quotes; a null EventName or EventTerm prints as
            // "" because concatenating null yields empty text.
            var items = new string[] {
                "\"characterId\":" + this.CharacterId.ToString(),
                "\"eventCode\":" + this.EventCode.ToString(),
                "\"eventName\":\"" + this.EventName + "\"",
                "\"eventTerm\":\"" + this.EventTerm + "\"",
                "\"score01\":" + this.Score01.ToString(),
                "\"score02\":" + this.Score02.ToString(),
                "\"score03\":" + this.Score03.ToString(),
            };
            // Joins the seven fragments with commas inside braces, giving a single-line object
            // with no spaces.
            return "{" + string.Join(",", items) + "}";
        }

        /// <summary>
        /// Returns null for a null input; otherwise a missing key leaves that property at its
        /// default, so {"characterId":5,"score01":120} gives CharacterId 5, Score01 120, EventCode
        /// 0 and a null EventName.
        /// </summary>
        public static AllEventScoreLogInfo Create(JsonData jsonData)
        {
            if (jsonData == null)
            {
                return null;
            }
            var instance = new AllEventScoreLogInfo();
            JsonData jdCharacterId;
            if (jsonData.TryGetValue("characterId", out jdCharacterId))
            {
                instance.CharacterId = (int)jdCharacterId;
            }
            JsonData jdEventCode;
            if (jsonData.TryGetValue("eventCode", out jdEventCode))
            {
                instance.EventCode = (int)jdEventCode;
            }
            JsonData jdEventName;
            if (jsonData.TryGetValue("eventName", out jdEventName))
            {
                instance.EventName = (string)jdEventName;
            }
            JsonData jdEventTerm;
            if (jsonData.TryGetValue("eventTerm", out jdEventTerm))
            {
                instance.EventTerm = (string)jdEventTerm;
            }
            JsonData jdScore01;
            if (jsonData.TryGetValue("score01", out jdScore01))
            {
                instance.Score01 = (int)jdScore01;
            }
            JsonData jdScore02;
            if (jsonData.TryGetValue("score02", out jdScore02))
            {
                instance.Score02 = (int)jdScore02;
            }
            JsonData jdScore03;
            if (jsonData.TryGetValue("score03", out jdScore03))
            {
                instance.Score03 = (int)jdScore03;
            }

            return instance;
        }
        /// <summary>
        /// Walks the elements by index from 0 to Count - 1, keeping their order; an element that
        /// comes back null yields a null entry, and an empty array gives an empty list rather than
        /// null.
        /// </summary>
        public static List<AllEventScoreLogInfo> CreateList(JsonData jsonData)
        {
            if (jsonData == null)
            {
                return null;
            }
            var list = new List<AllEventScoreLogInfo>();
            for (var i = 0; i < jsonData.Count; ++i)
            {
                list.Add(Create(jsonData[i]));
            }
            return list;
        }
        public static AllEventScoreLogInfo Parse(string json)
        {
            return Create(JsonMapper.ToObject(json));
        }
        public static List<AllEventScoreLogInfo> ParseList(string json)
        {
            return CreateList(JsonMapper.ToObject(json));
        }
    }
}
