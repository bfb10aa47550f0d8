/*
 * Holds team event schedules and answers, against the JST clock, which phase an event is in.
 * AddData copies one row per event, keeping dates as raw strings that the Event*At properties
 * parse again on every read. The phase checks, banner choice and course rotation all compare those
 * dates with now. Rewards and RankingRewards filter other tables by this event's code and cache
 * the result. The static CurrentEvent picks the first visible event, and IsEventExists builds on
 * it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// チームイベント
/// </summary>
[System.Serializable]
public class TEAM_EVENT_DATA : DATA
{
    public string name;
    public string announceAt;      //!< お知らせ表示開始日時
    public string startAt;         //!< 開催開始日時
    public string endAt;           //!< 開催終了日時
    public string expireAt;        //!< 鑑賞期限
    public string announceBanner;  //!< お知らせ表示中のバナー画像
    public string startBanner;     //!< 開催中のバナー画像
    public string endBanner;       //!< 終了後のバナー画像
    public string areaList;        //!< 順番に対象となるコースコードのリスト
    public int areaRotation;       //!< 何時間ごとにコースが変わるか
    public int comboPercent;
    public int comboPercentMax;
    public int comboTime;
    public string scenarioStart;
    public string scenarioEnd;

    // timezoneによって影響を受けないように全てJPT基準の時刻を使用する
    private DateTime now { get { return WebAPIManager.GetInstance().WebAPI.JP_TimeZone; } }

    /// <summary>
    /// Each getter calls DateTime.Parse on every access, so a malformed date string throws at the
    /// point of use, not when the row is loaded.
    /// </summary>
    public DateTime EventAnnounceAt { get { return DateTime.Parse(this.announceAt); } }
    public DateTime EventStartAt { get { return DateTime.Parse(this.startAt); } }
    public DateTime EventEndAt { get { return DateTime.Parse(this.endAt); } }
    public DateTime EventExpireAt { get { return DateTime.Parse(this.expireAt); } }
    public bool IsStarted { get { return EventStartAt <= now; } }
    public bool IsFinished { get { return EventEndAt <= now; } }
    public bool IsExpired { get { return EventExpireAt <= now; } }
    public List<TEAM_EVENT_REWARD_DATA> Rewards
    {
        get {
            // The reward table is filtered once on first access, and the same list is returned
            // after that.
            if( this.rewards == null ) {
                this.rewards = MasterDataManager.Instance.Get<TeamEventRewardTable>().All().Where(r => r.teamEventCode == this.code).ToList();
            }
            return this.rewards;
        }
    }
    public List<RANKING_REWARD_DATA> RankingRewards
    {
        get {
            if( this.rankingRewards == null ) {
                // Only ranking rewards with eventType 1 and this event's code are kept. The list
                // is cached the same way as Rewards.
                this.rankingRewards = MasterDataManager.Instance.Get<RankingRewardTable>().All().Where(r => r.eventType == 1 && r.eventCode == this.code).ToList();
            }
            return this.rankingRewards;
        }
    }
    /// <summary>
    /// イベント情報の表示が許可されているか
    /// </summary>
    public bool IsVisible {
        get {
            // The window is half-open: it is visible from announceAt inclusive up to expireAt
            // exclusive.
            return EventAnnounceAt <= now && now < EventExpireAt;
        }
    }

    /// <summary>
    /// ミッションの受付期間
    /// </summary>
    public bool IsInSession {
        get {
            return EventStartAt <= now && now < EventEndAt;
        }
    }

    /// <summary>
    /// ホーム画面スコアの表示許可するか
    /// </summary>
    public bool IsShowScore {
        get {
            return EventStartAt <= now && now < EventExpireAt;
        }
    }

    /// <summary>
    /// 現在のバナー画像パス
    /// </summary>
    public string EventBanner {
        get {
            // The phases are checked in order: before start shows the announce banner, then the
            // start banner until endAt, then the end banner from endAt on, including after expiry.
            if(this.now < this.EventStartAt) {
                return this.announceBanner;
            }
            else if(this.now < this.EventEndAt) {
                return this.startBanner;
            }
            else {
                return this.endBanner;
            }
        }
    }

    /// <summary>
    /// 現在のターゲットコースコード
    /// </summary>
    public int CurrentTargetCourseCode {
        get {
            // areaList is split on '/' and each part parsed as an int. The query is deferred, so
            // Count and ElementAt each parse it again.
            IEnumerable<int> courses = from code in this.areaList.Split('/') select int.Parse(code);
            // Elapsed hours are clamped at 0, so before the start the first course is used. For
            // example, with "3/5/7", a rotation of 4 and 10 hours elapsed, 10/4 = 2.5 truncates to
            // 2, and 2 % 3 = 2 selects course 7.
            int index = (int)(Math.Max(0.0, (this.now - this.EventStartAt).TotalHours) / this.areaRotation) % courses.Count();
            return courses.ElementAt(index);
        }
    }

    private List<TEAM_EVENT_REWARD_DATA> rewards;
    private List<RANKING_REWARD_DATA> rankingRewards;
}

/// <summary>
/// チームイベントのマスタデータ
/// </summary>
public class TeamEventTable : TableBase<TeamEventTable, TEAM_EVENT_DATA>
{
    // IL2CPPコード生成用にAOTに認識させるために InspectorとList/SortedListで使われているものと同じ総称型を作っておく.
    private void _unusedAOTHint()
    {
        SortedList<int, TEAM_EVENT_DATA> list1 = new SortedList<int, TEAM_EVENT_DATA>();
        list1.Clear();
    }
    protected override void AddData(FieldReader reader)
    {

        TEAM_EVENT_DATA data = new TEAM_EVENT_DATA();

        data.code                = reader.Read_int("code");
        data.name                = reader.Get("name");
        data.announceAt      = reader.Get("announce_at");
        data.startAt             = reader.Get("start_at");
        data.endAt               = reader.Get("end_at");
        data.expireAt            = reader.Get("expire_at");
        data.announceBanner  = reader.Get("announce_banner");
        data.startBanner         = reader.Get("start_banner");
        data.endBanner           = reader.Get("end_banner");
        data.areaList            = reader.Get("area_list");
        data.areaRotation        = reader.Read_int("area_rotation");
        data.comboPercent        = reader.Read_int("combo_percent");
        data.comboPercentMax = reader.Read_int("combo_percent_max");
        data.comboTime           = reader.Read_int("combo_time");
        data.scenarioStart = reader.Get("scenario_start");
        data.scenarioEnd = reader.Get("scenario_end");

        this.Add(data);
    }

    public static TEAM_EVENT_DATA CurrentEvent
    {
        get
        {
            var table = MasterDataManager.Instance.Get <TeamEventTable> ();
            var events = table.All();
            // Returns the first visible event in the order All() yields, or null when none is
            // visible.
            return events.Where(e => e.IsVisible).FirstOrDefault();
        }
    }
    
    /// <summary>
    /// イベントが存在しているか.
    /// </summary>
    public static bool IsEventExists
    {
        get
        {
            // True exactly when CurrentEvent finds a visible event, so it follows the same
            // announce-to-expire window.
            return ! (CurrentEvent == null);
        }
    }
    
}
