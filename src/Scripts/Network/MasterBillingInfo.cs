/*
 * Holds one purchasable pack from the billing master data and builds it from JSON. Parse and
 * ParseList turn a JSON string into a JsonData tree and hand it to Create or CreateList, which
 * copy known keys into properties. StoreProduct is never set from JSON; it is assigned separately
 * with the store's own SKU data. IsPurchaseable depends on that StoreProduct being in place and
 * having a non-empty price string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;
using System.Text.RegularExpressions;
using UnityEngine;
using LitJson;
namespace Solleren.Eagle.Network
{
	/// <summary>
	// マスター請求情報
	/// </summary>
	[System.Serializable()]
	public class MasterBillingInfo
	{
		// コンストラクタ
		public MasterBillingInfo ()
		{
		}

		// コンストラクタ
		// <params name="productId">プロダクトID</params>
		// <params name="storeType">ストアタイプ</params>
		// <params name="name">パック名</params>
		// <params name="description">パック内容</params>
		// <params name="storePrice">価格</params>
		// <params name="cp">獲得CP</params>
		// <params name="bonusCp">ボーナスCP</params>
		// <params name="available">購入可能フラグ</params>
		// <params name="iconPath">アイコンPath</params>
		public MasterBillingInfo (string productId, int storeType, string name, string description, int storePrice, int cp, int bonusCp, bool available, string iconPath)
		{
			this.ProductId = productId;
			this.StoreType = storeType;
			this.Name = name;
			this.Description = description;
			this.StorePrice = storePrice;
			this.Cp = cp;
			this.BonusCp = bonusCp;
			this.Available = available;
			this.IconPath = iconPath;
		}

		// ストアからのスキュー情報
		public GoogleSkuInfo StoreProduct { get; set; }

		// 購入可能かどうか
		public bool IsPurchaseable() {
			int price = 0;
			bool result = false;
			// With no store SKU, or a null or empty store price string, the pack counts as not
			// purchasable, whatever the Available flag from the master data says.
			if (null == this.StoreProduct || null == this.StoreProduct.price || 0 >= this.StoreProduct.price.Length) {
				return false;
			}

			// トークン価格から金額部分の数字を抜き出す
			Match match = Regex.Match(this.StoreProduct.price, "[0-9]+[0-9,.]*");
			NumberStyles styles = NumberStyles.AllowDecimalPoint
				| NumberStyles.AllowTrailingSign
				| NumberStyles.AllowLeadingSign
				| NumberStyles.AllowLeadingWhite
				| NumberStyles.AllowTrailingWhite
				| NumberStyles.AllowThousands
				| NumberStyles.AllowParentheses
				| NumberStyles.AllowCurrencySymbol;
			NumberFormatInfo format = CultureInfo.InvariantCulture.NumberFormat;

			result = int.TryParse(match.Value, styles, format, out price);

			// Once the guard above passes, any non-empty store price string makes this return
			// true.
			return true;
		}

		// プロダクトID
		public string ProductId { get; set; }

		// ストアタイプ
		public int StoreType { get; set; }

		// パック名
		public string Name { get; set; }

		// パック内容
		public string Description { get; set; }

		// 価格
		public int StorePrice { get; set; }

		// 獲得CP
		public int Cp { get; set; }

		// ボーナスCP
		public int BonusCp { get; set; }

		// 購入可能フラグ
		public bool Available { get; set; }

		// アイコンPath
		public string IconPath { get; set; }


		public override string ToString ()
		{
			// Builds JSON-style text by hand: numbers and booleans are written bare, and strings
			// go between quotes exactly as stored, so a null string shows as "". The key names
			// match the ones Create reads, including the snake_case bonus_cp.
			string[] items = {
				"\"productId\":\"" + this.ProductId + "\"",
				"\"storeType\":" + this.StoreType ,
				"\"name\":\"" + this.Name + "\"",
				"\"description\":\"" + this.Description + "\"",
				"\"storePrice\":" + this.StorePrice ,
				"\"cp\":" + this.Cp ,
				"\"bonus_cp\":" + this.BonusCp ,
				"\"available\":" + (this.Available ? "true" : "false") ,
				"\"iconPath\":\"" + this.IconPath + "\""
			};
			return "{" + string.Join (",", items) + "}";
		}

		public static MasterBillingInfo Create (JsonData jsonData)
		{
			// A null tree gives a null result rather than an empty object.
			if (null == jsonData) {
				return null;
			}
			// Each key is copied only when present, so a missing key leaves the default: null for
			// strings, 0 for ints and false for Available.
			MasterBillingInfo result = new MasterBillingInfo ();
			JsonData temp;
			if (jsonData.TryGetValue ("productId", out temp)) {
				result.ProductId = (string)temp;
			}
			if (jsonData.TryGetValue ("storeType", out temp)) {
				result.StoreType = (int)temp;
			}
			if (jsonData.TryGetValue ("name", out temp)) {
				result.Name = (string)temp;
			}
			if (jsonData.TryGetValue ("description", out temp)) {
				result.Description = (string)temp;
			}
			if (jsonData.TryGetValue ("storePrice", out temp)) {
				result.StorePrice = (int)temp;
			}
			if (jsonData.TryGetValue ("cp", out temp)) {
				result.Cp = (int)temp;
			}
			if (jsonData.TryGetValue ("bonus_cp", out temp)) {
				result.BonusCp = (int)temp;
			}
			if (jsonData.TryGetValue ("available", out temp)) {
				result.Available = (bool)temp;
			}
			if (jsonData.TryGetValue ("iconPath", out temp)) {
				result.IconPath = (string)temp;
			}
			return result;
		}

		public static List<MasterBillingInfo> CreateList (JsonData jsonData)
		{
			if (null == jsonData) {
				return null;
			}
			// Expects an array and keeps its order. A null element gives a null entry, because
			// Create returns null for it.
			List<MasterBillingInfo> result = new List<MasterBillingInfo> ();
			for (int i = 0; i < jsonData.Count; i++) {
				result.Add (MasterBillingInfo.Create (jsonData [i]));
			}
			return result;
		}

		public static MasterBillingInfo Parse (string json)
		{
			// A null result from JsonMapper passes through Create as null.
			return MasterBillingInfo.Create (JsonMapper.ToObject (json));
		}

		public static List<MasterBillingInfo> ParseList (string json)
		{
			return MasterBillingInfo.CreateList (JsonMapper.ToObject (json));
		}
	}
}
