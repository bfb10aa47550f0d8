/*
 * Loads gacha definitions (type, title, message, atlas name, gender and movie URL) from rows with
 * a positive code. BOX_GACHA_DATA is a separate pair of counts that this table does not fill.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Solleren.Eagle.Network;

[System.Serializable]
public class GACHA_DATA : DATA
{
	public int gacha_type;
	public string gacha_title;
	public string sister_message;
	public string sister_atlas;
	public GENDER gender_type;
	public string movie_url;
}

/// <summary>
/// Does not derive from DATA, so it is not a table record.
/// </summary>
public class BOX_GACHA_DATA
{
	public int contents_num;
	public int total_num;
}

//
// GACHA テーブル (オフライン用)
//
public class GachaTable : TableBase<GachaTable, GACHA_DATA>
{
	public GachaTable()
	{
	}

	void _unusedAOTHint()
	{
		new SortedList<int, GACHA_DATA>().Clear();
	}

	protected override void AddData(FieldReader reader)
	{
		GACHA_DATA data = new GACHA_DATA();
		data.code = reader.Read_int("code");
		if (data.code <= 0) return;

		data.gacha_type = reader.Read_int("gacha_type");
		data.gacha_title = reader.Get("gacha_title");
		data.sister_message = reader.Get("sister_message");
		data.sister_atlas = reader.Get("sister_atlas");
		// The int column is cast straight to GENDER.
		data.gender_type = (GENDER)reader.Read_int("gender_type");
		data.movie_url = reader.Get("movie_url");

		Add(data);
	}
}
