/*
 * Loads the generic trial stage scenarios and resolves which scenario text to play. Rows are keyed
 * by a stageNumber string that holds either a stage number or one of the default failure keys. A
 * positive event code switches lookups to TrialEventStageScenarioTable, and any other code uses
 * this table. GetDefaultFailedScenario turns a failure state string into the matching default
 * row's failedScenario.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// トライアルステージシナリオ
/// </summary>
[System.Serializable]
public class TRIAL_STAGE_SCENARIO_DATA : DATA
{
    public string stageNumber;
    public string openingScenario;
    public string warmupScenario;
    public string clearScenario;
    public string failedScenario;
    public string retryScenario;
}

/// <summary>
/// トライアルステージのマスタデータ
/// </summary>
public class TrialStageScenarioTable : TableBase<TrialStageScenarioTable, TRIAL_STAGE_SCENARIO_DATA>
{
    int code;

    /// <summary>
    /// デフォルトシナリオキー（スコア失敗時）
    /// </summary>
    public static readonly string DefaultKeyFailedScore            = "failed_score";
    /// <summary>
    /// デフォルトシナリオキー（失速不足失敗時）
    /// </summary>
    public static readonly string DefaultKeyFailedPP               = "failed_pp";
    /// <summary>
    /// デフォルトシナリオキー（リング失敗時）
    /// </summary>
    public static readonly string DefaultKeyFailedRing             = "failed_ring";
    /// <summary>
    /// デフォルトシナリオキー（残り時間失敗時）
    /// </summary>
    public static readonly string DefaultKeyFailedTime             = "failed_time";
    /// <summary>
    /// デフォルトシナリオキー（残留菌失敗時）
    /// </summary>
    public static readonly string DefaultKeyFailedBattle           = "failed_battle";
    /// <summary>
    /// デフォルトシナリオキー（フェアウェイ維持失敗時）
    /// </summary>
    public static readonly string DefaultKeyFailedFairwayKeep      = "failed_fairway_keep";
    /// <summary>
    /// デフォルトシナリオキー（バンカー有り失敗時）
    /// </summary>
    public static readonly string DefaultKeyFailedNoBunker         = "failed_no_bunker";
    /// <summary>
    /// デフォルトシナリオキー（飛距離失敗時）
    /// </summary>
    public static readonly string DefaultKeyFailedShotDistance     = "failed_shot_distance";
    /// <summary>
    /// デフォルトシナリオキー（ナイスショットオンリー失敗時）
    /// </summary>
    public static readonly string DefaultKeyFailedAllNiceShot      = "failed_all_nice_shot";

    // IL2CPPコード生成用にAOTに認識させるために InspectorとList/SortedListで使われているものと同じ総称型を作っておく.
    private void _unusedAOTHint()
    {
        SortedList<int, TRIAL_STAGE_SCENARIO_DATA> list1 = new SortedList<int, TRIAL_STAGE_SCENARIO_DATA>();
        list1.Clear();
    }
    protected override void AddData( FieldReader reader )
    {

        TRIAL_STAGE_SCENARIO_DATA data = new TRIAL_STAGE_SCENARIO_DATA();

        // Post-increments from 0, so codes are 0, 1, 2 in load order.
        data.code           = this.code ++;
        data.stageNumber    = reader.Get("stage_number");
        data.openingScenario = reader.Get("opening_scenario");
        data.warmupScenario  = reader.Get("warmup_scenario");
        data.clearScenario   = reader.Get("clear_scenario");
        data.failedScenario  = reader.Get("failed_scenario");
        data.retryScenario   = reader.Get("retry_scenario");

        this.Add(data);
    }

    /// <summary>
    /// 1本のイベントのステージマスタデータを取得する
    /// </summary>
    private static IEnumerable<TRIAL_STAGE_SCENARIO_DATA> GetStageDataList(int eventCode)
    {
        // Event codes of zero or below fall through to this table's own rows. Positive codes use
        // only the event table, with no fallback to the generic rows.
        if( eventCode > 0 )
        {
            // The Cast succeeds because TRIAL_EVENT_STAGE_SCENARIO_DATA derives from
            // TRIAL_STAGE_SCENARIO_DATA.
            return TrialEventStageScenarioTable.GetStageDataList(eventCode).Cast<TRIAL_STAGE_SCENARIO_DATA>();
        }

        return MasterDataManager.Instance.Get<TrialStageScenarioTable>().list.Values;
    }
    /// <summary>
    /// マスターデータを取得する.
    /// </summary>
    public static TRIAL_STAGE_SCENARIO_DATA GetStageData(int stageNumber, int eventCode)
    {
        // The stage number is compared as text, so 3 matches the stageNumber "3". The result is
        // null when no row matches.
        return GetStageDataList(eventCode).FirstOrDefault(d => d.stageNumber == "" + stageNumber);
    }

    /// <summary>
    /// デフォルトのシナリオを取得する.
    /// </summary>
    public static string GetDefaultFailedScenario( string state, int eventCode )
    {
        // The keys are tried in a fixed order, and the first key that appears in state and also
        // has a row wins. For example, a state holding both "failed_pp" and "failed_time" returns
        // the failed_pp row's scenario. The match uses Contains, so state must not be null.
        TRIAL_STAGE_SCENARIO_DATA data = GetDefaultScenario(eventCode, DefaultKeyFailedScore);

        if ( state.Contains( DefaultKeyFailedScore ) && data != null ) return data.failedScenario;

        data = GetDefaultScenario(eventCode, DefaultKeyFailedPP);
        if ( state.Contains( DefaultKeyFailedPP ) && data != null ) return data.failedScenario;

        data = GetDefaultScenario(eventCode, DefaultKeyFailedRing);
        if ( state.Contains( DefaultKeyFailedRing ) && data != null ) return data.failedScenario;

        data = GetDefaultScenario(eventCode, DefaultKeyFailedTime);
        if ( state.Contains( DefaultKeyFailedTime ) && data != null ) return data.failedScenario;

        data = GetDefaultScenario(eventCode, DefaultKeyFailedBattle);
        if ( state.Contains( DefaultKeyFailedBattle ) && data != null ) return data.failedScenario;

        data = GetDefaultScenario(eventCode, DefaultKeyFailedFairwayKeep);
        if (state.Contains(DefaultKeyFailedFairwayKeep) && data != null) return data.failedScenario;

        data = GetDefaultScenario(eventCode, DefaultKeyFailedNoBunker);
        if (state.Contains(DefaultKeyFailedNoBunker) && data != null) return data.failedScenario;

        data = GetDefaultScenario(eventCode, DefaultKeyFailedShotDistance);
        if (state.Contains(DefaultKeyFailedShotDistance) && data != null) return data.failedScenario;

        data = GetDefaultScenario(eventCode, DefaultKeyFailedAllNiceShot);
        if (state.Contains(DefaultKeyFailedAllNiceShot) && data != null) return data.failedScenario;

        // Reached when state contains none of the keys or none of the matching keys has a row for
        // this event code.
        return null;
    }
    /// <summary>
    /// デフォルトのシナリオデータを取得する
    /// </summary>
    private static TRIAL_STAGE_SCENARIO_DATA GetDefaultScenario( int eventCode, string key )
    {
        // Default rows live in the same list as numbered stages, with the key stored as their
        // stageNumber. The result is null when the key is absent.
        return GetStageDataList(eventCode).Where(d => d.stageNumber == key).FirstOrDefault();
    }
}
