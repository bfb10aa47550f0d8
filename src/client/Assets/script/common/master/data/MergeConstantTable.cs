/*
 * Reads merge constant rows into MERGE_CONSTANT_DATA, storing each row's rarity column as its
 * code. There is no code check, so every row read is added. Ratio columns are stored as raw
 * integer thousandths, and MERGE_CONSTANT_DATA turns them into factors.
 */
using System.Collections.Generic;

public class MergeConstantTable : TableBase<MergeConstantTable, MERGE_CONSTANT_DATA> {	
	void _unusedAOTHint ()
	{
		var daken = new SortedList<int, MERGE_CONSTANT_DATA>();
		daken.Clear();
	}
	protected override void AddData (FieldReader reader)
	{
		MERGE_CONSTANT_DATA data = new MERGE_CONSTANT_DATA();
		
		// Keying by rarity lets callers fetch the constants for an item with its rarity as the
		// code.
		data.code = reader.Read_int("rarity");
		data.exp_base = reader.Read_int("exp_base");
		data.exp_base_special_item = reader.Read_int("exp_base_special_item");
		data.exp_base_sell_item = reader.Read_int("exp_base_sell_item");
		// This value and the three ratios that follow stay raw; for example, 500 becomes 0.5 in
		// the float properties.
		data.exp_inheritance_ratio = reader.Read_int("exp_inheritance_ratio");
        data.exp_bonus_ratio = reader.Read_int("exp_bonus_ratio");
        data.base_param_gain_ratio = reader.Read_int("base_param_gain_ratio");
		data.base_cost_ratio = reader.Read_int("base_cost_ratio");
		data.material_cost_ratio = reader.Read_int("material_cost_ratio");
		
		// Five ten-level cost buckets; GetBaseCost picks one with (level - 1) / 10.
		data.base_cost_level_1to10 = reader.Read_int("base_cost_level_1to10");
		data.base_cost_level_11to20 = reader.Read_int("base_cost_level_11to20");
		data.base_cost_level_21to30 = reader.Read_int("base_cost_level_21to30");
		data.base_cost_level_31to40 = reader.Read_int("base_cost_level_31to40");
		data.base_cost_level_41to50 = reader.Read_int("base_cost_level_41to50");
		
		// The material buckets use the same split, read by GetMaterialCost.
		data.material_cost_level_1to10 = reader.Read_int("material_cost_level_1to10");
		data.material_cost_level_11to20 = reader.Read_int("material_cost_level_11to20");
		data.material_cost_level_21to30 = reader.Read_int("material_cost_level_21to30");
		data.material_cost_level_31to40 = reader.Read_int("material_cost_level_31to40");
		data.material_cost_level_41to50 = reader.Read_int("material_cost_level_41to50");
		
		Add(data);
	}
}
