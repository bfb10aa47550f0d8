/*
 * Reads item effect rows into ITEM_EFFECT_DATA, skipping code 0. A static helper returns the
 * effect rows whose codes are in a given list.
 */
using System;
using System.Collections.Generic;
using System.Linq;

public class ItemEffectTable : TableBase<ItemEffectTable, ITEM_EFFECT_DATA> {	
	void _unusedAOTHint ()
	{
		var daken = new SortedList<int, ITEM_EFFECT_DATA>();
		daken.Clear();		
	}
	protected override void AddData (FieldReader reader)
	{
		ITEM_EFFECT_DATA data = new ITEM_EFFECT_DATA();
		
		data.code = reader.Read_int("code");
			if (data.code == 0)
			return;
		
		data.prefabPathMale = reader.Get("prefab_path_male");
		data.prefabPathFemale = reader.Get("prefab_path_female");
		data.attachNode1 = reader.Get("attach_node1");
		data.attachNode2 = reader.Get("attach_node2");
		
        Add(data);
	}
	
	/// <summary>
	/// Fetches the table through MasterDataManager. The result follows the table's order, not
	/// itemCodeList's. Codes without a row are dropped, and repeated codes do not repeat rows.
	/// List.Contains is linear, so the cost is rows times list length.
	/// </summary>
	public static List<ITEM_EFFECT_DATA> GetItemEffectDataList(List<int> itemCodeList) {
		return MasterDataManager.Instance.Get<ItemEffectTable>().list.Values.Where(d => itemCodeList.Contains(d.code)).ToList();
	}
}
