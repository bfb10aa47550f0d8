/*
 * Item master row plus the rules for reading it. It classifies the item by type, gender and attach
 * point, and maps an attach point to one base stat column. Level caps come from rarity, except
 * that special combination items, special sell items and enchant materials are fixed at level 1.
 * GetMaxParam steps from level 2 up to the cap, adding CompositionCalculator upgrades to the base
 * value. The static rarity and special-code tables are shared by all items.
 */
using System;
using System.Collections.Generic;
using Solleren.Eagle.Network;

[System.Serializable]
public class ITEM_DATA : DATA
{
	public int itemType;
	public int seriesId;
	public int cp;
	public int gold;
	public string name;
	public string description;
	public string iconPath;
	public string detailImagePath;
	public string prefabPathMale;
	public string prefabPathFemale;
	public int cost;
	public int rarity;
	public int jewel_type;
	public int gender;
	public int attachPoint;
	public int attachVariation;
	public int attachCover;
	public int skillBase;
	public int powerBase;
	public int controlBase;
	public int spinBase;
	public int stabilityBase;
	public int mainParameter;
	public int skillCode;
	public int resultType;
	public int resultValue;
	public int enchantMaterialType;
	
	public bool IsEquipment
	{
		// itemType 1 is equipment, 2 consumable, 3 avatar customize; any other value matches none
		// of the three.
		get { return itemType == 1; }
	}
	
	public bool IsConsumable
	{
		get { return itemType == 2; }
	}
	
	public bool IsAvatarCustomize
	{
		get { return itemType == 3; }
	}
	
	public bool HasSubParam
	{
		// Only accessories report a sub-parameter.
		get { return attachPoint == (int)ATTACH_POINT.ACCESSORY; }
	}
	
	public bool HasSkill
	{
		get { return skillCode != 0; }
	}
	
	public bool IsMaleItem
	{
		// Gender 0 counts for both sexes, so such an item is also a female item.
		get { return gender == 1 || gender == 0; }
	}
	
	public bool IsFemaleItem
	{
		get { return gender == 2 || gender == 0; }
	}
	
	public bool IsAttachPoint(ATTACH_POINT point)
	{
		return attachPoint == (int)point;
	}
	
	public bool HasAttachVariation(EQUIPMENT_VARIATION_BIT variation)
	{
		// This is a bit test, so a variation with several bits set matches if any one of them is
		// set.
		return (attachVariation & (int)variation) != 0;
	}

	/// <summary>
	/// Rarities 1 to 7 map to level caps of 14 up to 50. Any other rarity throws in LevelCap, in
	/// GetMaxParam and in MergeLevelupTable.
	/// </summary>
	public static Dictionary<int, int> RarityToLevelcap = new Dictionary<int, int> {{ 1, 14 },{ 2, 18 },{ 3, 21 },{ 4, 35 },{ 5, 40 },{ 6, 45 },{ 7, 50 }};
	public static int[] SpecialCombinationItemCodes =
	{
		101002800, 102002800, 103002800, 104002800, 105002800,
		201002800, 202002800, 203002800, 204002800, 205002800,
		101002801, 102002801, 103002801, 104002801, 105002801,
		201002801, 202002801, 203002801, 204002801, 205002801,
		7002800,
		7002801,
		6003200,
		6003201
	};

	public static int[] SpecialSellItemCodes =
	{
		7204500,
		7204501,
		7204502
	};
	
	public static bool IsSpecialCombinationItem(int itemCode)
	{
		// Array.IndexOf does a linear search and returns -1 when the code is absent.
		return Array.IndexOf(SpecialCombinationItemCodes, itemCode) != -1;
	}
	public static bool IsSpecialSellItem(int itemCode)
	{
		return Array.IndexOf(SpecialSellItemCodes, itemCode) != -1;
	}
	
	public ATTACH_POINT GetMainParamType()
	{
		// Clubs and accessories take their stat from mainParameter, read as an ATTACH_POINT. Other
		// parts use their own attach point, so mainParameter must name a body part for
		// GetBaseParamValue.
		if (IsAttachPoint (ATTACH_POINT.CLUB) || IsAttachPoint (ATTACH_POINT.ACCESSORY)) {
			return (ATTACH_POINT)mainParameter;
		} else {
			return (ATTACH_POINT)attachPoint;
		}
	}
	
	public ATTACH_POINT GetSubParamType()
	{
		// Items that are not accessories return NONE without scanning.
		if (!HasSubParam)
			return ATTACH_POINT.NONE;
		
		// find the first other attach point that has a base value
		foreach (ATTACH_POINT type in Enum.GetValues(typeof(ATTACH_POINT)))
		{
			if ((int)type == mainParameter)
				continue;
			
			int value = GetBaseParamValue(type);
			if (value > 0)
				return type;
		}
		return ATTACH_POINT.NONE;
	}
	
	public int GetBaseParamValue(ATTACH_POINT attachPoint)
	{
		// Each body part maps to one base column; NONE and any unmatched value give 0.
		DebugUtil.Assert(attachPoint != ATTACH_POINT.CLUB && attachPoint != ATTACH_POINT.ACCESSORY, "Club or Accessory items must have a main parameter set");
		switch(attachPoint) {
		case ATTACH_POINT.HEAD:
			return skillBase;
		case ATTACH_POINT.UPPER_BODY:
			return powerBase;
		case ATTACH_POINT.LOWER_BODY:
			return controlBase;
		case ATTACH_POINT.HANDS:
			return spinBase;
		case ATTACH_POINT.FEET:
			return stabilityBase;
		default:
			return 0;
		}
	}
	
	public SKILL_DATA GetSkillData()
	{
		if (!HasSkill)
			return null;
		return MasterDataManager.Instance.GetSkillData(skillCode);
	}
	
	public int GetMaxParam()
	{
		// Example: rarity 1 has cap 14, so the loop runs levels 2 through 14 and adds 13 upgrades
		// to the base value.
		int baseParam = GetBaseParamValue(GetMainParamType());
		int maxParam = baseParam;
		int level = 1;
		int levelCap = RarityToLevelcap[this.rarity];
		while(level < levelCap) {
			level++;
			maxParam+= CompositionCalculator.GetParameterUpgrade(level, baseParam, this.rarity);
		}
		return maxParam;
	}
	
	// アイテムの純粋なレベルキャップではない。
	public int LevelCap()
	{
		// Special combination items, special sell items and enchant materials all return 1
		// whatever their rarity.
		if (IsFixedLevelItem ())
		{
			return 1;
		} else {
			return RarityToLevelcap[this.rarity];
		}
	}
	
	public bool IsFixedLevelItem()
	{
		// code is the row code inherited from DATA, checked against both static lists.
		return IsSpecialCombinationItem (code) || IsSpecialSellItem (code) || IsEnchantMaterialItem ();
	}


	public bool IsEnchantMaterialItem()
	{
		return enchantMaterialType != 0;
	}
}
