/*
 * Loads stage definitions for trial events and offers lookups by event and stage number. AddData
 * numbers rows from its own counter and copies the course, wind, clear, reward and trophy columns
 * into a TRIAL_EVENT_STAGE_DATA. Position strings go to the row's own setters. GetStageDataList
 * filters by event code, and GetMaxStageNumber and GetStageData both build on it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// トライアルイベントステージ
/// </summary>
[System.Serializable]
public class TRIAL_EVENT_STAGE_DATA : TRIAL_STAGE_DATA
{
    public int master_trial_event_code;
}

/// <summary>
/// トライアルイベントのマスタデータ
/// </summary>
public class TrialEventStageTable : TableBase<TrialEventStageTable, TRIAL_EVENT_STAGE_DATA>
{
    int code;

    // IL2CPPコード生成用にAOTに認識させるために InspectorとList/SortedListで使われているものと同じ総称型を作っておく.
    private void _unusedAOTHint()
    {
        SortedList<int, TRIAL_EVENT_STAGE_DATA> list1 = new SortedList<int, TRIAL_EVENT_STAGE_DATA>();
        list1.Clear();
    }
    protected override void AddData( FieldReader reader )
    {

        TRIAL_EVENT_STAGE_DATA data = new TRIAL_EVENT_STAGE_DATA();

        // Pre-increments, so codes start at 1; the code is not read from the data.
        data.code                   = this.code += 1;
        data.master_trial_event_code  = reader.Read_int("master_trial_event_code");
        data.stage_number           = reader.Read_int("stage_number");
        data.stamina_cost           = reader.Read_int("stamina_cost");
        data.master_hole_code       = reader.Read_int("master_hole_code");
        data.min_cup_position       = reader.Read_int("min_cup_position");
        data.max_cup_position       = reader.Read_int("max_cup_position");
        data.min_wind_direction     = reader.Read_float("min_wind_direction");
        data.max_wind_direction     = reader.Read_float("max_wind_direction");
        data.min_wind_force         = reader.Read_float("min_wind_force");
        data.max_wind_force         = reader.Read_float("max_wind_force");
        // The raw initial_position string is passed to the row's setter rather than stored as a
        // field.
        data.SetInitialPosition(      reader.Get("initial_position"));
        data.clear_stroke           = reader.Read_int("clear_stroke");
        data.clear_pp               = reader.Read_int("clear_pp");
        data.clear_condition_1      = reader.Get("clear_condition_1");
        data.clear_condition_2      = reader.Get("clear_condition_2");
        data.reward_gold            = reader.Read_int("reward_gold");
        data.reward_experience      = reader.Read_int("reward_experience");
        data.reward_gacha_points    = reader.Read_int("reward_gacha_points");
        // The int is cast straight to the enum, so values with no named member are kept as they
        // are.
        data.trophy_condition_type  = (TRIAL_STAGE_DATA.TrophyConditionType)reader.Read_int("trophy_condition_type");
        data.trophy_1_score         = reader.Read_int("trophy_1_score");
        data.trophy_2_score         = reader.Read_int("trophy_2_score");
        data.trophy_3_score         = reader.Read_int("trophy_3_score");
        data.trophy_1_reward        = reader.Get("trophy_1_reward");
        data.trophy_2_reward        = reader.Get("trophy_2_reward");
        data.trophy_3_reward        = reader.Get("trophy_3_reward");
        data.SetMapStartPinPosition(reader.Get("map_start_pin_position"));
        data.map_start_pin_info     = reader.Get("map_start_pin_info");

        this.Add(data);
    }

    /// <summary>
    /// １本のイベントに属するステージ情報一覧を取得する.
    /// </summary>
    public static IEnumerable<TRIAL_EVENT_STAGE_DATA> GetStageDataList(int eventCode)
    {
        // Lazy filter over the loaded values; an unknown event code yields an empty sequence.
        return MasterDataManager.Instance.Get<TrialEventStageTable>().list.Values.Where(d => d.master_trial_event_code == eventCode);
    }

    /// <summary>
    /// １イベントあたりの最大数を取得する.
    /// </summary>
    public static int GetMaxStageNumber(int eventCode)
    {
        // Enumerable.Max throws InvalidOperationException when the event has no stages, so callers
        // need an event code with at least one row.
        return GetStageDataList(eventCode).Select(d => d.stage_number).Max();
    }


    /// <summary>
    /// イベント情報を取得する.
    /// </summary>
    public static TRIAL_EVENT_STAGE_DATA GetStageData(int eventCode, int stageNumber)
    {
        // First throws when no stage of the event has this number. When several rows share the
        // number, the first one in list order is returned.
        return GetStageDataList(eventCode).First(d => d.stage_number == stageNumber);
    }
}
