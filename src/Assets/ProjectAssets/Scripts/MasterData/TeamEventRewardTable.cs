/*
 * Loads team event reward rows into a table and lets each row find its reward entry. AddData
 * builds one TEAM_EVENT_REWARD_DATA per row read through FieldReader and numbers it from a private
 * counter rather than a column. GetRewardData looks the stored masterRewardName up in the
 * RewardTable held by MasterDataManager.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// チームイベント報酬
/// </summary>
[System.Serializable]
public class TEAM_EVENT_REWARD_DATA : DATA
{
    public int teamEventCode;   //!< チームイベント番号
    public int targetType;      //!< 貢献度
    public int targetValue;     //!< 貢献値
    public string masterRewardName;

    public REWARD_DATA GetRewardData()
    {
        var table = MasterDataManager.Instance.Get<RewardTable>();
        return table.Get(masterRewardName);
    }
}

/// <summary>
/// チームイベント報酬
/// </summary>
public class TeamEventRewardTable : TableBase<TeamEventRewardTable, TEAM_EVENT_REWARD_DATA>
{
    private int code;
    // IL2CPPコード生成用にAOTに認識させるために InspectorとList/SortedListで使われているものと同じ総称型を作っておく.
    private void _unusedAOTHint()
    {
        SortedList<int, TEAM_EVENT_REWARD_DATA> list1 = new SortedList<int, TEAM_EVENT_REWARD_DATA>();
        list1.Clear();
    }
    protected override void AddData(FieldReader reader)
    {
        TEAM_EVENT_REWARD_DATA data = new TEAM_EVENT_REWARD_DATA();

        // Pre-increments the counter, so the first row gets code 1, the second 2, and so on.
        data.code             = this.code += 1;
        data.teamEventCode    = reader.Read_int("master_team_event_code");
        data.targetType       = reader.Read_int("target_type");
        data.targetValue      = reader.Read_int("target_value");
        data.masterRewardName = reader.Get("master_reward_name");
        
        this.Add(data);
    }

}
