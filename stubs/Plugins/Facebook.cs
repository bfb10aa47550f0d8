// Stand-in for the Facebook Unity SDK (FB, FBResult): no Facebook here; the SDK is never initialized and a login fails.
using System.Collections.Generic;
using Facebook;

namespace Facebook
{
	public delegate void FacebookDelegate(FBResult result);
}

public class FBResult
{
	public FBResult(string text, string error) { Text = text; Error = error; }
	public string Text { get; private set; }
	public string Error { get; private set; }
}

public static class FB
{
	public static bool IsInitialized { get { return false; } }
	public static bool IsLoggedIn { get { return false; } }
	public static string UserId { get { return ""; } }

	public static void ActivateApp() { }

	// The login dialog cannot open: the callback hears of the failure, and no one is logged in.
	public static void Login(string scope, FacebookDelegate callback)
	{
		if (callback != null) callback(new FBResult("", "Facebook is not available"));
	}

	public static void Logout() { }

	public static class AppEvents
	{
		public static void LogPurchase(float logPurchase, string currency, Dictionary<string, object> parameters) { }
	}
}
