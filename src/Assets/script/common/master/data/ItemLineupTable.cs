/*
 * Reads shop lineup rows into ITEM_LINEUP_DATA, mapping each snake_case column to the field of the
 * same name. A row is only added when its code is positive.
 */
using System.Collections.Generic;

/// <summary>
/// 商品ラインナップマスターデータテーブル
/// </summary>
public class ItemLineupTable : TableBase<ItemLineupTable, ITEM_LINEUP_DATA> {	
	void _unusedAOTHint ()
	{
		var daken = new SortedList<int, ITEM_LINEUP_DATA>();
		daken.Clear();		
	}
	protected override void AddData (FieldReader reader)
	{
		ITEM_LINEUP_DATA data = new ITEM_LINEUP_DATA();
		
		data.code = reader.Read_int("code");
			// This rejects negative codes as well as zero, which is stricter than the zero-only
			// check in the other item tables.
			if (data.code <= 0)
			return;
		
		data.master_item_code = reader.Read_int("master_item_code");
		data.shop_type = reader.Read_int("shop_type");
		data.initial_skill_level = reader.Read_int("initial_skill_level");
		data.amount = reader.Read_int("amount");
		data.base_cp = reader.Read_int("base_cp");
		data.cp = reader.Read_int("cp");
		// The flag stays an int here; ITEM_LINEUP_DATA.IsStoreSet turns it into a bool.
		data.store_set_flag = reader.Read_int("store_set_flag");
		data.name = reader.Get("name");
		data.description = reader.Get("description");
		data.unlocking_item_code = reader.Read_int("unlocking_item_code");
		data.unlocking_description = reader.Get("unlocking_description");
		
        Add(data);
	}
}
