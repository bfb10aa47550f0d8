/*
 * Reads item master rows into ITEM_DATA, mapping snake_case columns to camelCase fields, and skips
 * rows whose code is 0. Later ITEM_DATA logic depends on these values. The rarity column must be a
 * key of RarityToLevelcap, and attach_point and main_parameter decide which base column counts as
 * the item's stat.
 */
using System.Collections.Generic;

/// <summary>
/// アイテムマスターテーブル
/// </summary>
public class ItemTable : TableBase<ItemTable, ITEM_DATA> {	
	void _unusedAOTHint ()
	{
		var daken = new SortedList<int, ITEM_DATA>();
		daken.Clear();		
	}
	protected override void AddData (FieldReader reader)
	{
		ITEM_DATA data = new ITEM_DATA();
		
		data.code = reader.Read_int("code");
			if (data.code == 0)
			return;
		
		// ITEM_DATA reads 1 as equipment, 2 as consumable and 3 as avatar customize.
		data.itemType = reader.Read_int("item_type");
		data.seriesId = reader.Read_int("series_id");
		data.cp = reader.Read_int("cp");
		data.gold = reader.Read_int("gold");
		data.name = reader.Get("name");
		data.description = reader.Get("description");
		data.iconPath = reader.Get("icon_path");
		data.detailImagePath = reader.Get("detail_image_path");
		data.prefabPathMale = reader.Get("prefab_path_male");
		data.prefabPathFemale = reader.Get("prefab_path_female");
		data.cost = reader.Read_int("cost");
		data.rarity = reader.Read_int("rarity");
		data.jewel_type = reader.Read_int("jewel_type");
		// For ITEM_DATA, 0 means both genders, 1 male only and 2 female only.
		data.gender = reader.Read_int("gender");
		data.attachPoint = reader.Read_int("attach_point");
		data.attachVariation = reader.Read_int("attach_variation");
		data.attachCover = reader.Read_int("attach_cover");
		data.skillBase = reader.Read_int("skill_base");
		data.powerBase = reader.Read_int("power_base");
		data.controlBase = reader.Read_int("control_base");
		data.stabilityBase = reader.Read_int("stability_base");
		data.spinBase = reader.Read_int("spin_base");
		data.mainParameter = reader.Read_int("main_parameter");
		// The "skill_id" column fills skillCode, and 0 means the item has no skill.
		data.skillCode = reader.Read_int("skill_id");
		data.resultType = reader.Read_int("result_type");
		data.resultValue = reader.Read_int("result_value");
		// Any non-zero value makes the item an enchant material, which fixes its LevelCap at 1.
		data.enchantMaterialType = reader.Read_int("enchant_material_type");
		
        Add(data);
	}
}
