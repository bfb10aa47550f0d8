/*
 * Holds one stage record and maps it between LitJson data and a JSON-style string. The record has
 * a character id, stage code, stroke count, play points, hole-record and update strings, the
 * character's name, gender, level, skill, power, control, spin, stability and enchant level, and
 * eleven optional equipment item codes. Parse and ParseList parse JSON text with
 * JsonMapper.ToObject. Create copies each known key into a new instance, and CreateList repeats
 * Create for each array element in order. ToString writes all twenty-six properties back in the
 * same order Create reads them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LitJson;


namespace Solleren.Eagle.Network
{
    /// <summary>
    /// NightmareStageRecordInfoクラス。
    /// </summary>
    [Serializable]
    public class NightmareStageRecordInfo
    {
        /// <summary>
        /// デフォルトコンストラクタ。
        /// </summary>
        public NightmareStageRecordInfo()
        {
        }

        /// <summary>
        /// コンストラクタ。
        /// </summary>
        public NightmareStageRecordInfo(int characterId, int masterNightmareStageCode, int strokeCount, int playPoints, string holeRecords, string updatedAt, string characterName, int characterGender, int characterLevel, int characterSkill, int characterPower, int characterControl, int characterSpin, int characterStability, int characterEnchantLevel, int? headMasterItemCode, int? upperBodyMasterItemCode, int? lowerBodyMasterItemCode, int? handsMasterItemCode, int? feetMasterItemCode, int? clubMasterItemCode, int? accessory1MasterItemCode, int? accessory2MasterItemCode, int? accessory3MasterItemCode, int? hairMasterItemCode, int? faceMasterItemCode)
        {
            // Takes all twenty-six values by position, in the same order as the JSON keys. The
            // eleven item codes are all int?, so swapping two of them still compiles, and callers
            // must keep the order.
            this.CharacterId = characterId;
            this.MasterNightmareStageCode = masterNightmareStageCode;
            this.StrokeCount = strokeCount;
            this.PlayPoints = playPoints;
            this.HoleRecords = holeRecords;
            this.UpdatedAt = updatedAt;
            this.CharacterName = characterName;
            this.CharacterGender = characterGender;
            this.CharacterLevel = characterLevel;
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
        }
        /// <summary>
        /// For these non-nullable values, when Create finds no key an int stays 0 and a string
        /// stays null, so a stored 0 cannot be told apart from an absent key.
        /// </summary>
        public int CharacterId { get; set; }
        public int MasterNightmareStageCode { get; set; }
        public int StrokeCount { get; set; }
        public int PlayPoints { get; set; }
        /// <summary>
        /// Held as the raw string from the data; nothing in this class splits it into per-hole
        /// values.
        /// </summary>
        public string HoleRecords { get; set; }
        /// <summary>
        /// Kept as given; nothing here parses it as a time.
        /// </summary>
        public string UpdatedAt { get; set; }
        /// <summary>
        /// The character name and the gender, level and stat values after it are stored flat in
        /// this record rather than as a nested object.
        /// </summary>
        public string CharacterName { get; set; }
        public int CharacterGender { get; set; }
        public int CharacterLevel { get; set; }
        public int CharacterSkill { get; set; }
        public int CharacterPower { get; set; }
        public int CharacterControl { get; set; }
        public int CharacterSpin { get; set; }
        public int CharacterStability { get; set; }
        public int CharacterEnchantLevel { get; set; }
        /// <summary>
        /// The eleven equipment slots are nullable, so a missing code is null rather than 0, and
        /// ToString writes it as null.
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
        /// 文字列化。
        /// </summary>
        public override string ToString()
        {
            // Integers are written bare and strings are quoted as they are, so a null HoleRecords,
            // UpdatedAt or CharacterName prints as "". Each nullable code prints its number, or
            // the word null when empty: HeadMasterItemCode 12 gives "headMasterItemCode":12, and a
            // null HairMasterItemCode gives "hairMasterItemCode":null.
            var items = new string[] {
                "\"characterId\":" + this.CharacterId.ToString(),
                "\"masterNightmareStageCode\":" + this.MasterNightmareStageCode.ToString(),
                "\"strokeCount\":" + this.StrokeCount.ToString(),
                "\"playPoints\":" + this.PlayPoints.ToString(),
                "\"holeRecords\":\"" + this.HoleRecords + "\"",
                "\"updatedAt\":\"" + this.UpdatedAt + "\"",
                "\"characterName\":\"" + this.CharacterName + "\"",
                "\"characterGender\":" + this.CharacterGender.ToString(),
                "\"characterLevel\":" + this.CharacterLevel.ToString(),
                "\"characterSkill\":" + this.CharacterSkill.ToString(),
                "\"characterPower\":" + this.CharacterPower.ToString(),
                "\"characterControl\":" + this.CharacterControl.ToString(),
                "\"characterSpin\":" + this.CharacterSpin.ToString(),
                "\"characterStability\":" + this.CharacterStability.ToString(),
                "\"characterEnchantLevel\":" + this.CharacterEnchantLevel.ToString(),
                "\"headMasterItemCode\":" + (this.HeadMasterItemCode.HasValue ? this.HeadMasterItemCode.ToString() : "null"),
                "\"upperBodyMasterItemCode\":" + (this.UpperBodyMasterItemCode.HasValue ? this.UpperBodyMasterItemCode.ToString() : "null"),
                "\"lowerBodyMasterItemCode\":" + (this.LowerBodyMasterItemCode.HasValue ? this.LowerBodyMasterItemCode.ToString() : "null"),
                "\"handsMasterItemCode\":" + (this.HandsMasterItemCode.HasValue ? this.HandsMasterItemCode.ToString() : "null"),
                "\"feetMasterItemCode\":" + (this.FeetMasterItemCode.HasValue ? this.FeetMasterItemCode.ToString() : "null"),
                "\"clubMasterItemCode\":" + (this.ClubMasterItemCode.HasValue ? this.ClubMasterItemCode.ToString() : "null"),
                "\"accessory1MasterItemCode\":" + (this.Accessory1MasterItemCode.HasValue ? this.Accessory1MasterItemCode.ToString() : "null"),
                "\"accessory2MasterItemCode\":" + (this.Accessory2MasterItemCode.HasValue ? this.Accessory2MasterItemCode.ToString() : "null"),
                "\"accessory3MasterItemCode\":" + (this.Accessory3MasterItemCode.HasValue ? this.Accessory3MasterItemCode.ToString() : "null"),
                "\"hairMasterItemCode\":" + (this.HairMasterItemCode.HasValue ? this.HairMasterItemCode.ToString() : "null"),
                "\"faceMasterItemCode\":" + (this.FaceMasterItemCode.HasValue ? this.FaceMasterItemCode.ToString() : "null"),
            };
            // Joins the twenty-six fragments with commas inside braces, producing a single-line
            // object with no spaces.
            return "{" + string.Join(",", items) + "}";
        }

        /// <summary>
        /// Returns null for a null input, otherwise a new instance filled key by key. Keys in the
        /// data other than the twenty-six names looked up below are ignored.
        /// </summary>
        public static NightmareStageRecordInfo Create(JsonData jsonData)
        {
            if (jsonData == null)
            {
                return null;
            }
            // Starts from a default instance, so every property not set below keeps 0 for an int
            // and null for a string or int? code.
            var instance = new NightmareStageRecordInfo();
            // Each scalar block below casts with LitJson's explicit conversion only when the key
            // exists. So {"characterId":8,"strokeCount":72} gives CharacterId 8, StrokeCount 72,
            // PlayPoints 0 and null strings.
            JsonData jdCharacterId;
            if (jsonData.TryGetValue("characterId", out jdCharacterId))
            {
                instance.CharacterId = (int)jdCharacterId;
            }
            JsonData jdMasterNightmareStageCode;
            if (jsonData.TryGetValue("masterNightmareStageCode", out jdMasterNightmareStageCode))
            {
                instance.MasterNightmareStageCode = (int)jdMasterNightmareStageCode;
            }
            JsonData jdStrokeCount;
            if (jsonData.TryGetValue("strokeCount", out jdStrokeCount))
            {
                instance.StrokeCount = (int)jdStrokeCount;
            }
            JsonData jdPlayPoints;
            if (jsonData.TryGetValue("playPoints", out jdPlayPoints))
            {
                instance.PlayPoints = (int)jdPlayPoints;
            }
            // The three text keys use string casts and keep the value as is.
            JsonData jdHoleRecords;
            if (jsonData.TryGetValue("holeRecords", out jdHoleRecords))
            {
                instance.HoleRecords = (string)jdHoleRecords;
            }
            JsonData jdUpdatedAt;
            if (jsonData.TryGetValue("updatedAt", out jdUpdatedAt))
            {
                instance.UpdatedAt = (string)jdUpdatedAt;
            }
            JsonData jdCharacterName;
            if (jsonData.TryGetValue("characterName", out jdCharacterName))
            {
                instance.CharacterName = (string)jdCharacterName;
            }
            // Gender is kept as a raw integer with no range check, like the level and stat values
            // after it.
            JsonData jdCharacterGender;
            if (jsonData.TryGetValue("characterGender", out jdCharacterGender))
            {
                instance.CharacterGender = (int)jdCharacterGender;
            }
            JsonData jdCharacterLevel;
            if (jsonData.TryGetValue("characterLevel", out jdCharacterLevel))
            {
                instance.CharacterLevel = (int)jdCharacterLevel;
            }
            JsonData jdCharacterSkill;
            if (jsonData.TryGetValue("characterSkill", out jdCharacterSkill))
            {
                instance.CharacterSkill = (int)jdCharacterSkill;
            }
            JsonData jdCharacterPower;
            if (jsonData.TryGetValue("characterPower", out jdCharacterPower))
            {
                instance.CharacterPower = (int)jdCharacterPower;
            }
            JsonData jdCharacterControl;
            if (jsonData.TryGetValue("characterControl", out jdCharacterControl))
            {
                instance.CharacterControl = (int)jdCharacterControl;
            }
            JsonData jdCharacterSpin;
            if (jsonData.TryGetValue("characterSpin", out jdCharacterSpin))
            {
                instance.CharacterSpin = (int)jdCharacterSpin;
            }
            JsonData jdCharacterStability;
            if (jsonData.TryGetValue("characterStability", out jdCharacterStability))
            {
                instance.CharacterStability = (int)jdCharacterStability;
            }
            // Enchant level is the last of the character values; only the nullable equipment codes
            // follow.
            JsonData jdCharacterEnchantLevel;
            if (jsonData.TryGetValue("characterEnchantLevel", out jdCharacterEnchantLevel))
            {
                instance.CharacterEnchantLevel = (int)jdCharacterEnchantLevel;
            }
            // From here on, each equipment key has an else branch that sets the property to null
            // when the key is absent, the same value a new instance already holds.
            JsonData jdHeadMasterItemCode;
            if (jsonData.TryGetValue("headMasterItemCode", out jdHeadMasterItemCode))
            {
                instance.HeadMasterItemCode = (int?)jdHeadMasterItemCode;
            }
            else
            {
                instance.HeadMasterItemCode = null;
            }
            JsonData jdUpperBodyMasterItemCode;
            if (jsonData.TryGetValue("upperBodyMasterItemCode", out jdUpperBodyMasterItemCode))
            {
                instance.UpperBodyMasterItemCode = (int?)jdUpperBodyMasterItemCode;
            }
            else
            {
                instance.UpperBodyMasterItemCode = null;
            }
            JsonData jdLowerBodyMasterItemCode;
            if (jsonData.TryGetValue("lowerBodyMasterItemCode", out jdLowerBodyMasterItemCode))
            {
                instance.LowerBodyMasterItemCode = (int?)jdLowerBodyMasterItemCode;
            }
            else
            {
                instance.LowerBodyMasterItemCode = null;
            }
            JsonData jdHandsMasterItemCode;
            if (jsonData.TryGetValue("handsMasterItemCode", out jdHandsMasterItemCode))
            {
                instance.HandsMasterItemCode = (int?)jdHandsMasterItemCode;
            }
            else
            {
                instance.HandsMasterItemCode = null;
            }
            JsonData jdFeetMasterItemCode;
            if (jsonData.TryGetValue("feetMasterItemCode", out jdFeetMasterItemCode))
            {
                instance.FeetMasterItemCode = (int?)jdFeetMasterItemCode;
            }
            else
            {
                instance.FeetMasterItemCode = null;
            }
            // The club code follows the five body slots and is read the same way, staying null
            // when absent.
            JsonData jdClubMasterItemCode;
            if (jsonData.TryGetValue("clubMasterItemCode", out jdClubMasterItemCode))
            {
                instance.ClubMasterItemCode = (int?)jdClubMasterItemCode;
            }
            else
            {
                instance.ClubMasterItemCode = null;
            }
            // The three accessory codes are read independently, so {"accessory2MasterItemCode":40}
            // gives Accessory2MasterItemCode 40 with the first and third accessory codes null.
            JsonData jdAccessory1MasterItemCode;
            if (jsonData.TryGetValue("accessory1MasterItemCode", out jdAccessory1MasterItemCode))
            {
                instance.Accessory1MasterItemCode = (int?)jdAccessory1MasterItemCode;
            }
            else
            {
                instance.Accessory1MasterItemCode = null;
            }
            JsonData jdAccessory2MasterItemCode;
            if (jsonData.TryGetValue("accessory2MasterItemCode", out jdAccessory2MasterItemCode))
            {
                instance.Accessory2MasterItemCode = (int?)jdAccessory2MasterItemCode;
            }
            else
            {
                instance.Accessory2MasterItemCode = null;
            }
            JsonData jdAccessory3MasterItemCode;
            if (jsonData.TryGetValue("accessory3MasterItemCode", out jdAccessory3MasterItemCode))
            {
                instance.Accessory3MasterItemCode = (int?)jdAccessory3MasterItemCode;
            }
            else
            {
                instance.Accessory3MasterItemCode = null;
            }
            // The hair and face codes belong to the same nullable group as the worn items and are
            // handled identically.
            JsonData jdHairMasterItemCode;
            if (jsonData.TryGetValue("hairMasterItemCode", out jdHairMasterItemCode))
            {
                instance.HairMasterItemCode = (int?)jdHairMasterItemCode;
            }
            else
            {
                instance.HairMasterItemCode = null;
            }
            // Face is the last key read, matching its final position in both the constructor and
            // ToString.
            JsonData jdFaceMasterItemCode;
            if (jsonData.TryGetValue("faceMasterItemCode", out jdFaceMasterItemCode))
            {
                instance.FaceMasterItemCode = (int?)jdFaceMasterItemCode;
            }
            else
            {
                instance.FaceMasterItemCode = null;
            }

            // Even an empty object {} yields a non-null instance, with zeros for the ints and
            // nulls for the strings and codes.
            return instance;
        }
        /// <summary>
        /// The index loop over Count keeps element order; a null input gives null, and an empty
        /// array gives an empty list.
        /// </summary>
        public static List<NightmareStageRecordInfo> CreateList(JsonData jsonData)
        {
            if (jsonData == null)
            {
                return null;
            }
            var list = new List<NightmareStageRecordInfo>();
            for (var i = 0; i < jsonData.Count; ++i)
            {
                // An element that comes back null adds a null entry, because Create returns null
                // for null input.
                list.Add(Create(jsonData[i]));
            }
            return list;
        }
        /// <summary>
        /// Parses JSON text with JsonMapper.ToObject and builds one record through Create.
        /// </summary>
        public static NightmareStageRecordInfo Parse(string json)
        {
            return Create(JsonMapper.ToObject(json));
        }
        /// <summary>
        /// Parses JSON text and builds a list through CreateList, one record per array element.
        /// </summary>
        public static List<NightmareStageRecordInfo> ParseList(string json)
        {
            return CreateList(JsonMapper.ToObject(json));
        }
    }
}
