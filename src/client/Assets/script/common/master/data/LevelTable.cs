/*
 * Reads player level rows into LEVEL_DATA, skipping code 0. LevelCap reports the highest level
 * value among the loaded rows.
 */
using System.Collections.Generic;
using System.Linq;
using Solleren.Eagle.Network;

/// <summary>
/// Class for level table
/// </summary>

public class LevelTable : TableBase<LevelTable, LEVEL_DATA> {	
	void _unusedAOTHint ()
	{
		var daken = new SortedList<int, LEVEL_DATA>();
		daken.Clear();		
	}
	protected override void AddData (FieldReader reader)
	{
		LEVEL_DATA data = new LEVEL_DATA();
		
		data.code = reader.Read_int("code");
		if (data.code == 0)
			return;
		
		// The level comes from its own column, separate from the row code.
		data.level = reader.Read_int("level");
		data.experience = reader.Read_int("experience");
		data.max_stamina = reader.Read_int("max_stamina");
		data.equipment_points = reader.Read_int("equipment_points");
		data.head_subslot_count = reader.Read_int("head_subslot_count");
		data.upper_body_subslot_count = reader.Read_int("upper_body_subslot_count");
		data.lower_body_subslot_count = reader.Read_int("lower_body_subslot_count");
		data.hands_subslot_count = reader.Read_int("hands_subslot_count");
		data.feet_subslot_count = reader.Read_int("feet_subslot_count");
		data.club_subslot_count = reader.Read_int("club_subslot_count");
		data.accessory_mainslot_count = reader.Read_int("accessory_mainslot_count");
		data.accessory_subslot_count = reader.Read_int("accessory_subslot_count");
		
        Add(data);
	}
	
	public static int LevelCap {
		// This is recomputed by a full scan on every access. Enumerable.Max throws
		// InvalidOperationException on an empty sequence, so the table needs at least one row.
		get { return MasterDataManager.Instance.Get<LevelTable>().list.Values.Select(l => l.level).Max(); }
	}
}
