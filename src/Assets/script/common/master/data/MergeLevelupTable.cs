/*
 * Reads one experience list per rarity. The row code is the rarity, and columns "1", "2", and so
 * on up to that rarity's level cap fill the list in order.
 */
using System.Collections.Generic;

public class MergeLevelupTable : TableBase<MergeLevelupTable, MERGE_LEVELUP_DATA> {	
	void _unusedAOTHint ()
	{
		var daken = new SortedList<int, MERGE_LEVELUP_DATA>();
		daken.Clear();
	}
	protected override void AddData (FieldReader reader)
	{
		MERGE_LEVELUP_DATA data = new MERGE_LEVELUP_DATA();
		
		int rarity = reader.Read_int("rarity");
		data.code = rarity;
		
		data.experience = new List<int>();
		// For example, rarity 1 reads columns "1" through "14", and experience[0] holds column
		// "1". A rarity missing from RarityToLevelcap makes the indexer throw
		// KeyNotFoundException.
		for (int i = 1; i <= ITEM_DATA.RarityToLevelcap[rarity]; i++)
		{
			int exp = reader.Read_int(i.ToString());
			data.experience.Add(exp);
		}
		
		Add(data);
	}
}
