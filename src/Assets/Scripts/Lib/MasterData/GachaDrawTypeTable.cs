/*
 * Loads draw options for gachas. Each option refers to its gacha by master_gacha_code and carries
 * a type name, cost type, cost value and draw count.
 */
using System;
using System.Collections.Generic;

[System.Serializable]
public class GACHA_DRAW_TYPE_DATA : DATA
{
	public int master_gacha_code;
	public string gacha_type_name;
	public Solleren.Eagle.Network.GACHA_COST_TYPE cost_type;
	public int cost_value;
	public int draw_count;
}

//
// GACHA_DRAW_TYPE テーブル (オフライン用)
//
public class GachaDrawTypeTable : TableBase<GachaDrawTypeTable, GACHA_DRAW_TYPE_DATA>
{
	public GachaDrawTypeTable()
	{
	}

	void _unusedAOTHint()
	{
		new SortedList<int, GACHA_DRAW_TYPE_DATA>().Clear();
	}

	protected override void AddData(FieldReader reader)
	{
		GACHA_DRAW_TYPE_DATA data = new GACHA_DRAW_TYPE_DATA();
		data.code = reader.Read_int("code");
		// Rows with a zero or negative code are skipped.
		if (data.code <= 0) return;

		data.master_gacha_code = reader.Read_int("master_gacha_code");
		data.gacha_type_name = reader.Get("gacha_type_name");
		// The raw int is cast to the enum without a range check, so a value outside the enum is
		// kept as it is.
		data.cost_type = (Solleren.Eagle.Network.GACHA_COST_TYPE)reader.Read_int("cost_type");
		data.cost_value = reader.Read_int("cost_value");
		data.draw_count = reader.Read_int("draw_count");

		Add(data);
	}
}
