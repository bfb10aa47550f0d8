// Stand-in for the platform SDKs: GooglePlayGames.PlayGamesPlatform and Unity's GameCenterPlatform (no one signs in), Prime31 GoogleIAB billing (billing is not available: nothing can be bought).
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform
	{
		static PlayGamesPlatform instance;
		readonly Local local = new Local();

		public static PlayGamesPlatform Instance { get { if (instance == null) instance = new PlayGamesPlatform(); return instance; } }

		public static PlayGamesPlatform Activate()
		{
			Social.Active = Instance;
			return Instance;
		}

		// Sign-in fails here, so the player is never authenticated.
		public ILocalUser localUser { get { return local.localUser; } }
		public bool IsAuthenticated() { return false; }
		public void SignOut() { }
		public void ShowAchievementsUI() { }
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

// Prime31's billing calls. The billing service never connects: each request is answered, a frame later, with a failure.
public static class GoogleIAB
{
	const string NotAvailable = "Billing is not available";
	const int BillingUnavailable = 3;

	public static void init(string publicKey) { GoogleIABManager.Post(() => GoogleIABManager.Raise(GoogleIABManager.billingNotSupportedEvent, NotAvailable)); }
	public static void unbindService() { }
	public static void setAutoVerifySignatures(bool shouldVerify) { }
	public static void queryInventory(string[] skus) { GoogleIABManager.Post(() => GoogleIABManager.Raise(GoogleIABManager.queryInventoryFailedEvent, NotAvailable)); }

	public static void purchaseProduct(string sku)
	{
		GoogleIABManager.Post(() => {
			if (GoogleIABManager.purchaseFailedEvent != null) GoogleIABManager.purchaseFailedEvent(NotAvailable, BillingUnavailable);
		});
	}

	public static void consumeProduct(string sku) { GoogleIABManager.Post(() => GoogleIABManager.Raise(GoogleIABManager.consumePurchaseFailedEvent, NotAvailable)); }
}

// Prime31's event hub: a hidden object that delivers the billing answers on its Update.
public class GoogleIABManager : MonoBehaviour
{
	public static Action billingSupportedEvent;
	public static Action<string> billingNotSupportedEvent;
	public static Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
	public static Action<string> queryInventoryFailedEvent;
	public static Action<GooglePurchase> purchaseSucceededEvent;
	public static Action<string, int> purchaseFailedEvent;
	public static Action<GooglePurchase> consumePurchaseSucceededEvent;
	public static Action<string> consumePurchaseFailedEvent;

	static GoogleIABManager hub;
	readonly Queue<Action> pending = new Queue<Action>();

	internal static void Post(Action answer)
	{
		if (hub == null) {
			var go = new GameObject("GoogleIABManager");
			DontDestroyOnLoad(go);
			hub = go.AddComponent<GoogleIABManager>();
		}
		hub.pending.Enqueue(answer);
	}

	internal static void Raise(Action<string> ev, string message) { if (ev != null) ev(message); }

	void Update()
	{
		int n = pending.Count;
		for (int i = 0; i < n; i++) pending.Dequeue()();
	}
}
