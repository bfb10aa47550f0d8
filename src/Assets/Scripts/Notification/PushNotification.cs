/*
 * Schedules local notifications through the UTNotifications manager: fixed event start/end and
 * info messages, inactivity reminders counted from the current local time, and a reminder for when
 * stamina refills. Event times are written as fixed UTC values, shifted by checkCorrectDate, then
 * handed to ScheduleNotification by EventNotification or infoNotification. MonthlyNotification and
 * SetDailyNotifications schedule only when the manager's enabled flag is true; the single helpers
 * and FullStamina do not check it. Ids are fixed per message (1–4 inactivity, 5 stamina, 6–18
 * events), so a repeated call reuses the same id.
 */
using System;
using UnityEngine;

public class PushNotification
{
	/// <summary>
	/// Holds the default DateTime until SetDailyNotifications overwrites it with the current local
	/// time; the NoLogin methods use their own parameter of the same name, not this field.
	/// </summary>
	private DateTime today = new DateTime ();

	public PushNotification ()
	{
	}

	public void PushNotificationInitialize ()
	{
		UTNotifications.Manager.Instance.Initialize (false);
	}

	public void MonthlyNotification ()
	{
		// Each event below follows the same steps: start and end titles, fixed UTC times,
		// checkCorrectDate on both, then EventNotification with a consecutive id pair. Times
		// already past are passed on as given, with no check here.
		if (UTNotifications.Manager.Instance.enabled) {
			//Start Notif
			string eventTitleOne = "The First Anniversary Team Match Event is starting.";
			string eventTitleTwo = "The First Anniversary Team Match Event is ending soon.";
			DateTime eventStartOne = new DateTime (2016, 11, 08, 13, 00, 0, DateTimeKind.Utc);
			DateTime eventEndOne = new DateTime (2016, 11, 19, 15, 00, 0, DateTimeKind.Utc);

			DateTime startTimeOne = checkCorrectDate (eventStartOne);
			DateTime endTimeOne = checkCorrectDate (eventEndOne);

			// Ids 6 and 7 here; each following event takes the next pair, up to 14 and 15.
			EventNotification (startTimeOne, endTimeOne, eventTitleOne, eventTitleTwo, 6, 7);

			//Start Notif
			string eventTitleThree = "The Anniversary Celebrations! Premium Box Lotto is starting.";
			string eventTitleFour = "The Anniversary Celebrations! Box Lotto is ending soon.";
			DateTime eventStartTwo = new DateTime (2016, 11, 08, 13, 00, 0, DateTimeKind.Utc);
			DateTime eventEndTwo = new DateTime (2016, 11, 26, 12, 00, 0, DateTimeKind.Utc);

			DateTime startTimeTwo = checkCorrectDate (eventStartTwo);
			DateTime endTimeTwo = checkCorrectDate (eventEndTwo);

			EventNotification (startTimeTwo, endTimeTwo, eventTitleThree, eventTitleFour, 8, 9);

			//Start Notif
			string eventTitleFive = "The Spotlight Golf Tour is starting.";
			string eventTitleSix = "The Spotlight Golf Tour is ending soon.";
			DateTime eventStartThree = new DateTime (2016, 11, 08, 13, 00, 0, DateTimeKind.Utc);
			DateTime eventEndThree = new DateTime (2016, 11, 19, 12, 00, 0, DateTimeKind.Utc);

			DateTime startTimeThree = checkCorrectDate (eventStartThree);
			DateTime endTimeThree = checkCorrectDate (eventEndThree);

			EventNotification (startTimeThree, endTimeThree, eventTitleFive, eventTitleSix, 10, 11);

			//Start Notif
			string eventTitleSeven = "The Thanksgiving Party PP Event is starting.";
			string eventTitleEight = "The Thanksgiving Party PP Event is ending soon.";
			DateTime eventStartFour = new DateTime (2016, 11, 22, 13, 00, 0, DateTimeKind.Utc);
			DateTime eventEndFour = new DateTime (2016, 11, 26, 12, 00, 0, DateTimeKind.Utc);

			DateTime startTimeFour = checkCorrectDate (eventStartFour);
			DateTime endTimeFour = checkCorrectDate (eventEndFour);

			EventNotification (startTimeFour, endTimeFour, eventTitleSeven, eventTitleEight, 12, 13);

			//Start Notif
			string eventTitleNine = "The Pastry Chef Solo Match is starting.";
			string eventTitleTen = "The Pastry Chef Solo Match is ending soon.";
			DateTime eventStartFive = new DateTime (2016, 11, 29, 13, 00, 0, DateTimeKind.Utc);
			DateTime eventEndFive = new DateTime (2016, 12, 10, 12, 00, 0, DateTimeKind.Utc);

			DateTime startTimeFive = checkCorrectDate (eventStartFive);
			DateTime endTimeFive = checkCorrectDate (eventEndFive);

			EventNotification (startTimeFive, endTimeFive, eventTitleNine, eventTitleTen, 14, 15);

			string eventTitleEleven = "對戰排名已重置！新賽季開始囉！";
			DateTime eventStartSix = new DateTime (2017, 3, 08, 13, 00, 0, DateTimeKind.Utc);

			DateTime startTimeSix = checkCorrectDate (eventStartSix);

			// From here each entry is one message at one time, ids 16 to 18.
			infoNotification (startTimeSix, eventTitleEleven, 16);

			string eventTitleTwelve = "All 5 star equipment are on Spotlight in the Premium Lotto.";
			DateTime eventStartSeven = new DateTime (2016, 11, 08, 11, 00, 0, DateTimeKind.Utc);

			DateTime startTimeSeven = checkCorrectDate (eventStartSeven);

			infoNotification (startTimeSeven, eventTitleTwelve, 17);

			string eventTitleThirteen = "The newest Celebrity 6 Star outfit is now available.";
			DateTime eventStartEight = new DateTime (2016, 11, 22, 10, 00, 0, DateTimeKind.Utc);

			DateTime startTimeEight = checkCorrectDate (eventStartEight);

			infoNotification (startTimeEight, eventTitleThirteen, 18);
		}
	}

