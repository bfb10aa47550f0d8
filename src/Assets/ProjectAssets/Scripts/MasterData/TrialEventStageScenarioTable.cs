/*
 * Loads scenario rows for trial events. Each row extends the plain trial stage scenario data with
 * the event code it belongs to. GetStageDataList filters rows by that code, and
 * TrialStageScenarioTable uses it for positive event codes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// トライアルイベントシナリオ
/// </summary>
[System.Serializable]
public class TRIAL_EVENT_STAGE_SCENARIO_DATA : TRIAL_STAGE_SCENARIO_DATA
{
    public int trialEventCode;
}

/// <summary>
/// トライアルイベントのマスタデータ
/// </summary>
public class TrialEventStageScenarioTable : TableBase<TrialEventStageScenarioTable, TRIAL_EVENT_STAGE_SCENARIO_DATA>
{
    private int code;

    // IL2CPPコード生成用にAOTに認識させるために InspectorとList/SortedListで使われているものと同じ総称型を作っておく.
    private void _unusedAOTHint()
    {
        SortedList<int, TRIAL_EVENT_STAGE_SCENARIO_DATA> list1 = new SortedList<int, TRIAL_EVENT_STAGE_SCENARIO_DATA>();
        list1.Clear();
    }
    protected override void AddData( FieldReader reader )
    {

        TRIAL_EVENT_STAGE_SCENARIO_DATA data = new TRIAL_EVENT_STAGE_SCENARIO_DATA();

        // Post-increments an int field that starts at 0, so the first row gets code 0.
        data.code           = this.code++;
        data.trialEventCode = reader.Read_int("trial_event_code");
        data.stageNumber    = reader.Get("stage_number");
        data.openingScenario = reader.Get("opening_scenario");
        data.warmupScenario  = reader.Get("warmup_scenario");
        data.clearScenario   = reader.Get("clear_scenario");
        data.failedScenario  = reader.Get("failed_scenario");
        data.retryScenario   = reader.Get("retry_scenario");

        this.Add(data);
    }

    /// <summary>
    /// マスターデータを取得する.
    /// </summary>
    public static IEnumerable<TRIAL_EVENT_STAGE_SCENARIO_DATA> GetStageDataList(int eventCode)
    {
        // Filters the loaded values lazily by trialEventCode. An unknown code gives an empty
        // sequence, not null.
        return MasterDataManager.Instance.Get<TrialEventStageScenarioTable>().list.Values.Where(d => d.trialEventCode == eventCode);
    }
}
