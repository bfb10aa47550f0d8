/*
 * Holds one chart point (a date string, an integer value and an out-of-range flag) and maps it
 * between LitJson data and a JSON-style string. Parse and ParseList parse text with
 * JsonMapper.ToObject; Create then fills one instance per object, while CreateList repeats Create
 * for each array element in order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LitJson;


namespace Solleren.Eagle.Network
{
    /// <summary>
    /// ChartPointInfoクラス。
    /// </summary>
    [Serializable]
    public class ChartPointInfo
    {
        /// <summary>
        /// デフォルトコンストラクタ。
        /// </summary>
        public ChartPointInfo()
        {
        }

        /// <summary>
        /// コンストラクタ。
        /// </summary>
        public ChartPointInfo(string date, int value, bool outOfRange)
        {
            this.Date = date;
            this.Value = value;
            this.OutOfRange = outOfRange;
        }
        public string Date { get; set; }
        public int Value { get; set; }
        public bool OutOfRange { get; set; }

        /// <summary>
        /// 文字列化。
        /// </summary>
        public override string ToString()
        {
            // The flag is written as the literal true or false, so new ChartPointInfo("d", 7,
            // true) prints {"date":"d","value":7,"outOfRange":true}; a null Date prints as an
            // empty quoted string.
            var items = new string[] {
                "\"date\":\"" + this.Date + "\"",
                "\"value\":" + this.Value.ToString(),
                "\"outOfRange\":" + (this.OutOfRange ? "true" : "false"),
            };
            return "{" + string.Join(",", items) + "}";
        }

        /// <summary>
        /// Null input gives null; a missing key keeps the default, so an object without
        /// "outOfRange" yields OutOfRange false and one without "value" yields Value 0.
        /// </summary>
        public static ChartPointInfo Create(JsonData jsonData)
        {
            if (jsonData == null)
            {
                return null;
            }
            var instance = new ChartPointInfo();
            JsonData jdDate;
            if (jsonData.TryGetValue("date", out jdDate))
            {
                instance.Date = (string)jdDate;
            }
            JsonData jdValue;
            if (jsonData.TryGetValue("value", out jdValue))
            {
                instance.Value = (int)jdValue;
            }
            JsonData jdOutOfRange;
            if (jsonData.TryGetValue("outOfRange", out jdOutOfRange))
            {
                instance.OutOfRange = (bool)jdOutOfRange;
            }

            return instance;
        }
        /// <summary>
        /// The index loop over Count keeps the array order; an empty array gives an empty list, and
        /// a null input gives null.
        /// </summary>
        public static List<ChartPointInfo> CreateList(JsonData jsonData)
        {
            if (jsonData == null)
            {
                return null;
            }
            var list = new List<ChartPointInfo>();
            for (var i = 0; i < jsonData.Count; ++i)
            {
                list.Add(Create(jsonData[i]));
            }
            return list;
        }
        public static ChartPointInfo Parse(string json)
        {
            return Create(JsonMapper.ToObject(json));
        }
        public static List<ChartPointInfo> ParseList(string json)
        {
            return CreateList(JsonMapper.ToObject(json));
        }
    }
}
