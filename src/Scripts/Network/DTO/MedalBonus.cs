/*
 * Holds a list of ItemInfo entries and maps it between LitJson data and a JSON-style string.
 * Create hands the "itemInfos" array to ItemInfo.CreateList, so each element becomes an ItemInfo.
 * ToString writes the list back as a JSON-style array.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LitJson;


namespace Solleren.Eagle.Network
{
    /// <summary>
    /// MedalBonusクラス。
    /// </summary>
    [Serializable]
    public class MedalBonus
    {
        /// <summary>
        /// デフォルトコンストラクタ。
        /// </summary>
        public MedalBonus()
        {
        }

        /// <summary>
        /// コンストラクタ。
        /// </summary>
        public MedalBonus(List<ItemInfo> itemInfos)
        {
            this.ItemInfos = itemInfos;
        }
        public List<ItemInfo> ItemInfos { get; set; }

        /// <summary>
        /// 文字列化。
        /// </summary>
        public override string ToString()
        {
            // ItemInfos must be non-null here. Each null element prints as null, so a list of
            // ItemInfo(3, 10) and null prints
            // {"itemInfos":[{"masterItemCode":3,"amount":10},null]}.
            var items = new string[] {
                "\"itemInfos\":[" + string.Join(",", this.ItemInfos.Select(i => i == null ? "null" : i.ToString()).ToArray()) + "]",
            };
            return "{" + string.Join(",", items) + "}";
        }

        public static MedalBonus Create(JsonData jsonData)
        {
            if (jsonData == null)
            {
                return null;
            }
            var instance = new MedalBonus();
            // A missing key leaves ItemInfos null, while a present empty array gives an empty
            // list.
            JsonData jdItemInfos;
            if (jsonData.TryGetValue("itemInfos", out jdItemInfos))
            {
                instance.ItemInfos = ItemInfo.CreateList(jdItemInfos);
            }
            else
            {
                instance.ItemInfos = null;
            }

            return instance;
        }
        /// <summary>
        /// Each element goes through Create, which in turn builds its own item list.
        /// </summary>
        public static List<MedalBonus> CreateList(JsonData jsonData)
        {
            if (jsonData == null)
            {
                return null;
            }
            var list = new List<MedalBonus>();
            for (var i = 0; i < jsonData.Count; ++i)
            {
                list.Add(Create(jsonData[i]));
            }
            return list;
        }
        public static MedalBonus Parse(string json)
        {
            return Create(JsonMapper.ToObject(json));
        }
        public static List<MedalBonus> ParseList(string json)
        {
            return CreateList(JsonMapper.ToObject(json));
        }
    }
}
