/*
 * Reads item series rows into ITEM_SERIES_DATA and skips any row whose code is 0.
 */
using System.Collections.Generic;

public class ItemSeriesTable : TableBase<ItemSeriesTable, ITEM_SERIES_DATA> {	
	void _unusedAOTHint ()
	{
		var daken = new SortedList<int, ITEM_SERIES_DATA>();
		daken.Clear();		
	}
	protected override void AddData (FieldReader reader)
	{
		ITEM_SERIES_DATA data = new ITEM_SERIES_DATA();
		
		data.code = reader.Read_int("code");
			if (data.code == 0)
			return;
		
		data.male_name = reader.Get("male_name");
		data.female_name = reader.Get("female_name");
		// This is the only column in the row read as a bool rather than an int or a string.
		data.show_detail_image = reader.Read_bool("show_detail_image");
		data.order = reader.Read_int("order");
		
        Add(data);
	}
}
