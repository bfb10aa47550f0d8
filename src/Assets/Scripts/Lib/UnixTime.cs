using System;

/// <summary>
/// UNIX時間（1970/01/01 00:00:00 UTC からの秒数）との変換
/// </summary>
public static class UnixTime
{
	private static readonly DateTime Epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

	public static int ToUnixTime(DateTime time)
	{
		return (int)(time.ToUniversalTime() - Epoch).TotalSeconds;
	}

	public static int ToUnixTime(TimeSpan span)
	{
		return (int)span.TotalSeconds;
	}

	public static DateTime FromUnixTime(long unixTime)
	{
		return Epoch.AddSeconds(unixTime).ToLocalTime();
	}
}
