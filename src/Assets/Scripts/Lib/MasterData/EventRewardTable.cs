/*
 * Loads reward tiers for events and answers queries over them. Each tier has a competition type,
 * an event code, a point type, a point threshold, an NPC window code and a reward name. Queries
 * can return the tiers of an event (optionally for one point type), the next tier above a current
 * value, the highest tier, the point types used, or whether a team tier exists. Every query reads
 * the table's list.Values when it is enumerated.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Solleren.Eagle.Network;

[System.Serializable]
public class EVENT_REWARD_DATA : DATA
{
	public COMPETITION_TYPE competition_type;
	public int master_event_code;
	public TOURNAMENT_POINT_TYPE point_type;
	public int point_value;
	public int npc_window_code;
	public string master_reward_name;
}

//
// EVENT_REWARD テーブル (オフライン用)
//
public class EventRewardTable : TableBase<EventRewardTable, EVENT_REWARD_DATA>
{
	public EventRewardTable()
	{
	}

	void _unusedAOTHint()
	{
		new SortedList<int, EVENT_REWARD_DATA>().Clear();
	}

	protected override void AddData(FieldReader reader)
	{
		EVENT_REWARD_DATA data = new EVENT_REWARD_DATA();
		data.code = reader.Read_int("code");
		// Rows with a zero or negative code are skipped.
		if (data.code <= 0) return;

		data.competition_type = (COMPETITION_TYPE)reader.Read_int("competition_type");
		data.master_event_code = reader.Read_int("master_event_code");
		data.point_type = (TOURNAMENT_POINT_TYPE)reader.Read_int("point_type");
		data.point_value = reader.Read_int("point_value");
		data.npc_window_code = reader.Read_int("npc_window_code");
		data.master_reward_name = reader.Get("master_reward_name");

		Add(data);
	}

	/// <summary>
	/// 開催イベント、スコアタイプ指定で報酬リストを取得.
	/// </summary>
	public static IEnumerable<EVENT_REWARD_DATA> GetEventRewards(int eventCode, TOURNAMENT_POINT_TYPE pointType)
	{
		// Returns a deferred Where query. Filtering runs each time the result is enumerated,
		// against the table's contents at that moment.
		return MasterDataManager.Instance.Get<EventRewardTable>()
			.list.Values
			.Where(e => e.master_event_code == eventCode && e.point_type == pointType);
	}

	/// <summary>
	/// 開催イベント指定で報酬リストを取得.
	/// </summary>
	public static IEnumerable<EVENT_REWARD_DATA> GetEventRewards(int eventCode)
	{
		return MasterDataManager.Instance.Get<EventRewardTable>()
			.list.Values
			.Where(e => e.master_event_code == eventCode);
	}

	/// <summary>
	/// 開催イベント、スコアタイプ指定で次に貰える報酬を取得.
	/// </summary>
	public static EVENT_REWARD_DATA GetNextReward(int eventCode, TOURNAMENT_POINT_TYPE pointType, int currentValue)
	{
		// Takes the first tier in list.Values order whose point_value is strictly above
		// currentValue. This is the next tier only if that order rises with point_value. Example:
		// tiers 100, 300, 500 with currentValue 300 give 500; with currentValue 500 or more the
		// result is null.
		return GetEventRewards(eventCode, pointType).FirstOrDefault(d => d.point_value > currentValue);
	}

	/// <summary>
	/// 開催イベント、スコアタイプ指定で最後の報酬を取得.
	/// </summary>
	public static EVENT_REWARD_DATA GetLastReward(int eventCode, TOURNAMENT_POINT_TYPE pointType)
	{
		// Sorting by point_value makes the last element the highest threshold whatever the stored
		// order. Because OrderBy is stable, the later stored tier wins on a tie. The result is
		// null when nothing matches.
		return GetEventRewards(eventCode, pointType)
			.OrderBy(d => d.point_value)
			.LastOrDefault();
	}

	/// <summary>
	/// 開催イベント指定で最後の報酬を取得.
	/// </summary>
	public static EVENT_REWARD_DATA GetLastReward(int eventCode)
	{
		// Same as above, but the highest threshold is taken across all point types of the event.
		return GetEventRewards(eventCode)
			.OrderBy(d => d.point_value)
			.LastOrDefault();
	}

	/// <summary>
	/// 開催イベント指定でスコアタイプ一覧を取得.
	/// </summary>
	public static List<TOURNAMENT_POINT_TYPE> GetPointTypeList(int eventCode)
	{
		// イベントコード指定で抽出.
		return MasterDataManager.Instance.Get<EventRewardTable>()
			.list.Values
			.Where(e => e.master_event_code == eventCode)
			.Select(e => e.point_type)
			.Distinct()
			.ToList();
	}

	/// <summary>
	/// 開催イベント指定でチーム用のポイントタイプが一つ以上あるかどうか.
	/// </summary>
	public static bool HasTeamCompetitionType(int eventCode)
	{
		// イベントコード指定で抽出.
		return MasterDataManager.Instance.Get<EventRewardTable>()
			.list.Values
			.Where(e => e.master_event_code == eventCode)
			.Any(e => e.competition_type == COMPETITION_TYPE.TEAM);
	}

	public static EVENT_REWARD_DATA GetData(int code)
	{
		var table = MasterDataManager.Instance.Get<EventRewardTable>();
		// Scans every record linearly for the code and returns null when none matches.
		return table.All().FirstOrDefault(d => d.code == code);
	}
}
