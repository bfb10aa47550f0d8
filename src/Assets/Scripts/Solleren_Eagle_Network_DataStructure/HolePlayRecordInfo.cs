/*
 * Holds one recorded play of a hole: the character's stats and equipped item codes at the time,
 * the wind and cup setup, the points earned and the list of shot records. Create fills it from
 * LitJson data and hands the shots to ShotRecordInfo.CreateList. ToString writes every field back
 * under the same key names. ToTotalData wraps the record in a ReplayData and reports that replay's
 * score and play points as the opponent's figures, next to those of a live HoleRecord.
 * EquipmentAttributesTotal sums five of the stat fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;
using LitJson;

namespace Solleren.Eagle.Network
{
	[Serializable]
	public class HolePlayRecordInfo
	{
		public HolePlayRecordInfo() { }
		
		/// <summary>
		/// Stores every argument unchanged. shotRecords is kept as the same list reference, so
		/// later changes the caller makes to that list show up here.
		/// </summary>
		public HolePlayRecordInfo(int id, int masterHoleSetCode, int masterHoleCode, int characterId, int characterGender, string characterName, string characterComment, int characterLevel, int characterRating, int characterRank, string characterGuildName, int characterFirstMp, int characterSkill, int characterPower, int characterControl, int characterSpin, int characterStability, int characterEnchantLevel, string playedAt, int? headMasterItemCode, int? upperBodyMasterItemCode, int? lowerBodyMasterItemCode, int? handsMasterItemCode, int? feetMasterItemCode, int? clubMasterItemCode, int? accessory1MasterItemCode, int? accessory2MasterItemCode, int? accessory3MasterItemCode, int? hairMasterItemCode, int? faceMasterItemCode, double windDirection, double windForce, int cupPosition, int playPoint, List<ShotRecordInfo> shotRecords)
		{
			Id = id;
			MasterHoleSetCode = masterHoleSetCode;
			MasterHoleCode = masterHoleCode;
			CharacterId = characterId;
			CharacterGender = characterGender;
			CharacterName = characterName;
			CharacterComment = characterComment;
			CharacterLevel = characterLevel;
			CharacterRating = characterRating;
			CharacterRank = characterRank;
			CharacterGuildName = characterGuildName;
			CharacterFirstMp = characterFirstMp;
			CharacterSkill = characterSkill;
			CharacterPower = characterPower;
			CharacterControl = characterControl;
			CharacterSpin = characterSpin;
			CharacterStability = characterStability;
			CharacterEnchantLevel = characterEnchantLevel;
			PlayedAt = playedAt;
			HeadMasterItemCode = headMasterItemCode;
			UpperBodyMasterItemCode = upperBodyMasterItemCode;
			LowerBodyMasterItemCode = lowerBodyMasterItemCode;
			HandsMasterItemCode = handsMasterItemCode;
			FeetMasterItemCode = feetMasterItemCode;
			ClubMasterItemCode = clubMasterItemCode;
			Accessory1MasterItemCode = accessory1MasterItemCode;
			Accessory2MasterItemCode = accessory2MasterItemCode;
			Accessory3MasterItemCode = accessory3MasterItemCode;
			HairMasterItemCode = hairMasterItemCode;
			FaceMasterItemCode = faceMasterItemCode;
			WindDirection = windDirection;
			WindForce = windForce;
			CupPosition = cupPosition;
			PlayPoint = playPoint;
			ShotRecords = shotRecords;
		}

		/// <summary>
		/// The replay built from this record supplies the opponent side, and the passed HoleRecord
		/// supplies the player side; hasOpponentData is always true here. holeRecord must not be
		/// null, because its methods are called directly.
		/// </summary>
		public HoleResultInfo.TotalData ToTotalData(HoleRecord holeRecord)
		{
			var replayData = new ReplayData(this);

			return new HoleResultInfo.TotalData
			{
				hasOpponentData = true,
				playerScore = holeRecord.GetScore(),
				playerPP = holeRecord.GetPlayPoints(),
				opponentScore = replayData.GetScore(),
				opponentPP = replayData.GetTotalPlayPoint(),
			};
		}

		/// <summary>
		/// Adds the five stat fields; e.g. skill 10, power 20, control 15, spin 5 and stability 0
		/// give 50. CharacterEnchantLevel and CharacterFirstMp are not part of the sum.
		/// </summary>
		public int EquipmentAttributesTotal
		{
			get
			{
				return CharacterSkill + CharacterPower + CharacterControl + CharacterSpin + CharacterStability;
			}
		}
		
		public int Id { get; set; }
		public int MasterHoleSetCode { get; set; }
		public int MasterHoleCode { get; set; }
		public int CharacterId { get; set; }
		public int CharacterGender { get; set; }
		public string CharacterName { get; set; }
		public string CharacterComment { get; set; }
		public int CharacterLevel { get; set; }
		public int CharacterRating { get; set; }
		public int CharacterRank { get; set; }
		public string CharacterGuildName { get; set; }
		public int CharacterFirstMp { get; set; }
		public int CharacterSkill { get; set; }
		public int CharacterPower { get; set; }
		public int CharacterControl { get; set; }
		public int CharacterSpin { get; set; }
		public int CharacterStability { get; set; }
		public int CharacterEnchantLevel { get; set; }
		public string PlayedAt { get; set; }
		/// <summary>
		/// Each item-code slot is nullable. It is null when Create found no key for it, and
		/// ToString prints it as the bare word null.
		/// </summary>
		public int? HeadMasterItemCode { get; set; }
		public int? UpperBodyMasterItemCode { get; set; }
		public int? LowerBodyMasterItemCode { get; set; }
		public int? HandsMasterItemCode { get; set; }
		public int? FeetMasterItemCode { get; set; }
		public int? ClubMasterItemCode { get; set; }
		public int? Accessory1MasterItemCode { get; set; }
		public int? Accessory2MasterItemCode { get; set; }
		public int? Accessory3MasterItemCode { get; set; }
		public int? HairMasterItemCode { get; set; }
		public int? FaceMasterItemCode { get; set; }
		/// <summary>
		/// Create fills the wind values from either a floating-point or a whole JSON number.
		/// </summary>
		public double WindDirection { get; set; }
		public double WindForce { get; set; }
		public int CupPosition { get; set; }
		public int PlayPoint { get; set; }
		/// <summary>
		/// Null when the JSON had no shotRecords key. That differs from an empty array, which gives
		/// an empty list.
		/// </summary>
		public List<ShotRecordInfo> ShotRecords { get; set; }
		
		/// <summary>
		/// Keys follow the declared order, and strings go between quotes as they stand, so a null
		/// name prints as "". The wind values use InvariantCulture, so 1.5 is always written with a
		/// point, never a locale comma. shotRecords is written as [] when the list is null, and
		/// null elements inside it appear as null. Because of this, a missing list and an empty
		/// list print alike.
		/// </summary>
		public override string ToString()
		{
			var str = new string[]{
				"\"id\":" + Id.ToString(),
				"\"masterHoleSetCode\":" + MasterHoleSetCode.ToString(),
				"\"masterHoleCode\":" + MasterHoleCode.ToString(),
				"\"characterId\":" + CharacterId.ToString(),
				"\"characterGender\":" + CharacterGender.ToString(),
				"\"characterName\":\"" + CharacterName + "\"",
				"\"characterComment\":\"" + CharacterComment + "\"",
				"\"characterLevel\":" + CharacterLevel.ToString(),
				"\"characterRating\":" + CharacterRating.ToString(),
				"\"characterRank\":" + CharacterRank.ToString(),
				"\"characterGuildName\":\"" + CharacterGuildName + "\"",
				"\"characterFirstMp\":" + CharacterFirstMp.ToString(),
				"\"characterSkill\":" + CharacterSkill.ToString(),
				"\"characterPower\":" + CharacterPower.ToString(),
				"\"characterControl\":" + CharacterControl.ToString(),
				"\"characterSpin\":" + CharacterSpin.ToString(),
				"\"characterStability\":" + CharacterStability.ToString(),
				"\"characterEnchantLevel\":" + CharacterEnchantLevel.ToString(),
				"\"playedAt\":\"" + PlayedAt + "\"",
				"\"headMasterItemCode\":" + (HeadMasterItemCode != null ? HeadMasterItemCode.ToString() : "null"),
				"\"upperBodyMasterItemCode\":" + (UpperBodyMasterItemCode != null ? UpperBodyMasterItemCode.ToString() : "null"),
				"\"lowerBodyMasterItemCode\":" + (LowerBodyMasterItemCode != null ? LowerBodyMasterItemCode.ToString() : "null"),
				"\"handsMasterItemCode\":" + (HandsMasterItemCode != null ? HandsMasterItemCode.ToString() : "null"),
				"\"feetMasterItemCode\":" + (FeetMasterItemCode != null ? FeetMasterItemCode.ToString() : "null"),
				"\"clubMasterItemCode\":" + (ClubMasterItemCode != null ? ClubMasterItemCode.ToString() : "null"),
				"\"accessory1MasterItemCode\":" + (Accessory1MasterItemCode != null ? Accessory1MasterItemCode.ToString() : "null"),
				"\"accessory2MasterItemCode\":" + (Accessory2MasterItemCode != null ? Accessory2MasterItemCode.ToString() : "null"),
				"\"accessory3MasterItemCode\":" + (Accessory3MasterItemCode != null ? Accessory3MasterItemCode.ToString() : "null"),
				"\"hairMasterItemCode\":" + (HairMasterItemCode != null ? HairMasterItemCode.ToString() : "null"),
				"\"faceMasterItemCode\":" + (FaceMasterItemCode != null ? FaceMasterItemCode.ToString() : "null"),
				"\"windDirection\":" + WindDirection.ToString(CultureInfo.InvariantCulture),
				"\"windForce\":" + WindForce.ToString(CultureInfo.InvariantCulture),
				"\"cupPosition\":" + CupPosition.ToString(),
				"\"playPoint\":" + PlayPoint.ToString(),
				"\"shotRecords\":[" + string.Join(",", ((ShotRecords ?? Enumerable.Empty<ShotRecordInfo>()).Select(i => { return (i != null ? i.ToString() : "null"); })).ToArray()) + "]",
			};
			return "{" + string.Join(",", str) + "}";
		}

		public static HolePlayRecordInfo Create(global::LitJson.JsonData jsonData)
		{
			// Every key is optional. Missing ints stay 0 and missing strings stay null, while the
			// nullable item codes and the shot list are set to null explicitly.
			if (jsonData == null) { return null; }
			var d = new HolePlayRecordInfo();
			global::LitJson.JsonData value;
			
			if (jsonData.TryGetValue("id", out value))
			{
				d.Id = (int)value;
			}
			
			if (jsonData.TryGetValue("masterHoleSetCode", out value))
			{
				d.MasterHoleSetCode = (int)value;
			}
			
			if (jsonData.TryGetValue("masterHoleCode", out value))
			{
				d.MasterHoleCode = (int)value;
			}
			
			if (jsonData.TryGetValue("characterId", out value))
			{
				d.CharacterId = (int)value;
			}
			
			if (jsonData.TryGetValue("characterGender", out value))
			{
				d.CharacterGender = (int)value;
			}
			
			// CharacterName, CharacterComment and CharacterGuildName are cast directly from the
			// value. Each stays null when its key is absent.
			if (jsonData.TryGetValue("characterName", out value))
			{
				d.CharacterName = (string)value;
			}
			
			if (jsonData.TryGetValue("characterComment", out value))
			{
				d.CharacterComment = (string)value;
			}
			
			if (jsonData.TryGetValue("characterLevel", out value))
			{
				d.CharacterLevel = (int)value;
			}
			
			if (jsonData.TryGetValue("characterRating", out value))
			{
				d.CharacterRating = (int)value;
			}
			
			if (jsonData.TryGetValue("characterRank", out value))
			{
				d.CharacterRank = (int)value;
			}
			
			if (jsonData.TryGetValue("characterGuildName", out value))
			{
				d.CharacterGuildName = (string)value;
			}
			
			if (jsonData.TryGetValue("characterFirstMp", out value))
			{
				d.CharacterFirstMp = (int)value;
			}
			
			if (jsonData.TryGetValue("characterSkill", out value))
			{
				d.CharacterSkill = (int)value;
			}
			
			if (jsonData.TryGetValue("characterPower", out value))
			{
				d.CharacterPower = (int)value;
			}
			
			if (jsonData.TryGetValue("characterControl", out value))
			{
				d.CharacterControl = (int)value;
			}
			
			if (jsonData.TryGetValue("characterSpin", out value))
			{
				d.CharacterSpin = (int)value;
			}
			
			if (jsonData.TryGetValue("characterStability", out value))
			{
				d.CharacterStability = (int)value;
			}
			
			if (jsonData.TryGetValue("characterEnchantLevel", out value))
			{
				d.CharacterEnchantLevel = (int)value;
			}
			
			if (jsonData.TryGetValue("playedAt", out value))
			{
				d.PlayedAt = (string)value;
			}
			
			// A present numeric value gives that number, and an absent key gives null, through the
			// else branch. The same pattern repeats for every item-code slot below.
			if (jsonData.TryGetValue("headMasterItemCode", out value))
			{
				d.HeadMasterItemCode = (int?)value;
			}
			else
			{
				d.HeadMasterItemCode = null;
			}
			
			if (jsonData.TryGetValue("upperBodyMasterItemCode", out value))
			{
				d.UpperBodyMasterItemCode = (int?)value;
			}
			else
			{
				d.UpperBodyMasterItemCode = null;
			}
			
			if (jsonData.TryGetValue("lowerBodyMasterItemCode", out value))
			{
				d.LowerBodyMasterItemCode = (int?)value;
			}
			else
			{
				d.LowerBodyMasterItemCode = null;
			}
			
			if (jsonData.TryGetValue("handsMasterItemCode", out value))
			{
				d.HandsMasterItemCode = (int?)value;
			}
			else
			{
				d.HandsMasterItemCode = null;
			}
			
			if (jsonData.TryGetValue("feetMasterItemCode", out value))
			{
				d.FeetMasterItemCode = (int?)value;
			}
			else
			{
				d.FeetMasterItemCode = null;
			}
			
			if (jsonData.TryGetValue("clubMasterItemCode", out value))
			{
				d.ClubMasterItemCode = (int?)value;
			}
			else
			{
				d.ClubMasterItemCode = null;
			}
			
			if (jsonData.TryGetValue("accessory1MasterItemCode", out value))
			{
				d.Accessory1MasterItemCode = (int?)value;
			}
			else
			{
				d.Accessory1MasterItemCode = null;
			}
			
			if (jsonData.TryGetValue("accessory2MasterItemCode", out value))
			{
				d.Accessory2MasterItemCode = (int?)value;
			}
			else
			{
				d.Accessory2MasterItemCode = null;
			}
			
			if (jsonData.TryGetValue("accessory3MasterItemCode", out value))
			{
				d.Accessory3MasterItemCode = (int?)value;
			}
			else
			{
				d.Accessory3MasterItemCode = null;
			}
			
			if (jsonData.TryGetValue("hairMasterItemCode", out value))
			{
				d.HairMasterItemCode = (int?)value;
			}
			else
			{
				d.HairMasterItemCode = null;
			}
			
			if (jsonData.TryGetValue("faceMasterItemCode", out value))
			{
				d.FaceMasterItemCode = (int?)value;
			}
			else
			{
				d.FaceMasterItemCode = null;
			}
			
			if (jsonData.TryGetValue("windDirection", out value))
			{
				// LitJson keeps a whole number such as 2 as an int and only values such as 2.5 as
				// doubles, and its explicit double cast accepts only the latter. The IsDouble test
				// picks the matching cast and widens an int to double, so 2 becomes 2.0.
				d.WindDirection = (value.IsDouble ? (double)value : (double)(int)value);
			}
			
			if (jsonData.TryGetValue("windForce", out value))
			{
				// Same double-or-int handling as WindDirection.
				d.WindForce = (value.IsDouble ? (double)value : (double)(int)value);
			}
			
			// CupPosition and PlayPoint go through the int cast, unlike the wind fields, so they
			// must arrive as whole numbers; a value such as 3.5 would not pass it.
			if (jsonData.TryGetValue("cupPosition", out value))
			{
				d.CupPosition = (int)value;
			}
			
			if (jsonData.TryGetValue("playPoint", out value))
			{
				d.PlayPoint = (int)value;
			}
			
			if (jsonData.TryGetValue("shotRecords", out value))
			{
				// The whole shots array is handed to ShotRecordInfo.CreateList.
				d.ShotRecords = ShotRecordInfo.CreateList(value);
			}
			else
			{
				d.ShotRecords = null;
			}
			
			return d;
		}

		public static List<HolePlayRecordInfo> CreateList(global::LitJson.JsonData jsonData)
		{
			if (jsonData == null) { return null; }
			var l = new List<HolePlayRecordInfo>();
			// As in the other record types, elements are read by index up to Count. A null element
			// yields a null entry, and an empty array gives an empty list.
			for (int i = 0; i < jsonData.Count; ++i)
			{
				l.Add(Create(jsonData[i]));
			}
			
			return l;
		}

		/// <summary>
		/// JsonMapper.ToObject runs on the text first, so malformed JSON fails there before Create
		/// reads any field.
		/// </summary>
		public static HolePlayRecordInfo Parse(string json) { return Create(global::LitJson.JsonMapper.ToObject(json)); }
		public static List<HolePlayRecordInfo> ParseList(string json) { return CreateList(global::LitJson.JsonMapper.ToObject(json)); }
	}
}
