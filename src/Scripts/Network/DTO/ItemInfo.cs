/*
 * Holds an item code and an amount and maps them between LitJson data and a JSON-style string.
 * Parse and ParseList parse JSON text with JsonMapper.ToObject and pass it to Create or to
 * CreateList, which calls Create for each array element. MedalBonus reads its item lists through
 * CreateList.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LitJson;


namespace Solleren.Eagle.Network
{
    /// <summary>
    /// ItemInfoクラス。
    /// </summary>
    [Serializable]
    public class ItemInfo
    {
        /// <summary>
        /// デフォルトコンストラクタ。
        /// </summary>
        public ItemInfo()
        {
        }

        /// <summary>
        /// コンストラクタ。
        /// </summary>
        public ItemInfo(int masterItemCode, int amount)
        {
            this.MasterItemCode = masterItemCode;
            this.Amount = amount;
        }
        public int MasterItemCode { get; set; }
        public int Amount { get; set; }

        /// <summary>
        /// 文字列化。
        /// </summary>
        public override string ToString()
        {
            // new ItemInfo(3, 10) prints {"masterItemCode":3,"amount":10}, with both numbers
            // written bare.
            var items = new string[] {
                "\"masterItemCode\":" + this.MasterItemCode.ToString(),
                "\"amount\":" + this.Amount.ToString(),
            };
            return "{" + string.Join(",", items) + "}";
        }

        /// <summary>
        /// Null input gives null; a missing key leaves 0, so {"amount":4} gives MasterItemCode 0
        /// and Amount 4.
        /// </summary>
        public static ItemInfo Create(JsonData jsonData)
        {
            if (jsonData == null)
            {
                return null;
            }
            var instance = new ItemInfo();
            JsonData jdMasterItemCode;
            if (jsonData.TryGetValue("masterItemCode", out jdMasterItemCode))
            {
                instance.MasterItemCode = (int)jdMasterItemCode;
            }
            JsonData jdAmount;
            if (jsonData.TryGetValue("amount", out jdAmount))
            {
                instance.Amount = (int)jdAmount;
            }

            return instance;
        }
        /// <summary>
        /// Keeps array order; an empty array gives an empty list, and a null input gives null.
        /// </summary>
        public static List<ItemInfo> CreateList(JsonData jsonData)
        {
            if (jsonData == null)
            {
                return null;
            }
            var list = new List<ItemInfo>();
            for (var i = 0; i < jsonData.Count; ++i)
            {
                list.Add(Create(jsonData[i]));
            }
            return list;
        }
        public static ItemInfo Parse(string json)
        {
            return Create(JsonMapper.ToObject(json));
        }
        public static List<ItemInfo> ParseList(string json)
        {
            return CreateList(JsonMapper.ToObject(json));
        }
    }
}
