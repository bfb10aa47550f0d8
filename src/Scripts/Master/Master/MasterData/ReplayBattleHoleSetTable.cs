/*
 * Loads replay-battle hole set rows, each giving a rating range, a master hole set code and a
 * ratio, and stores them under codes numbered 1, 2, 3 in the order AddData receives them.
 */
using System;

/// <summary>
/// リプレイバトルのホールセットのデータ
/// </summary>
[Serializable]
public class REPLAY_BATTLE_HOLESET_DATA : DATA
{
	public int rating_from;		// レートの何以上か
	public int rating_to;		// レートの何以下か
	public int master_hole_set_code;	// マスタホールセットコード
	public int ratio;			// 確率
}

/// <summary>
/// リプレイバトルのホールセットテーブル
/// </summary>
public class ReplayBattleHoleSetTable : TableBase<ReplayBattleHoleSetTable, REPLAY_BATTLE_HOLESET_DATA>
{
	int code = 0;
	protected override void AddData(FieldReader reader)
	{
		REPLAY_BATTLE_HOLESET_DATA hole_data = new REPLAY_BATTLE_HOLESET_DATA();

		// The pre-increment gives the first row code 1.
		hole_data.code = ++code;
		hole_data.rating_from = reader.Read_int("rating_from");
		hole_data.rating_to = reader.Read_int("rating_to");
		hole_data.master_hole_set_code = reader.Read_int("master_hole_set_code");
		hole_data.ratio = reader.Read_int("ratio");

		Add(hole_data);
	}
}
