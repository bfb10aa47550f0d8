// Stand-in for the analytics and notification SDKs (UTNotifications, AppsFlyer, GoogleAnalytics): plain recorders, nothing leaves the machine.
using System;
using System.Collections.Generic;

namespace UTNotifications
{
	public class Manager
	{
		public struct Notification
		{
			public DateTime triggerAt;
			public string title, text;
			public int id;
		}

		static Manager instance;
		public static Manager Instance { get { if (instance == null) instance = new Manager(); return instance; } }

		public bool enabled { get; set; }
		public List<Notification> Scheduled { get; } = new List<Notification>();

		public bool Initialize(bool willHandleReceivedNotifications)
		{
			enabled = true;
			return true;
		}

		public void ScheduleNotification(DateTime triggerDateTime, string title, string text, int id)
		{
			Scheduled.RemoveAll(n => n.id == id);
			Scheduled.Add(new Notification { triggerAt = triggerDateTime, title = title, text = text, id = id });
			Console.Out.WriteLine("ScheduleNotification " + id + " at " + triggerDateTime.ToString("yyyy-MM-dd HH:mm") + ": " + title);
		}

		public void PostLocalNotification(string title, string text, int id) { ScheduleNotification(DateTime.Now, title, text, id); }

		public void CancelAllNotifications() { Scheduled.Clear(); }
	}
}

public static class AppsFlyer
{
	public static readonly List<KeyValuePair<string, Dictionary<string, string>>> Events = new List<KeyValuePair<string, Dictionary<string, string>>>();

	public static void trackRichEvent(string eventName, Dictionary<string, string> eventValues)
	{
		Events.Add(new KeyValuePair<string, Dictionary<string, string>>(eventName, eventValues));
	}
}

public class GoogleAnalytics
{
	static GoogleAnalytics instance;
	public static GoogleAnalytics Instance { get { if (instance == null) instance = new GoogleAnalytics(); return instance; } }

	public int UserId { get; private set; }
	// Each hit: "appview/<screen>" or "event/<category>/<action>/<label>/<value>".
	public List<string> Hits { get; } = new List<string>();

	public static void Init(int userId) { Instance.UserId = userId; }

	public void TrackAppview(string screen) { Hits.Add("appview/" + screen); }

	public void TrackEvent(string category, string action, string label, long value)
	{
		Hits.Add("event/" + category + "/" + action + "/" + label + "/" + value);
	}
}