	public void SetDailyNotifications ()
	{
		// All four reminders are offset from this one timestamp, so they count from the same
		// moment.
		today = DateTime.Now;
		if (UTNotifications.Manager.Instance.enabled) {
			ThreeDayNoLogin (today);
			SevenDayNoLogin (today);
			FifteenDayNoLogin (today);
			ThirtyDayNoLogin (today);
		}
	}

	public void ThreeDayNoLogin (DateTime today)
	{
		DateTime threeDays = today.AddDays (3);
		UTNotifications.Manager.Instance.ScheduleNotification (threeDays, "菲歐貼心提醒您", "哈囉！您的隊伍成員在找您了呢！", 1);
	}

	public void SevenDayNoLogin (DateTime today)
	{
		DateTime sevenDays = today.AddDays (7);
		UTNotifications.Manager.Instance.ScheduleNotification (sevenDays, "菲歐貼心提醒您", "怎麼這麼久都沒來找菲歐玩了…？", 2);
	}

	public void FifteenDayNoLogin (DateTime today)
	{
		DateTime fifteenDays = today.AddDays (15);
		UTNotifications.Manager.Instance.ScheduleNotification (fifteenDays, "菲歐貼心提醒您", "最近還好嗎？菲歐想你了！", 3);
	}

	public void ThirtyDayNoLogin (DateTime today)
	{
		DateTime thirtyDays = today.AddDays (30);
		UTNotifications.Manager.Instance.ScheduleNotification (thirtyDays, "菲歐貼心提醒您", "好久不見！菲歐在球場等著您哦！", 4);
	}

	public void SampleNotification (string message, int id)
	{
		UTNotifications.Manager.Instance.PostLocalNotification ("菲歐貼心提醒您", message, id);
	}

	public void FullStamina ()
	{
		Solleren.Eagle.Network.CharacterInfo characterInfo = WebAPIManager.GetInstance ().CharacterInfo;
		int expectedStamina = characterInfo.ExpectedStamina;
		int maxStamina = characterInfo.MaxStamina;
		// Nothing is scheduled when IsStaminaMax reports full.
		if (!characterInfo.IsStaminaMax ()) {
			DateTime now = DateTime.Now;
			// Each missing stamina point counts as 120 seconds: max 50 and expected 45 gives 5 ×
			// 120 = 600 seconds, so the notice fires ten minutes from now.
			int intervals = (maxStamina - expectedStamina) * 120;
			DateTime fullAt = now.AddSeconds ((double)intervals);

			UTNotifications.Manager.Instance.ScheduleNotification (fullAt, "菲歐貼心提醒您", "體力補滿囉！快來一起玩兒！", 5);
		}
	}

	public void CancelNotifications ()
	{
		// Cancels through the manager as a whole, so event, inactivity and stamina notifications
		// all go, not just one method's.
		UTNotifications.Manager.Instance.CancelAllNotifications ();
	}

	public void EventNotification (DateTime eventStart, DateTime eventEnd, string startMessage, string endMessage, int startId, int endId)
	{
		// Start and end are scheduled independently with the same title, so an end time earlier
		// than the start is not rejected.
		UTNotifications.Manager.Instance.ScheduleNotification (eventStart, "菲歐貼心提醒您", startMessage, startId);
		UTNotifications.Manager.Instance.ScheduleNotification (eventEnd, "菲歐貼心提醒您", endMessage, endId);
	}

	public void infoNotification (DateTime time, string message, int notifId)
	{
		UTNotifications.Manager.Instance.ScheduleNotification (time, "菲歐貼心提醒您", message, notifId);
	}

	public DateTime checkCorrectDate (DateTime eventTimePH)
	{
		TimeZone currentTimeZone = TimeZone.CurrentTimeZone;
		TimeSpan utcOffset = currentTimeZone.GetUtcOffset (DateTime.Now);
		// Only the whole-hour part of the local offset is used, minus 8: an offset of +9 gives +1,
		// so the time moves one hour later; −5 gives −13; +5:30 reads as 5 and gives −3.
		int hourDifference = utcOffset.Hours - 8; 
		// AddHours keeps the input's Utc kind, so the returned value still carries that kind after
		// the shift.
		DateTime eventTime = eventTimePH.AddHours(hourDifference);
		return eventTime;
	}
}
