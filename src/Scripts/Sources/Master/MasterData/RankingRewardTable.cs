/*
 * Loads ranking reward rows, numbered 1, 2, 3 in row order. Each row ties an event type, an event
 * code and a rank span from upperRank to lowerRank to a master reward name. HasRankingReward tells
 * whether any row targets a given event code.
 */
using System;
using System.Linq;

/// <summary>
/// ランキング報酬データ
/// </summary>
[Serializable]
public class RANKING_REWARD_DATA : DATA
{
	public int			eventType;				// 対象イベントシリーズ
	public int			eventCode;				// 対象イベントコード
	public int			upperRank;				// 高い順位
	public int			lowerRank;				// 低い順位
	public string		masterRewardName;		// マスタ報酬名
}

/// <summary>
/// ランキング報酬テーブル
/// </summary>
public class RankingRewardTable : TableBase<RankingRewardTable, RANKING_REWARD_DATA>
{
	int			code = 0;

	protected override void AddData(FieldReader reader)
	{
		RANKING_REWARD_DATA data = new RANKING_REWARD_DATA();

		data.code = ++code;
		data.eventType = reader.Read_int("event_type");
		data.eventCode = reader.Read_int("event_code");
		data.upperRank = reader.Read_int("upper_rank");
		data.lowerRank = reader.Read_int("lower_rank");
		data.masterRewardName = reader.Get("master_reward_name");

		Add(data);
	}

	/// <summary>
	/// ランキング報酬があるか判定
	/// </summary>
	public static bool HasRankingReward(int eventCode)
	{
		// Scans every stored row directly, without cloning, and returns false when no row matches.
		return MasterDataManager.Instance.Get<RankingRewardTable>().list.Values.Where(e => e.eventCode == eventCode).Any();
	}
}
