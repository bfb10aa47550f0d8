/*
 * Loads events whose announce, start, end and expire times are stored as strings and parsed on
 * every access. Those times are compared with WebAPI's JP_TimeZone clock to derive phase flags,
 * the banner and image for the current phase, and the seconds until the next phase boundary. The
 * phase logic assumes announce ≤ start ≤ end ≤ expire. EventTable.CurrentEvent returns the first
 * visible event in table order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

[System.Serializable]
public class EVENT_DATA : DATA
{
	public string name;
	public string event_announce_at;
	public string event_start_at;
	public string event_end_at;
	public string event_expire_at;
	public string event_announce_banner;
	public string event_start_banner;
	public string event_end_banner;
	public string event_announce_image;
	public string event_start_image;
	public string event_end_image;

	/// <summary>
	/// DateTime.Parse runs on every read, so a string that does not parse throws when the property
	/// is used, not when the row is loaded.
	/// </summary>
	public DateTime EventAnnounceAt { get { return DateTime.Parse(event_announce_at); } }
	public DateTime EventStartAt { get { return DateTime.Parse(event_start_at); } }
	public DateTime EventEndAt { get { return DateTime.Parse(event_end_at); } }
	public DateTime EventExpireAt { get { return DateTime.Parse(event_expire_at); } }

	/// <summary>
	/// Each use re-reads the clock, so one expression such as IsVisible may compare against two
	/// slightly different instants.
	/// </summary>
	private DateTime now { get { return WebAPIManager.GetInstance().WebAPI.JP_TimeZone; } }
	public bool IsStarted { get { return EventStartAt <= now; } }
	public bool IsFinished { get { return EventEndAt <= now; } }
	public bool IsExpired { get { return EventExpireAt <= now; } }
	/// <summary>
	/// Visible from the announce time, inclusive, up to the expire time, exclusive.
	/// </summary>
	public bool IsVisible { get { return EventAnnounceAt <= now && now < EventExpireAt; } }
	public bool IsInSession { get { return EventStartAt <= now && now < EventEndAt; } }
	/// <summary>
	/// True only in the window between announcement and start. It is false both before announcement
	/// and once the event has started.
	/// </summary>
	public bool IsAnnounced { get { return now >= EventAnnounceAt && now < EventStartAt; } }
	public bool IsShowScore { get { return EventStartAt <= now && now < EventExpireAt; } }

	public string EventBanner
	{
		get
		{
			// Before start, the announce banner is returned even if the announce time itself has
			// not come yet. After end, the end banner is returned, including after expiry.
			if (now < EventStartAt) {
				return event_announce_banner;
			}
			else if (now < EventEndAt) {
				return event_start_banner;
			}
			else {
				return event_end_banner;
			}
		}
	}
	public string EventImage
	{
		get
		{
			if (now < EventStartAt) {
				return event_announce_image;
			}
			else if (now < EventEndAt) {
				return event_start_image;
			}
			else {
				return event_end_image;
			}
		}
	}

	/// <summary>
	/// 次のイベント期間更新まで何秒か.
	/// </summary>
	public float GetNextPeriodSeconds()
	{
		// Picks the first boundary still ahead of now. For example, a time between start and end
		// gives the seconds until end. Once expire has passed, to stays EventExpireAt and the
		// result is negative.
		DateTime to = EventExpireAt;
		if (now < EventAnnounceAt) {
			to = EventAnnounceAt;
		}
		else if (now < EventStartAt) {
			to = EventStartAt;
		}
		else if (now < EventEndAt) {
			to = EventEndAt;
		}

		return (float)(to - now).TotalSeconds;
	}

	List<RANKING_REWARD_DATA> rankingRewards;
	/// <summary>
	/// ランキング報酬
	/// </summary>
	public List<RANKING_REWARD_DATA> RankingRewards
	{
		get
		{
			// Computed once and cached on the first read. If RankingRewardTable changes
			// afterwards, this record does not see it.
			return rankingRewards ??
				(rankingRewards = MasterDataManager.Instance.Get<RankingRewardTable>().All()
					.Where(r => r.eventType == 3 && r.eventCode == code)
					.ToList());
		}
	}
}

//
// EVENT テーブル
//
public class EventTable : TableBase<EventTable, EVENT_DATA>
{
	public EventTable()
	{
	}

	/// <summary>
	/// 現在有効なイベント
	/// </summary>
	public static EVENT_DATA CurrentEvent
	{
		get
		{
			// When several events are visible at once, the one returned depends on the order of
			// All().
			var list = MasterDataManager.Instance.Get<EventTable>().All();
			var _event = list
				.Where(e => e.IsVisible)
				.FirstOrDefault();
			return _event;
		}
	}

	/// <summary>
	/// 有効なイベントが存在するか
	/// </summary>
	public static bool IsEventExists
	{
		get
		{
			var _event = CurrentEvent;
			// Repeats the visibility test with a fresh clock read, so an event whose expiry passes
			// between the two reads reports false.
			return (_event != null && _event.IsVisible);
		}
	}

	void _unusedAOTHint()
	{
		new SortedList<int, EVENT_DATA>().Clear();
	}

	protected override void AddData(FieldReader reader)
	{
		EVENT_DATA data = new EVENT_DATA();
		data.code = reader.Read_int("code");
		// Rows with a zero or negative code are skipped.
		if (data.code <= 0) return;

		data.name = reader.Get("name");
		data.event_announce_at = reader.Get("event_announce_at");
		data.event_start_at = reader.Get("event_start_at");
		data.event_end_at = reader.Get("event_end_at");
		data.event_expire_at = reader.Get("event_expire_at");
		data.event_announce_banner = reader.Get("event_announce_banner");
		data.event_start_banner = reader.Get("event_start_banner");
		data.event_end_banner = reader.Get("event_end_banner");
		data.event_announce_image = reader.Get("event_announce_image");
		data.event_start_image = reader.Get("event_start_image");
		data.event_end_image = reader.Get("event_end_image");

		Add(data);
	}
}
