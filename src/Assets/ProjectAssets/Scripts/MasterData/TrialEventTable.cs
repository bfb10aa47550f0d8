/*
 * Loads trial event rows and reports which one is running now. AddData keeps only rows with a
 * positive code, storing start and end as strings. IsInSession parses them and compares them with
 * the JST now. CurrentEvent returns the first event in session.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// トライアルイベント
/// </summary>
[System.Serializable]
public class TRIAL_EVENT_DATA : DATA
{
    public string name;  //!< 表示名

    /// <summary>
    /// イベント開始時間
    /// </summary>
    public string eventStartAt;
    /// <summary>
    /// イベント終了時間
    /// </summary>
    public string eventEndAt;

    // timezoneによって影響を受けないように全てJPT基準の時刻を使用する
    private DateTime now { get { return WebAPIManager.GetInstance().WebAPI.JP_TimeZone; } }

    /// <summary>
    /// Both dates are parsed again on every read, so a bad string throws only when a time check
    /// runs.
    /// </summary>
    public DateTime EventStartAt { get { return DateTime.Parse(this.eventStartAt); } }
    public DateTime EventEndAt { get { return DateTime.Parse(this.eventEndAt); } }

    /// <summary>
    /// ミッション受付中か
    /// </summary>
    public bool IsInSession {
        get {
            // Half-open range: the event counts as running at eventStartAt but not at eventEndAt.
            return EventStartAt <= now && now < EventEndAt;
        }
    }
}

/// <summary>
/// トライアルイベントのマスタデータ
/// </summary>
public class TrialEventTable : TableBase<TrialEventTable, TRIAL_EVENT_DATA>
{
    // IL2CPPコード生成用にAOTに認識させるために InspectorとList/SortedListで使われているものと同じ総称型を作っておく.
    private void _unusedAOTHint()
    {
        SortedList<int, TRIAL_EVENT_DATA> list1 = new SortedList<int, TRIAL_EVENT_DATA>();
        list1.Clear();
    }
    protected override void AddData(FieldReader reader)
    {

        TRIAL_EVENT_DATA data = new TRIAL_EVENT_DATA();

        data.code = reader.Read_int("code");
        // 空行まではデータとして取り込む
        if (data.code <= 0) {
            return;
        }
        data.name = reader.Get("name");
        data.eventStartAt = reader.Get("event_start_at");
        data.eventEndAt = reader.Get("event_end_at");

        this.Add(data);
    }
    public static TRIAL_EVENT_DATA CurrentEvent
    {
        get
        {
            var table = MasterDataManager.Instance.Get<TrialEventTable>();
            var events = table.All();
            // First in-session event in the order All() yields, or null if none is running.
            return events.Where(e => e.IsInSession).FirstOrDefault();
        }
    }
}
