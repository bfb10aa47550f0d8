/*
 * Holds one character's parts at one attach point: a main item, a list of sub items and a visual
 * item, plus the character and attach point ids. Instances are built from LitJson data by Create,
 * and CreateList, Parse and ParseList all end in Create. ToString writes the fields back out as a
 * JSON-shaped string. GetTotalCost sums the master-data cost of the main and sub items. The
 * namespace also holds a bit helper for ATTACH_POINT and a plain holder describing one equipment
 * prefab.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LitJson;


namespace Solleren.Eagle.Network
{
	/// <summary>
	/// キャラクタのパーツ情報
	/// </summary>
	[Serializable]
	public class CharacterAttachPointInfo
	{


		/// <summary>
		/// キャラクタのパーツ情報
		/// </summary>
		public CharacterAttachPointInfo()
		{
		}

		/// <summary>
		/// キャラクタのパーツ情報
		/// </summary>
		/// <param name="characterId">キャラクタID</param>
		/// <param name="attachPoint">装着位置</param>
		/// <param name="mainCharacterItem">メインキャラクタパーツ</param>
		/// <param name="subCharacterItems">サブキャラクタパーツリスト</param>
		/// <param name="visualCharacterItem">ビュージャブルキャラクタパーツ</param>
		public CharacterAttachPointInfo(
			int characterId,
			int attachPoint,
			CharacterItemInfo mainCharacterItem,
			List<CharacterItemInfo> subCharacterItems,
			CharacterItemInfo visualCharacterItem
			)
		{
			this.CharacterId = characterId;
			this.AttachPoint = attachPoint;
			this.MainCharacterItem = mainCharacterItem;
			this.SubCharacterItems = subCharacterItems;
			this.VisualCharacterItem = visualCharacterItem;
		}

		/// <summary>
		/// Adds the master cost of the main item and of each non-null sub item; the visual item is
		/// not counted. A main item costing 10 and sub items costing 3 and 4 give 17, and no items
		/// at all give 0.
		/// </summary>
		public int GetTotalCost()
		{
			int cost = 0;
			if (this.MainCharacterItem != null)
			{
				cost += this.MainCharacterItem.GetItemData().cost;
			}

			if (this.SubCharacterItems != null)
			{
				this.SubCharacterItems.ForEach(item =>
				{
					if (item != null)
					{
						cost += item.GetItemData().cost;
					}
				});
			}

			return cost;
		}

		public static string GetAttachPointName(ATTACH_POINT attachPoint)
		{
			// The enum member's name is the text key, so renaming an ATTACH_POINT member changes
			// which text is looked up.
			return TextManager.GetString(Enum.GetName(typeof(ATTACH_POINT), attachPoint));
		}


	    /// <summary>
	    /// キャラクタID
	    /// </summary>
	    public int CharacterId { get; set; }

	    /// <summary>
	    /// 装着位置
	    /// </summary>
	    public int AttachPoint { get; set; }

	    /// <summary>
	    /// メインキャラクタパーツ
	    /// </summary>
	    public CharacterItemInfo MainCharacterItem { get; set; }

	    /// <summary>
	    /// サブキャラクタパーツリスト
	    /// </summary>
	    public List<CharacterItemInfo> SubCharacterItems { get; set; }

	    /// <summary>
	    /// ビュージャブルキャラクタパーツ
	    /// </summary>
	    public CharacterItemInfo VisualCharacterItem { get; set; }


	    /// <summary>
	    /// JSON形式の文字列を戻します。
	    /// </summary>
	    public override string ToString()
	    {
	        // A missing object is written as the literal null. A null entry inside the sub item
	        // list is written as null in its place, which keeps list positions. Nested items add
	        // whatever their own ToString returns.
	        string[] ret = {
				"\"characterId\":" + this.CharacterId,
				"\"attachPoint\":" + this.AttachPoint,
				"\"mainCharacterItem\":" + (this.MainCharacterItem != null ? this.MainCharacterItem.ToString() : "null"),
				"\"subCharacterItems\":" + (this.SubCharacterItems != null ? "[" + string.Join(",", (this.SubCharacterItems.Select(i => i == null ? "null" : i.ToString()).ToArray())) + "]" : "null"),
				"\"visualCharacterItem\":" + (this.VisualCharacterItem != null ? this.VisualCharacterItem.ToString() : "null"),
	        };

	        return "{" + String.Join(",", ret) + "}";
	    }

		/// <summary>
		/// CharacterAttachPointInfoクラスのインスタンスを作成します。
		/// </summary>
		/// <param name="jsonData">JSONデータ</param>
		/// <returns>CharacterAttachPointInfoクラスのインスタンス</returns>
	    public static CharacterAttachPointInfo Create(JsonData jsonData)
	    {
	        // A null document gives a null result rather than an empty instance.
	        if (jsonData == null)
	            return null;

			CharacterAttachPointInfo d = new CharacterAttachPointInfo();
			JsonData value;
			// An absent id key leaves the integer at its default of 0, while an absent item key
			// sets that item to null.
			if (jsonData.TryGetValue("characterId", out value))
			{
				d.CharacterId = (int)value;
			}
			if (jsonData.TryGetValue("attachPoint", out value))
			{
				d.AttachPoint = (int)value;
			}
			if (jsonData.TryGetValue("mainCharacterItem", out value))
			{
				d.MainCharacterItem = CharacterItemInfo.Create(value);
			}
			else
			{
				d.MainCharacterItem = null;
			}
			if (jsonData.TryGetValue("subCharacterItems", out value))
			{
				d.SubCharacterItems = CharacterItemInfo.CreateList(value);
			}
			else
			{
				d.SubCharacterItems = null;
			}
			if (jsonData.TryGetValue("visualCharacterItem", out value))
			{
				d.VisualCharacterItem = CharacterItemInfo.Create(value);
			}
			else
			{
				d.VisualCharacterItem = null;
			}
	        return d;
	    }

		/// <summary>
		/// CharacterAttachPointInfoクラスのインスタンスのリストを作成します。
		/// </summary>
		/// <param name="jsonData">JSONデータ</param>
		/// <returns>CharacterAttachPointInfoクラスのインスタンスのリスト</returns>
	    public static List<CharacterAttachPointInfo> CreateList(JsonData jsonData)
	    {
	        // Null input gives null; otherwise the list has one entry per array element, in order,
	        // each built by Create.
	        if (jsonData == null)
	            return null;

	        List<CharacterAttachPointInfo> l = new List<CharacterAttachPointInfo>();

	        for (int i = 0; i < jsonData.Count; ++i)
	        {
				l.Add(CharacterAttachPointInfo.Create(jsonData[i]));
			}

	        return l;
	    }

		/// <summary>
		/// JSON文字列から単一のCharacterAttachPointInfoクラスのインスタンスを作成します。
		/// </summary>
		/// <param name="json">JSON文字列</param>
		/// <returns>CharacterAttachPointInfoクラスのインスタンス</returns>
	    public static CharacterAttachPointInfo Parse(string json)
	    {
	        // JsonMapper.ToObject parses the text into JsonData, and the usual Create path runs
	        // from there.
	        return CharacterAttachPointInfo.Create(JsonMapper.ToObject(json));
	    }

		/// <summary>
		/// JSON文字列からCharacterAttachPointInfoクラスの複数個のインスタンスを作成します。
		/// </summary>
		/// <param name="json">JSON文字列</param>
		/// <returns>CharacterAttachPointInfoクラスのインスタンスのリスト</returns>
	    public static List<CharacterAttachPointInfo> ParseList(string json)
	    {
	        return CharacterAttachPointInfo.CreateList(JsonMapper.ToObject(json));
	    }
	}


    /// <summary>
    /// Turns an attach point into a single-bit mask so several points can be combined in one int.
    /// </summary>
    public static class ATTACH_POINT_EXTENSION
    {

        /// <summary>
        /// attachPointを 2ⁿ の値に変換する
        /// </summary>
        public static int AttachPointBit(this ATTACH_POINT attachPoint)
        {
            // A value of 0 gives 1 and 3 gives 8; C# takes an int shift count modulo 32, so 32
            // would give 1 again.
            return 1 << (int)attachPoint;
        }
    }

	/// <summary>
	/// Ties an item code to a prefab path, the attach point it goes on and its variation flags, all
	/// set in the constructor.
	/// </summary>
	public class EquipmentPartsInfo
	{
		public EquipmentPartsInfo(int itemCode, string prefabPath, ATTACH_POINT attachPoint, EQUIPMENT_VARIATION_BIT variationBit)
		{
			this.ItemCode = itemCode;
			this.PrefabPath = prefabPath;
			this.AttachPoint = attachPoint;
			this.VariationBit = variationBit;
		}

		public int ItemCode { get; set; }
		public string PrefabPath {get; set; }
		public ATTACH_POINT AttachPoint { get; set; }
		public EQUIPMENT_VARIATION_BIT VariationBit { get; set; }
	}
}
