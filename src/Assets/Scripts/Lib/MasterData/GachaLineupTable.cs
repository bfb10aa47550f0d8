/*
 * Loads gacha lineup entries that link a gacha code to an item code, with an initial skill level
 * and an amount. It also lists the entries that belong to a given gacha.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

[System.Serializable]
public class GACHA_LINEUP_DATA : DATA
{
	public int master_gacha_code;
	public int master_item_code;
	public int initial_skill_level;
	public int amount;		// 手持ち数

	/// <summary>
	/// The item is looked up on every access and never cached, so it reflects the item data as it
	/// is at read time.
	/// </summary>
	public ITEM_DATA Item {
		get { return MasterDataManager.Instance.GetItemData(master_item_code); }
	}
}

//
// GACHA_LINEUP テーブル (オフライン用)
//
public class GachaLineupTable : TableBase<GachaLineupTable, GACHA_LINEUP_DATA>
{
	public GachaLineupTable()
	{
	}

	void _unusedAOTHint()
	{
		new SortedList<int, GACHA_LINEUP_DATA>().Clear();
	}

	protected override void AddData(FieldReader reader)
	{
		GACHA_LINEUP_DATA data = new GACHA_LINEUP_DATA();
		data.code = reader.Read_int("code");
		// Only a zero code skips the row; negative codes are kept.
		if (data.code == 0) return;

		data.master_gacha_code = reader.Read_int("master_gacha_code");
		data.master_item_code = reader.Read_int("master_item_code");
		data.initial_skill_level = reader.Read_int("initial_skill_level");
		data.amount = reader.Read_int("amount");

		Add(data);
	}

	public static List<GACHA_LINEUP_DATA> Lineups(GACHA_DATA gacha)
	{
		var table = MasterDataManager.Instance.Get<GachaLineupTable>();
		// gacha must not be null. The result is a new list in All() order, and it is empty when
		// nothing matches.
		return table.All().Where(t => t.master_gacha_code == gacha.code).ToList();
	}
}
