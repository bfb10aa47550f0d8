/*
 * Holds one gacha log entry (an id, a draw type code, an item code and a creation time string) and
 * maps it between LitJson data and a JSON-style string. Parse and ParseList turn JSON text into a
 * JsonData tree with JsonMapper.ToObject. Create then copies each present key into a new instance,
 * and CreateList runs Create over each array element in order. ToString writes the four properties
 * back in the same key order that Create reads them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LitJson;


namespace Solleren.Eagle.Network
{
    /// <summary>
    /// GachaLogInfoクラス。
    /// </summary>
    [Serializable]
    public class GachaLogInfo
    {
        /// <summary>
        /// デフォルトコンストラクタ。
        /// </summary>
        public GachaLogInfo()
        {
        }

        /// <summary>
        /// コンストラクタ。
        /// </summary>
        public GachaLogInfo(int id, int masterGachaDrawTypeCode, int masterItemCode, string createdAt)
        {
            this.Id = id;
            this.MasterGachaDrawTypeCode = masterGachaDrawTypeCode;
            this.MasterItemCode = masterItemCode;
            this.CreatedAt = createdAt;
        }
        public int Id { get; set; }
        public int MasterGachaDrawTypeCode { get; set; }
        public int MasterItemCode { get; set; }
        /// <summary>
        /// Kept as the raw string from the data; nothing here parses it as a time.
        /// </summary>
        public string CreatedAt { get; set; }

        /// <summary>
        /// 文字列化。
        /// </summary>
        public override string ToString()
        {
            // new GachaLogInfo(1, 2, 30, "t") prints
            // {"id":1,"masterGachaDrawTypeCode":2,"masterItemCode":30,"createdAt":"t"}, and a null
            // CreatedAt prints as "".
            var items = new string[] {
                "\"id\":" + this.Id.ToString(),
                "\"masterGachaDrawTypeCode\":" + this.MasterGachaDrawTypeCode.ToString(),
                "\"masterItemCode\":" + this.MasterItemCode.ToString(),
                "\"createdAt\":\"" + this.CreatedAt + "\"",
            };
            return "{" + string.Join(",", items) + "}";
        }

        /// <summary>
        /// Returns null for a null input. Each integer key goes through LitJson's explicit int
        /// cast, and a missing key leaves the property at 0, or null for CreatedAt.
        /// </summary>
        public static GachaLogInfo Create(JsonData jsonData)
        {
            if (jsonData == null)
            {
                return null;
            }
            var instance = new GachaLogInfo();
            JsonData jdId;
            if (jsonData.TryGetValue("id", out jdId))
            {
                instance.Id = (int)jdId;
            }
            JsonData jdMasterGachaDrawTypeCode;
            if (jsonData.TryGetValue("masterGachaDrawTypeCode", out jdMasterGachaDrawTypeCode))
            {
                instance.MasterGachaDrawTypeCode = (int)jdMasterGachaDrawTypeCode;
            }
            JsonData jdMasterItemCode;
            if (jsonData.TryGetValue("masterItemCode", out jdMasterItemCode))
            {
                instance.MasterItemCode = (int)jdMasterItemCode;
            }
            JsonData jdCreatedAt;
            if (jsonData.TryGetValue("createdAt", out jdCreatedAt))
            {
                instance.CreatedAt = (string)jdCreatedAt;
            }

            return instance;
        }
        /// <summary>
        /// An empty array gives an empty list rather than null, and element order is kept.
        /// </summary>
        public static List<GachaLogInfo> CreateList(JsonData jsonData)
        {
            if (jsonData == null)
            {
                return null;
            }
            var list = new List<GachaLogInfo>();
            for (var i = 0; i < jsonData.Count; ++i)
            {
                list.Add(Create(jsonData[i]));
            }
            return list;
        }
        public static GachaLogInfo Parse(string json)
        {
            return Create(JsonMapper.ToObject(json));
        }
        public static List<GachaLogInfo> ParseList(string json)
        {
            return CreateList(JsonMapper.ToObject(json));
        }
    }
}
