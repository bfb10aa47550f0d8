/*
 * Loads hole sets and helps display and rotate them. Each set has a rank range, stamina and time
 * costs, reward values, a tournament flag and nine hole-code slots, where 0 marks an empty slot.
 * GetCurrentHoleSetCodes picks three sets for a rank by counting days since a fixed start. Those
 * days can be grouped by an interval list from a feature flag. The method then steps through the
 * playable sets, sorted by code, three at a time with wraparound.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using System.Linq;

[System.Serializable]
public class HOLE_SET_DATA : DATA
{
	public string set_name = string.Empty;
	public int rank_min;
	public int rank_max;
	public int stamina_cost;
	public int play_time;
	public int reward_gold;
	public int reward_gold_vs1;
	public float reward_win_ratio;
	public float reward_draw_ratio;
	public float reward_lose_ratio;
	public List<int> master_hole_code = new List<int>();
	public bool tournament_set;

	/// <summary>
	/// Returns the code in the slot after holeCodeIndex, or null past the last slot or when that
	/// slot is 0. For example, codes [11, 12, 0, …] give 12 for index 0 and null for index 1.
	/// </summary>
	public int? GetNextHoleCode(int holeCodeIndex)
	{
		if (holeCodeIndex + 1 >= master_hole_code.Count) return null;
		int code = master_hole_code[holeCodeIndex + 1];
		return code != 0 ? code : (int?)null;
	}

	/// <summary>
	/// セット内ホールリストを文字列で取得.
	/// </summary>
	public string HoleListText()
	{
		string joined = string.Empty;
		for (int i = 0; i < this.master_hole_code.Count; i++) {
			// Stops at the first 0, so any codes after an empty slot are left out here.
			// GetHoleLabelList instead skips zeros and keeps going.
			if (this.master_hole_code[i] == 0) break;
			if (i != 0) joined += TextManager.GetString("HOLESET_SELECT_SPLITTER");
			joined += TextManager.Format(
				"HOLESET_SELECT_FORMAT",
				MasterDataManager.Instance.Get<HoleTable>().Get(this.master_hole_code[i]).hole_num);
		}
		return joined;
	}

	/// <summary>
	/// ホールのラベル。主に横持ちヘッダ用
	/// </summary>
	public List<string> GetHoleLabelList()
	{
		List<string> labels = new List<string>();

		foreach (int holeCode in master_hole_code) {
			if (holeCode == 0) continue;
			HOLE_DATA hole = MasterDataManager.Instance.Get<HoleTable>().Get(holeCode);
			// Each label joins three localized parts: an area short name keyed by course code, a
			// hard or normal mode word, and the formatted hole number.
			string label = TextManager.GetString("HOLESET_SHORT_NAME_AREA_" + hole.master_course_code);
			label += TextManager.GetString(hole.IsHard() ? "HOLESET_HARD_MODE" : "HOLESET_NORMAL_MODE");
			label += TextManager.Format("HOLESET_SELECT_FORMAT", hole.hole_num);
			labels.Add(label);
		}

		return labels;
	}
}

public class HoleSetTable : TableBase<HoleSetTable, HOLE_SET_DATA>
{
	public HoleSetTable()
	{
	}

	void _unusedAOTHint()
	{
		new SortedList<int, HOLE_SET_DATA>().Clear();
	}

	protected override void AddData(FieldReader reader)
	{
		HOLE_SET_DATA data = new HOLE_SET_DATA();
		data.code = reader.Read_int("code");
		if (data.code == 0) return;

		data.set_name = reader.Get("name");
		data.rank_min = reader.Read_int("rank_min");
		data.rank_max = reader.Read_int("rank_max");
		data.stamina_cost = reader.Read_int("stamina_cost");
		data.play_time = reader.Read_int("play_time");
		data.reward_gold = reader.Read_int("reward_gold");
		data.reward_gold_vs1 = reader.Read_int("reward_gold_vs1");
		data.reward_win_ratio = reader.Read_float("reward_win_ratio");
		data.reward_draw_ratio = reader.Read_float("reward_draw_ratio");
		data.reward_lose_ratio = reader.Read_float("reward_lose_ratio");

		// All nine slots are stored, zeros included, so loaded sets always have nine entries and
		// callers must treat 0 as empty.
		data.master_hole_code.Add(reader.Read_int("master_hole_1_code"));
		data.master_hole_code.Add(reader.Read_int("master_hole_2_code"));
		data.master_hole_code.Add(reader.Read_int("master_hole_3_code"));
		data.master_hole_code.Add(reader.Read_int("master_hole_4_code"));
		data.master_hole_code.Add(reader.Read_int("master_hole_5_code"));
		data.master_hole_code.Add(reader.Read_int("master_hole_6_code"));
		data.master_hole_code.Add(reader.Read_int("master_hole_7_code"));
		data.master_hole_code.Add(reader.Read_int("master_hole_8_code"));
		data.master_hole_code.Add(reader.Read_int("master_hole_9_code"));

		data.tournament_set = reader.Read_bool("tournament_set");

		Add(data);
	}

	public static List<int> GetCurrentHoleSetCodes(int rank)
	{
		int selectCount = 3;
		DateTime start = DateTime.Parse("2014/09/01 05:00");

		// The default single interval of 1 makes every day its own rotation step.
		List<int> intervals = new List<int>() { 1 };
		var feature = EnabledFeatures.Instance.GetFlagInfo("HoleSetRotationInterval");
		// Extra holds comma-separated day counts such as "2,1". An entry that is not an integer
		// makes int.Parse throw.
		if (feature != null)
			// 新旧スケジュール表示を何日間か分ける等
			intervals = feature.Extra.Split(',').Select(n => int.Parse(n)).ToList();

		int intervalsSum = intervals.Sum();
		int intervalCount = intervals.Count;
		int timestamp = UnixTime.ToUnixTime(WebAPIManager.GetInstance().WebAPI.ServerTime);
		// Whole days elapsed since start. The integer division drops any partial day.
		int baseDays = (timestamp - UnixTime.ToUnixTime(start)) / UnixTime.ToUnixTime(TimeSpan.FromDays(1));
		// Worked example with intervals [2,1]: the sum is 3 and the expanded day list is [0,0,1].
		// Day 7 gives i0 = 2 and 7 % 3 = 1, so dayIndex is 0 and selectBaseIndex is 4. Day 8 gives
		// dayIndex 1 and selectBaseIndex 5. The first step therefore lasts two days and the second
		// lasts one.
		int i0 = baseDays / intervalsSum;
		int dayIndex = intervals
			.SelectMany((count, index) => Enumerable.Repeat(index, count))
			.ElementAt(baseDays % intervalsSum);
		int selectBaseIndex = i0 * intervalCount + dayIndex;

		List<int> all = GetPlayableHoleSetCodes(rank);
		// Returning early on an empty list keeps the modulo below from dividing by zero.
		if (all.Count == 0) return new List<int>();
		// Example with 10 playable sets and selectBaseIndex 4: 12 % 10 = 2, so the sets at indices
		// 2, 3 and 4 are chosen. With fewer than three sets, the modulo in the loop repeats sets.
		int selectStartIndex = (selectBaseIndex * selectCount % all.Count);  // index 上限あり
		List<int> ret = new List<int>();
		for (int i = 0; i < selectCount; i++) {
			ret.Add(all[(selectStartIndex + i) % all.Count]);
		}
		return ret;
	}

	static List<int> GetPlayableHoleSetCodes(int rank)
	{
		HoleSetTable table = MasterDataManager.Instance.Get<HoleSetTable>();
		List<int> ret = new List<int>();
		// The rank range is inclusive at both ends. Sorting by code makes the rotation order
		// independent of table order.
		var matches = table.All().Where(t => t.rank_min <= rank && rank <= t.rank_max);
		foreach (HOLE_SET_DATA data in matches)
			ret.Add(data.code);
		ret.Sort();
		return ret;
	}
}
