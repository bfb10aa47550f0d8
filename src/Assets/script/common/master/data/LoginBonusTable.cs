/*
 * Reads login bonus rows into LOGIN_BONUS_DATA, skipping code 0, and looks a day's bonus up by row
 * code. The day number is the row code itself, not the level column.
 */
using System.Collections.Generic;
using System.Linq;
using Solleren.Eagle.Network;

/// <summary>
/// Class for login bonus table
/// </summary>
public class LoginBonusTable : TableBase<LoginBonusTable, LOGIN_BONUS_DATA> {	
	void _unusedAOTHint ()
	{
		var daken = new SortedList<int, LEVEL_DATA>();
		daken.Clear();
	}
	protected override void AddData (FieldReader reader)
	{
		LOGIN_BONUS_DATA data = new LOGIN_BONUS_DATA();
		
		data.code = reader.Read_int("code");
		if (data.code == 0)
			return;
		
		data.level = reader.Read_int("level");
		// The raw int is cast straight to PRESENT_TYPE.
		data.present_type = (PRESENT_TYPE)reader.Read_int("present_type");
		data.male_master_item_code = reader.Read_int("male_master_item_code");
		data.female_master_item_code = reader.Read_int("female_master_item_code");
		data.amount = reader.Read_int("amount");
		data.initial_skill_level = reader.Read_int("initial_skill_level");
		
        Add(data);
	}
	
	/// <summary>
	/// This is a linear scan. For example, GetDay(3) returns the row with code 3, or null if there
	/// is none.
	/// </summary>
	public LOGIN_BONUS_DATA GetDay(int day) {
		return list.Values.Where(h => h.code == day).FirstOrDefault();
	}
}
