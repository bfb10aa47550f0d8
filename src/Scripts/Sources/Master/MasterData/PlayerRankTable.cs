/*
 * Loads player rank rows keyed by rank code. Each row holds a name, point changes for a win, a
 * loss, a draw and a give-up, promotion and demotion values, and up to three reward names.
 * PLAYER_RANK_DATA resolves those names into REWARD_DATA through RewardTable. The static helpers
 * reach the registered PlayerRankTable through MasterDataManager to fetch a rank or test it
 * against the lowest and highest codes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// プレイヤーランクのデータ
/// </summary>
[Serializable]
public class PLAYER_RANK_DATA : DATA
{
	public string name;						// ランク名称

	public int win_point;					// 勝利時の付与ポイント
	public int lose_point;					// 敗戦時の付与減算ポイント
	public int draw_point;					// ドロー時の付与ポイント	（マッチプレイ専用）
	public int giveup_point;				// ギブアップ時の付与ポイント（対人バトル専用）
	public int giveup_alone_point;			// ギブアップ時の付与ポイント（単独プレイ専用）

	//-----------------------------------

	public int single_play_point;			// 単独プレイに必要なポイント
	public int promote_initial_point;		// 昇格時の初期ポイント
	public int demote_initial_point;		// 降格時の初期ポイント
	public int vaporization_point;			// 降格時の蒸発ポイント

	//-----------------------------------
	// 自分が負けたら、相手に
	public string master_reward_name_1;
	public string master_reward_name_2;
	public string master_reward_name_3;

	/// <summary>
	/// アイコン名を取得
	/// </summary>
	public string GetIconName()
	{
		// The icon name is the rank name itself.
		return name;
	}

	/// <summary>
	/// マスタ報酬名から報酬データのリストを取得
	/// </summary>
	public List<REWARD_DATA> GetRewardData()
	{
		//リスト作成
		List<REWARD_DATA> restult = new List<REWARD_DATA>();

		RewardTable table = MasterDataManager.Instance.Get<RewardTable>();

		// Each name is looked up twice, once to test it and once to add it. A name with no
		// matching reward is skipped, so the list keeps slot order and may be empty but is never
		// null.
		if (null != table.Get(master_reward_name_1))
		{
			restult.Add(table.Get(master_reward_name_1));
		}
		if (null != table.Get(master_reward_name_2))
		{
			restult.Add(table.Get(master_reward_name_2));
		}
		if (null != table.Get(master_reward_name_3))
		{
			restult.Add(table.Get(master_reward_name_3));
		}

		return restult;
	}
};

/// <summary>
/// プレイヤーランクテーブル
/// </summary>
public class PlayerRankTable : TableBase<PlayerRankTable, PLAYER_RANK_DATA>
{
	protected override void AddData(FieldReader reader)
	{
		PLAYER_RANK_DATA data = new PLAYER_RANK_DATA();

		data.code = reader.Read_int("code");
		data.name = reader.Get("name");
		data.win_point = reader.Read_int("win_point");
		data.lose_point = reader.Read_int("lose_point");
		data.draw_point = reader.Read_int("draw_point");
		data.giveup_point = reader.Read_int("giveup_point");
		data.giveup_alone_point = reader.Read_int("giveup_alone_point");
		data.single_play_point = reader.Read_int("single_play_point");
		data.promote_initial_point = reader.Read_int("promote_initial_point");
		data.demote_initial_point = reader.Read_int("demote_initial_point");
		data.vaporization_point = reader.Read_int("vaporization_point");
		data.master_reward_name_1 = reader.Get("master_reward_name_1");
		data.master_reward_name_2 = reader.Get("master_reward_name_2");
		data.master_reward_name_3 = reader.Get("master_reward_name_3");

		Add(data);
	}

	//-----------------------------------

	/// <summary>
	/// ランクデータ取得
	/// </summary>
	public static PLAYER_RANK_DATA GetRankData(int rank)
	{
		// An unknown rank logs an error and returns null.
		return MasterDataManager.Instance.Get<PlayerRankTable>().Get(rank);
	}

	/// <summary>
	/// 最低ランクか判定する
	/// </summary>
	/// <returns><c>true</c> if this instance is min rank the specified rank; otherwise, <c>false</c>.</returns>
	public static bool IsMinRank(int rank)
	{
		PLAYER_RANK_DATA minData = GetMinRank();
		// If the table is empty there is no minimum, so every rank is reported as not minimal.
		return minData != null ? minData.code == rank : false;
	}

	public static bool IsMaxRank(int rank)
	{
		PLAYER_RANK_DATA maxData = GetMaxRank();
		return maxData != null ? maxData.code == rank : false;
	}

	/// <summary>
	/// 最低ランク取得
	/// </summary>
	/// <returns>The minimum rank.</returns>
	public static PLAYER_RANK_DATA GetMinRank()
	{
		var list = MasterDataManager.Instance.Get<PlayerRankTable>().All();
		// All() already returns the rows in code order. The lowest code is the minimum rank, and a
		// clone of that row is returned.
		return list.OrderBy(d => d.code).FirstOrDefault();
	}

	/// <summary>
	/// 最高ランク取得
	/// </summary>
	/// <returns>The maximum rank.</returns>
	public static PLAYER_RANK_DATA GetMaxRank()
	{
		var list = MasterDataManager.Instance.Get<PlayerRankTable>().All();
		return list.OrderBy(d => d.code).LastOrDefault();
	}

	public static bool IsDemotiveRank(int rank)
	{
		// Any value from 9999 up counts, so 9999 and 10000 give true and 9998 gives false; the
		// table is not consulted.
		return 9999 <= rank;
	}
}
