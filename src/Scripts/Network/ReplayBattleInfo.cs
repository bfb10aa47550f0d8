/*
 * Holds the opponent's snapshot for a replay battle: identity, ranking, five stat values and
 * twelve nullable equipment item codes, copied from JSON. Parse and ParseList turn a JSON string
 * into a JsonData tree, and Create and CreateList copy its keys into properties one by one.
 * ToString writes the same key names back out, with the nullable codes written as a bare null when
 * absent. EquipmentAttributesTotal is computed on each read from the five stat properties and is
 * not stored.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using LitJson;
namespace Solleren.Eagle.Network
{
	/// <summary>
	/// バトル情報
	/// </summary>
	[System.Serializable()]
	public class ReplayBattleInfo
	{
		// コンストラクタ
		public ReplayBattleInfo ()
		{
			// The nullable parent id and equipment codes start at null. Create also stores null
			// when their keys are missing, so both paths leave an unset slot as null.
			this.ParentBattleId = null;
			this.HeadMasterItemCode = null;
			this.UpperBodyMasterItemCode = null;
			this.LowerBodyMasterItemCode = null;
			this.HandsMasterItemCode = null;
			this.FeetMasterItemCode = null;
			this.ClubMasterItemCode = null;
			this.Accessory1MasterItemCode = null;
			this.Accessory2MasterItemCode = null;
			this.Accessory3MasterItemCode = null;
			this.HairMasterItemCode = null;
			this.FaceMasterItemCode = null;
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public ReplayBattleInfo (int id, int? parentBattleId, int masterHoleSetCode, int characterId, int characterGender, string characterName, string characterComment, int characterLevel, int characterRating, int characterRank, string characterGuildName, int characterFirstMp, int characterSkill, int characterPower, int characterControl, int characterSpin, int characterStability, int characterEnchantLevel, int? headMasterItemCode, int? upperBodyMasterItemCode, int? lowerBodyMasterItemCode, int? handsMasterItemCode, int? feetMasterItemCode, int? clubMasterItemCode, int? accessory1MasterItemCode, int? accessory2MasterItemCode, int? accessory3MasterItemCode, int? hairMasterItemCode, int? faceMasterItemCode, string createdAt)
		{
			// Copies every argument straight into its property with no checks, so null strings and
			// null codes are kept as given.
			this.Id = id;
			this.ParentBattleId = parentBattleId;
			this.MasterHoleSetCode = masterHoleSetCode;
			this.CharacterId = characterId;
			this.CharacterGender = characterGender;
			this.CharacterName = characterName;
			this.CharacterComment = characterComment;
			this.CharacterLevel = characterLevel;
			this.CharacterRating = characterRating;
			this.CharacterRank = characterRank;
			this.CharacterGuildName = characterGuildName;
			this.CharacterFirstMp = characterFirstMp;
			this.CharacterSkill = characterSkill;
			this.CharacterPower = characterPower;
			this.CharacterControl = characterControl;
			this.CharacterSpin = characterSpin;
			this.CharacterStability = characterStability;
			this.CharacterEnchantLevel = characterEnchantLevel;
			this.HeadMasterItemCode = headMasterItemCode;
			this.UpperBodyMasterItemCode = upperBodyMasterItemCode;
			this.LowerBodyMasterItemCode = lowerBodyMasterItemCode;
			this.HandsMasterItemCode = handsMasterItemCode;
			this.FeetMasterItemCode = feetMasterItemCode;
			this.ClubMasterItemCode = clubMasterItemCode;
			this.Accessory1MasterItemCode = accessory1MasterItemCode;
			this.Accessory2MasterItemCode = accessory2MasterItemCode;
			this.Accessory3MasterItemCode = accessory3MasterItemCode;
			this.HairMasterItemCode = hairMasterItemCode;
			this.FaceMasterItemCode = faceMasterItemCode;
			this.CreatedAt = createdAt;
		}

		// スキル合計.
		public int EquipmentAttributesTotal {
			// Adds the five stat values each time it is read. For example, skill 10, power 20,
			// control 30, spin 40 and stability 50 give 150. Level, rating and enchant level are
			// not part of the sum.
			get {
				return
				this.CharacterSkill +
				this.CharacterPower +
				this.CharacterControl +
				this.CharacterSpin +
				this.CharacterStability;
			}
		}

		/// <summary>
		/// リプレイバトルID
		/// </summary>
		public int Id { get; set; }

		/// <summary>
		/// 元となった対戦ID
		/// </summary>
		public int? ParentBattleId { get; set; }

		/// <summary>
		/// ホールセットコード
		/// </summary>
		public int MasterHoleSetCode { get; set; }

		/// <summary>
		/// 対戦相手 ユーザID
		/// </summary>
		public int CharacterId { get; set; }

		/// <summary>
		/// 性別(対戦相手側)
		/// </summary>
		public int CharacterGender { get; set; }

		/// <summary>
		/// キャラクター名(対戦相手側)
		/// </summary>
		public string CharacterName { get; set; }

		/// <summary>
		/// キャラクターのコメント(対戦相手側)
		/// </summary>
		public string CharacterComment { get; set; }

		/// <summary>
		/// 成長レベル(対戦相手側)
		/// </summary>
		public int CharacterLevel { get; set; }

		/// <summary>
		/// プレイヤーレーティング(対戦相手側)
		/// </summary>
		public int CharacterRating { get; set; }

		/// <summary>
		/// プレイヤーランク(対戦相手側)
		/// </summary>
		public int CharacterRank { get; set; }

		/// <summary>
		/// 所属ギルド（対戦相手側)
		/// </summary>
		public string CharacterGuildName { get; set; }

		/// <summary>
		/// 基礎MP(対戦相手側)
		/// </summary>
		public int CharacterFirstMp { get; set; }

		/// <summary>
		/// スキル(対戦相手側)
		/// </summary>
		public int CharacterSkill { get; set; }

		/// <summary>
		/// 飛距離(対戦相手側)
		/// </summary>
		public int CharacterPower { get; set; }

		/// <summary>
		/// コントロール(対戦相手側)
		/// </summary>
		public int CharacterControl { get; set; }

		/// <summary>
		/// スピン影響力(対戦相手側)
		/// </summary>
		public int CharacterSpin { get; set; }

		/// <summary>
		/// スピン制御力(対戦相手側)
		/// </summary>
		public int CharacterStability { get; set; }

		/// <summary>
		/// 強化レベル(対戦相手側)
		/// </summary>
		public int CharacterEnchantLevel { get; set; }

		/// <summary>
		/// 装備品：頭(対戦相手側)
		/// </summary>
		public int? HeadMasterItemCode { get; set; }

		/// <summary>
		/// 装備品：胴(対戦相手側)
		/// </summary>
		public int? UpperBodyMasterItemCode { get; set; }

		/// <summary>
		/// 装備品：腰(対戦相手側)
		/// </summary>
		public int? LowerBodyMasterItemCode { get; set; }

		/// <summary>
		/// 装備品：手(対戦相手側)
		/// </summary>
		public int? HandsMasterItemCode { get; set; }

		/// <summary>
		/// 装備品：脚(対戦相手側)
		/// </summary>
		public int? FeetMasterItemCode { get; set; }

		/// <summary>
		/// 装備品：クラブ(対戦相手側)
		/// </summary>
		public int? ClubMasterItemCode { get; set; }

		/// <summary>
		/// 装備品：アクセ1(対戦相手側)
		/// </summary>
		public int? Accessory1MasterItemCode { get; set; }

		/// <summary>
		/// 装備品：アクセ2(対戦相手側)
		/// </summary>
		public int? Accessory2MasterItemCode { get; set; }

		/// <summary>
		/// 装備品：アクセ3(対戦相手側)
		/// </summary>
		public int? Accessory3MasterItemCode { get; set; }

		/// <summary>
		/// 装備品：髪型(対戦相手側)
		/// </summary>
		public int? HairMasterItemCode { get; set; }

		/// <summary>
		/// 装備品：顔(対戦相手側)
		/// </summary>
		public int? FaceMasterItemCode { get; set; }

		/// <summary>
		/// 作成日時
		/// </summary>
		public string CreatedAt { get; set; }

		public override string ToString ()
		{
			// Every nullable field is written as a bare null when empty and as its number
			// otherwise, so a missing code stays separate from 0. Strings go between quotes
			// exactly as stored.
			string[] items = {
				"\"id\":" + this.Id ,
				"\"parentBattleId\":" + (this.ParentBattleId == null ? "null" : this.ParentBattleId.ToString()) ,
				"\"masterHoleSetCode\":" + this.MasterHoleSetCode ,
				"\"characterId\":" + this.CharacterId ,
				"\"characterGender\":" + this.CharacterGender ,
				"\"characterName\":\"" + this.CharacterName + "\"",
				"\"characterComment\":\"" + this.CharacterComment + "\"",
				"\"characterLevel\":" + this.CharacterLevel ,
				"\"characterRating\":" + this.CharacterRating ,
				"\"characterRank\":" + this.CharacterRank ,
				"\"characterGuildName\":\"" + this.CharacterGuildName + "\"",
				"\"characterFirstMp\":" + this.CharacterFirstMp ,
				"\"characterSkill\":" + this.CharacterSkill ,
				"\"characterPower\":" + this.CharacterPower ,
				"\"characterControl\":" + this.CharacterControl ,
				"\"characterSpin\":" + this.CharacterSpin ,
				"\"characterStability\":" + this.CharacterStability ,
				"\"characterEnchantLevel\":" + this.CharacterEnchantLevel ,
				"\"headMasterItemCode\":" + (this.HeadMasterItemCode == null ? "null" : this.HeadMasterItemCode.ToString()) ,
				"\"upperBodyMasterItemCode\":" + (this.UpperBodyMasterItemCode == null ? "null" : this.UpperBodyMasterItemCode.ToString()) ,
				"\"lowerBodyMasterItemCode\":" + (this.LowerBodyMasterItemCode == null ? "null" : this.LowerBodyMasterItemCode.ToString()) ,
				"\"handsMasterItemCode\":" + (this.HandsMasterItemCode == null ? "null" : this.HandsMasterItemCode.ToString()) ,
				"\"feetMasterItemCode\":" + (this.FeetMasterItemCode == null ? "null" : this.FeetMasterItemCode.ToString()) ,
				"\"clubMasterItemCode\":" + (this.ClubMasterItemCode == null ? "null" : this.ClubMasterItemCode.ToString()) ,
				"\"accessory1MasterItemCode\":" + (this.Accessory1MasterItemCode == null ? "null" : this.Accessory1MasterItemCode.ToString()) ,
				"\"accessory2MasterItemCode\":" + (this.Accessory2MasterItemCode == null ? "null" : this.Accessory2MasterItemCode.ToString()) ,
				"\"accessory3MasterItemCode\":" + (this.Accessory3MasterItemCode == null ? "null" : this.Accessory3MasterItemCode.ToString()) ,
				"\"hairMasterItemCode\":" + (this.HairMasterItemCode == null ? "null" : this.HairMasterItemCode.ToString()) ,
				"\"faceMasterItemCode\":" + (this.FaceMasterItemCode == null ? "null" : this.FaceMasterItemCode.ToString()) ,
				"\"createdAt\":\"" + this.CreatedAt + "\""
			};
			// The items are joined with commas in the order above and wrapped in braces, giving
			// one object on a single line.
			return "{" + string.Join (",", items) + "}";
		}

		public static ReplayBattleInfo Create (JsonData jsonData)
		{
			// A null tree gives a null result, so callers of Parse must be ready for null.
			if (null == jsonData) {
				return null;
			}
			// Starts from the parameterless constructor, so the nullable fields are already null
			// before any key is read.
			ReplayBattleInfo result = new ReplayBattleInfo ();
			JsonData temp;
			// For non-nullable fields, a missing key leaves the default: 0 for ints and null for
			// strings.
			if (jsonData.TryGetValue ("id", out temp)) {
				result.Id = (int)temp;
			}
			if (jsonData.TryGetValue ("parentBattleId", out temp)) {
				// A present key is cast to int? through the JsonData conversion.
				result.ParentBattleId = (int?)temp;
			} else {
				// An absent key is set to null explicitly. The same present-or-null pattern
				// repeats for each of the eleven equipment codes below.
				result.ParentBattleId = null;
			}
			if (jsonData.TryGetValue ("masterHoleSetCode", out temp)) {
				result.MasterHoleSetCode = (int)temp;
			}
			if (jsonData.TryGetValue ("characterId", out temp)) {
				result.CharacterId = (int)temp;
			}
			if (jsonData.TryGetValue ("characterGender", out temp)) {
				result.CharacterGender = (int)temp;
			}
			if (jsonData.TryGetValue ("characterName", out temp)) {
				result.CharacterName = (string)temp;
			}
			if (jsonData.TryGetValue ("characterComment", out temp)) {
				result.CharacterComment = (string)temp;
			}
			if (jsonData.TryGetValue ("characterLevel", out temp)) {
				result.CharacterLevel = (int)temp;
			}
			if (jsonData.TryGetValue ("characterRating", out temp)) {
				result.CharacterRating = (int)temp;
			}
			if (jsonData.TryGetValue ("characterRank", out temp)) {
				result.CharacterRank = (int)temp;
			}
			if (jsonData.TryGetValue ("characterGuildName", out temp)) {
				result.CharacterGuildName = (string)temp;
			}
			if (jsonData.TryGetValue ("characterFirstMp", out temp)) {
				result.CharacterFirstMp = (int)temp;
			}
			if (jsonData.TryGetValue ("characterSkill", out temp)) {
				result.CharacterSkill = (int)temp;
			}
			if (jsonData.TryGetValue ("characterPower", out temp)) {
				result.CharacterPower = (int)temp;
			}
			if (jsonData.TryGetValue ("characterControl", out temp)) {
				result.CharacterControl = (int)temp;
			}
			if (jsonData.TryGetValue ("characterSpin", out temp)) {
				result.CharacterSpin = (int)temp;
			}
			if (jsonData.TryGetValue ("characterStability", out temp)) {
				result.CharacterStability = (int)temp;
			}
			if (jsonData.TryGetValue ("characterEnchantLevel", out temp)) {
				result.CharacterEnchantLevel = (int)temp;
			}
			// Equipment codes follow the constructor's slot order: head, upper body, lower body,
			// hands, feet, club, three accessories, hair and face.
			if (jsonData.TryGetValue ("headMasterItemCode", out temp)) {
				result.HeadMasterItemCode = (int?)temp;
			} else {
				result.HeadMasterItemCode = null;
			}
			if (jsonData.TryGetValue ("upperBodyMasterItemCode", out temp)) {
				result.UpperBodyMasterItemCode = (int?)temp;
			} else {
				result.UpperBodyMasterItemCode = null;
			}
			if (jsonData.TryGetValue ("lowerBodyMasterItemCode", out temp)) {
				result.LowerBodyMasterItemCode = (int?)temp;
			} else {
				result.LowerBodyMasterItemCode = null;
			}
			if (jsonData.TryGetValue ("handsMasterItemCode", out temp)) {
				result.HandsMasterItemCode = (int?)temp;
			} else {
				result.HandsMasterItemCode = null;
			}
			if (jsonData.TryGetValue ("feetMasterItemCode", out temp)) {
				result.FeetMasterItemCode = (int?)temp;
			} else {
				result.FeetMasterItemCode = null;
			}
			if (jsonData.TryGetValue ("clubMasterItemCode", out temp)) {
				result.ClubMasterItemCode = (int?)temp;
			} else {
				result.ClubMasterItemCode = null;
			}
			if (jsonData.TryGetValue ("accessory1MasterItemCode", out temp)) {
				result.Accessory1MasterItemCode = (int?)temp;
			} else {
				result.Accessory1MasterItemCode = null;
			}
			if (jsonData.TryGetValue ("accessory2MasterItemCode", out temp)) {
				result.Accessory2MasterItemCode = (int?)temp;
			} else {
				result.Accessory2MasterItemCode = null;
			}
			if (jsonData.TryGetValue ("accessory3MasterItemCode", out temp)) {
				result.Accessory3MasterItemCode = (int?)temp;
			} else {
				result.Accessory3MasterItemCode = null;
			}
			if (jsonData.TryGetValue ("hairMasterItemCode", out temp)) {
				result.HairMasterItemCode = (int?)temp;
			} else {
				result.HairMasterItemCode = null;
			}
			if (jsonData.TryGetValue ("faceMasterItemCode", out temp)) {
				result.FaceMasterItemCode = (int?)temp;
			} else {
				result.FaceMasterItemCode = null;
			}
			if (jsonData.TryGetValue ("createdAt", out temp)) {
				// CreatedAt is kept as the raw string from JSON and is not parsed into a date.
				result.CreatedAt = (string)temp;
			}
			return result;
		}

		public static List<ReplayBattleInfo> CreateList (JsonData jsonData)
		{
			if (null == jsonData) {
				return null;
			}
			// Reads the tree as an array by index and keeps its order. Each element goes through
			// Create, so a null element becomes a null entry.
			List<ReplayBattleInfo> result = new List<ReplayBattleInfo> ();
			for (int i = 0; i < jsonData.Count; i++) {
				result.Add (ReplayBattleInfo.Create (jsonData [i]));
			}
			return result;
		}

		public static ReplayBattleInfo Parse (string json)
		{
			// Parses the JSON text into a JsonData tree with LitJson, then maps it with Create.
			return ReplayBattleInfo.Create (JsonMapper.ToObject (json));
		}

		public static List<ReplayBattleInfo> ParseList (string json)
		{
			// Same as Parse, except the top-level value is read as an array of battle objects.
			return ReplayBattleInfo.CreateList (JsonMapper.ToObject (json));
		}
	}
}
