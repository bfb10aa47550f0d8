/*
 * Loads default character names tagged with a gender and returns a random one for a requested
 * gender. Entries tagged -1 match every gender.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

[System.Serializable]
public class DEFAULT_CHARACTER_NAME_DATA : DATA
{
	public int gender;
	public string name;
}

//
// DEFAULT_CHARACTER_NAME テーブル
//
public class DefaultCharacterNameTable : TableBase<DefaultCharacterNameTable, DEFAULT_CHARACTER_NAME_DATA>
{
	public DefaultCharacterNameTable()
	{
	}

	void _unusedAOTHint()
	{
		new SortedList<int, DEFAULT_CHARACTER_NAME_DATA>().Clear();
	}

	protected override void AddData(FieldReader reader)
	{
		DEFAULT_CHARACTER_NAME_DATA data = new DEFAULT_CHARACTER_NAME_DATA();
		data.code = reader.Read_int("code");
		// A zero code skips the row, so it never becomes a name candidate.
		if (data.code == 0) return;

		data.gender = reader.Read_int("gender");
		data.name = reader.Get("name");

		Add(data);
	}

	/// <summary>
	/// デフォルトキャラ名をランダムで取得する.
	/// </summary>
	/// <returns></returns>
	public static string GetRandomDefaultCharacterName(int gender)
	{
		DefaultCharacterNameTable table = MasterDataManager.Instance.Get<DefaultCharacterNameTable>();
		// 性別が指定と等しいか、ユニセックスのぶんだけ絞り込む
		List<DEFAULT_CHARACTER_NAME_DATA> list = table.All().FindAll(d => d.gender == gender || d.gender == -1);

		// The int overload of Random.Range excludes its upper bound, so idx runs from 0 to
		// Count-1. At least one matching name must exist; with none, Range(0, 0) returns 0 and
		// list[0] throws.
		int idx = UnityEngine.Random.Range(0, list.Count);
		return list[idx].name;
	}
}
