// Stand-in for the Facebook Unity SDK (FB, FBResult): the SDK is never initialized; a login signs in a local user whose id a setting gives.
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
	// The setting: the Facebook account that signs in (EAGLE_FACEBOOK_USER, else a local one); empty makes the login fail.
	public static string SignInUserId = System.Environment.GetEnvironmentVariable("EAGLE_FACEBOOK_USER") ?? "f-local-user";

	public static bool IsInitialized { get { return false; } }
	public static bool IsLoggedIn { get { return UserId != ""; } }
	public static string UserId { get; private set; } = "";

	public static void ActivateApp() { }

	// The login dialog answers at once: the setting's user is logged in, or (no user) the callback hears of the failure.
	public static void Login(string scope, FacebookDelegate callback)
	{
		UserId = SignInUserId ?? "";
		if (callback != null) callback(IsLoggedIn ? new FBResult("{}", null) : new FBResult("", "Facebook login failed"));
	}

	public static void Logout() { UserId = ""; }

	public static class AppEvents
	{
		public static void LogPurchase(float logPurchase, string currency, Dictionary<string, object> parameters) { }
	}
}
