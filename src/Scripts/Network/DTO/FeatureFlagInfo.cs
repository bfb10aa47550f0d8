/*
 * Holds a key string with an optional extra string and maps them between LitJson data and a
 * JSON-style string. Parse and ParseList parse the text with JsonMapper.ToObject. Create fills one
 * instance from an object's "key" and "extra" entries, and CreateList repeats this for each array
 * element.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LitJson;


namespace Solleren.Eagle.Network
{
    /// <summary>
    /// FeatureFlagInfoクラス。
    /// </summary>
    [Serializable]
    public class FeatureFlagInfo
    {
        /// <summary>
        /// デフォルトコンストラクタ。
        /// </summary>
        public FeatureFlagInfo()
        {
        }

        /// <summary>
        /// コンストラクタ。
        /// </summary>
        public FeatureFlagInfo(string key, string extra)
        {
            this.Key = key;
            this.Extra = extra;
        }
        public string Key { get; set; }
        public string Extra { get; set; }

        /// <summary>
        /// 文字列化。
        /// </summary>
        public override string ToString()
        {
            // Both values are quoted as they are; a null Key or Extra prints as "" because null
            // concatenates to empty text, so new FeatureFlagInfo("a", null) gives
            // {"key":"a","extra":""}.
            var items = new string[] {
                "\"key\":\"" + this.Key + "\"",
                "\"extra\":\"" + this.Extra + "\"",
            };
            return "{" + string.Join(",", items) + "}";
        }

        public static FeatureFlagInfo Create(JsonData jsonData)
        {
            if (jsonData == null)
            {
                return null;
            }
            var instance = new FeatureFlagInfo();
            JsonData jdKey;
            if (jsonData.TryGetValue("key", out jdKey))
            {
                instance.Key = (string)jdKey;
            }
            // Unlike Key, a missing "extra" explicitly sets Extra to null; both end up null when
            // their key is absent.
            JsonData jdExtra;
            if (jsonData.TryGetValue("extra", out jdExtra))
            {
                instance.Extra = (string)jdExtra;
            }
            else
            {
                instance.Extra = null;
            }

            return instance;
        }
        /// <summary>
        /// The index loop keeps the array order; a null input returns null, and each element is
        /// built by Create.
        /// </summary>
        public static List<FeatureFlagInfo> CreateList(JsonData jsonData)
        {
            if (jsonData == null)
            {
                return null;
            }
            var list = new List<FeatureFlagInfo>();
            for (var i = 0; i < jsonData.Count; ++i)
            {
                list.Add(Create(jsonData[i]));
            }
            return list;
        }
        public static FeatureFlagInfo Parse(string json)
        {
            return Create(JsonMapper.ToObject(json));
        }
        public static List<FeatureFlagInfo> ParseList(string json)
        {
            return CreateList(JsonMapper.ToObject(json));
        }
    }
}
