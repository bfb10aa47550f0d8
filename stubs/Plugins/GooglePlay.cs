// Stand-in for the platform SDKs: GooglePlayGames.PlayGamesPlatform (signs in a local user whose id a setting gives), Unity's GameCenterPlatform (no one signs in), Prime31 GoogleIAB billing (purchases are not paid unless a test pays one).
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform
	{
		static PlayGamesPlatform instance;
		readonly PlayGamesUser local = new PlayGamesUser();

		// The setting: the Google account that signs in (EAGLE_GOOGLE_USER, else a local one); empty makes the sign-in fail.
		public static string SignInUserId = Environment.GetEnvironmentVariable("EAGLE_GOOGLE_USER") ?? "g-local-user";

		// How many times the achievements screen was opened.
		public static int AchievementsShown { get; private set; }

		public static PlayGamesPlatform Instance { get { if (instance == null) instance = new PlayGamesPlatform(); return instance; } }

		public static PlayGamesPlatform Activate()
		{
			Social.Active = Instance;
			return Instance;
		}

		public ILocalUser localUser { get { return local; } }
		public bool IsAuthenticated() { return local.id != null; }
		public void SignOut() { local.id = null; }
		public void ShowAchievementsUI() { AchievementsShown++; System.Console.Out.WriteLine("ShowAchievementsUI"); }

		class PlayGamesUser : ILocalUser
		{
			public string id { get; set; }

			public void Authenticate(Action<bool> callback)
			{
				id = string.IsNullOrEmpty(SignInUserId) ? null : SignInUserId;
				if (callback != null) callback(id != null);
			}
		}
	}
}

namespace UnityEngine.SocialPlatforms.GameCenter
{
	// Only named by the game (a using alias); it is the local platform, where no one signs in.
	public class GameCenterPlatform : Local { }
}

public class GooglePurchase
{
	public string productId;
	public string orderId;
	public string originalJson;
	public string signature;
}

public class GoogleSkuInfo
{
	public string productId;
	public string title;
	public string price;
	public string description;
}

// Prime31's billing calls. The service connects and lists the products asked for, but no one pays: a purchase is answered,
// a frame later, as cancelled, unless a test has called PayNextPurchase; that purchase succeeds and can then be consumed.
public static class GoogleIAB
{
	const string Unpaid = "Purchase was not paid";
	const int UserCancelled = 1;
	static bool payNext;
	static readonly List<GooglePurchase> paid = new List<GooglePurchase>();

	/// <summary>For a test: the next purchase is paid.</summary>
	public static void PayNextPurchase() { payNext = true; }

	public static void init(string publicKey) { GoogleIABManager.Post(() => GoogleIABManager.Raise(GoogleIABManager.billingSupportedEvent, e => e())); }
	public static void unbindService() { }
	public static void setAutoVerifySignatures(bool shouldVerify) { }

	public static void queryInventory(string[] skus)
	{
		var products = new List<GoogleSkuInfo>();
		foreach (string sku in skus) products.Add(new GoogleSkuInfo { productId = sku, title = sku, price = "$0.99", description = "" });
		var unconsumed = new List<GooglePurchase>(paid);
		GoogleIABManager.Post(() => GoogleIABManager.Raise(GoogleIABManager.queryInventorySucceededEvent, e => e(unconsumed, products)));
	}

	public static void purchaseProduct(string sku)
	{
		if (!payNext) {
			GoogleIABManager.Post(() => GoogleIABManager.Raise(GoogleIABManager.purchaseFailedEvent, e => e(Unpaid, UserCancelled)));
			return;
		}
		payNext = false;
		string order = "order-" + (paid.Count + 1);
		var purchase = new GooglePurchase { productId = sku, orderId = order, signature = "signature-" + order,
			originalJson = "{\"orderId\":\"" + order + "\",\"productId\":\"" + sku + "\"}" };
		paid.Add(purchase);
		GoogleIABManager.Post(() => GoogleIABManager.Raise(GoogleIABManager.purchaseSucceededEvent, e => e(purchase)));
	}

	public static void consumeProduct(string sku)
	{
		GooglePurchase purchase = paid.Find(p => p.productId == sku);
		if (purchase == null) {
			GoogleIABManager.Post(() => GoogleIABManager.Raise(GoogleIABManager.consumePurchaseFailedEvent, e => e("Nothing to consume")));
			return;
		}
		paid.Remove(purchase);
		GoogleIABManager.Post(() => GoogleIABManager.Raise(GoogleIABManager.consumePurchaseSucceededEvent, e => e(purchase)));
	}
}

// Prime31's event hub: a hidden object that delivers each billing answer a frame after the call.
public class GoogleIABManager : MonoBehaviour
{
	public static Action billingSupportedEvent;
	public static Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
	public static Action<string> queryInventoryFailedEvent;
	public static Action<GooglePurchase> purchaseSucceededEvent;
	public static Action<string, int> purchaseFailedEvent;
	public static Action<GooglePurchase> consumePurchaseSucceededEvent;
	public static Action<string> consumePurchaseFailedEvent;

	static GoogleIABManager hub;

	internal static void Post(Action answer)
	{
		if (hub == null) {
			var go = new GameObject("GoogleIABManager");
			DontDestroyOnLoad(go);
			hub = go.AddComponent<GoogleIABManager>();
		}
		hub.StartCoroutine(Deliver(answer));
	}

	static IEnumerator Deliver(Action answer)
	{
		yield return null;
		answer();
	}

	// Calls the listeners, except those of objects already destroyed (a PurchaseManager of an earlier test's engine).
	internal static void Raise<T>(T ev, Action<T> call) where T : Delegate
	{
		if (ev == null) return;
		foreach (Delegate d in ev.GetInvocationList()) {
			var owner = d.Target as UnityEngine.Object;
			if (!ReferenceEquals(owner, null) && owner.destroyed) continue;
			call((T)d);
		}
	}
}
