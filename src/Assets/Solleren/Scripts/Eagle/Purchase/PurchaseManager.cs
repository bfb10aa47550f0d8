/*
 * Drives Google Play in-app billing from one persistent MonoBehaviour made by Create. Awake wires
 * the GoogleIAB events and connects to the service. Once support is reported, StartPurchase
 * fetches the server's billing lineup, queries the store for those product ids, and queues any
 * unconsumed purchases. Each purchase passes one at a time through a queue that sends its receipt
 * to the server. On status 2 the product is consumed in the store, and the consume success event
 * pops the queue and raises onConsumeComplete.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Solleren.Eagle.Network;
using Solleren.IteratorTasks;
using UnityEngine;

public class PurchaseManager : MonoBehaviour
{
    /// <summary>
    /// Serial queue: the head item goes to onConsumePurchseRequest only while the queue is enabled
    /// and idle. The item stays queued until Pop, so at most one item is processed at a time.
    /// </summary>
    private class PurchaseQueue<T>
    {
        public Action<T> onConsumePurchseRequest;

        private bool inConsumeProcess;
        private bool isConsumeEnable;
        private Queue<T> list = new Queue<T>();

        /// <summary>
        /// キュー取得開始.
		/// Billing.StartPurchaseで起動
        /// </summary>
        public void SetConsumeEable()
        {
            isConsumeEnable = true;
            // Enabling also starts any item that was queued before this call.
            CheckNextPurchase();
        }

        /// <summary>
        /// キューに追加.
        /// </summary>
        public void Add(T purchase)
        {
            list.Enqueue(purchase);
            CheckNextPurchase();
        }

        /// <summary>
        /// 次のIABを起動.
        /// </summary>
        private void CheckNextPurchase()
        {
            if (list.Count > 0 && !inConsumeProcess && isConsumeEnable)
            {
                inConsumeProcess = true;
                // Peek, not Dequeue: the item in process remains visible to Exists until Pop
                // removes it.
                onConsumePurchseRequest(list.Peek());
            }
        }

        /// <summary>
        /// キュー内検索.
        /// </summary>
        public bool Exists(Predicate<T> predicate)
        {
            foreach (var item in list)
            {
                if(predicate(item))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// キュー内に次のIabがあれば起動.
        /// </summary>
        public void Pop()
        {
            // Pop needs a non-empty queue, because Queue.Dequeue throws InvalidOperationException
            // when empty. Clearing the flag before CheckNextPurchase lets the next item start at
            // once.
            list.Dequeue();
            inConsumeProcess = false;
            CheckNextPurchase();
        }
    }

    #region Public Method

    public Action<MasterBillingInfo> onConsumeComplete;
    public Action<string> onPurchaseFailed;
    public Action<List<MasterBillingInfo>> onBillingLineup;

    public static PurchaseManager Instance;
    /// <summary>
    /// Set by RequestPurchase; cleared by the purchase, inventory and consume failure handlers and
    /// by OnPurchaseCompleted.
    /// </summary>
    public bool InBillingProcess { get; private set; }

    public static void Create()
    {
        if (Instance == null)
        {
            GameObject obj = new GameObject("PurchaseManager");
            Instance = obj.AddComponent<PurchaseManager>();
        }
    }

    private void Awake()
    {
        DontDestroyOnLoad(this);

        //トランザクション情報の署名をチェックしない(trueで署名認証を有効化)
        // If set to false, we can verify Signature by using "VerifySignature".
        GoogleIAB.setAutoVerifySignatures(false);

        //EventListener
        GoogleIABManager.purchaseSucceededEvent += OnPurchaseSucceeded;
        GoogleIABManager.purchaseFailedEvent += OnPurchaseFailedIAB;
        GoogleIABManager.queryInventorySucceededEvent += OnProductListReceived;
        GoogleIABManager.queryInventoryFailedEvent += OnProductListFailed;
        GoogleIABManager.consumePurchaseFailedEvent += OnConsumeFailed;
        GoogleIABManager.consumePurchaseSucceededEvent += OnPurchaseCompleted;

        //Consume
        queue.onConsumePurchseRequest += RequestConsumeAndroidReceipt;

        //課金可否フラグをリセットし、サポート通知で登録
        Eagle.SharedObjectManager.Unregister(GooglePurchaseEnableKey);
        // The flag was unregistered just above, so IsBillingSupported turns true only after this
        // run's billingSupportedEvent.
        GoogleIABManager.billingSupportedEvent += () => Eagle.SharedObjectManager.Register(GooglePurchaseEnableKey, true);

        //Billingサービスへ接続開始
        GoogleIAB.init(GooglePublicKey);
    }

    private void OnApplicationQuit()
    {
        GoogleIAB.unbindService();
    }

    /// <summary>
    /// 購入可能な商品一覧を取得.
    /// </summary>
    public List<MasterBillingInfo> GetPurchaseableList()
    {
        // Stays empty until a lineup request has completed.
        return masterBillingList.FindAll(master => master.IsPurchaseable());
    }

    private void OnPurchaseFailed(string message)
    {
        InBillingProcess = false;

        if (onPurchaseFailed != null)
        {
            onPurchaseFailed(message);
        }

        Debug.LogWarning("OnPurchaseFailed: " + message);
    }

    private void OnPurchaseFailedIAB(string message, int response)
    {
        InBillingProcess = false;

        message += "\nresponse:" + response;

        if (onPurchaseFailed != null)
        {
            onPurchaseFailed(message);
        }

        Debug.LogWarning("OnPurchaseFailed: " + message);
    }

    private void OnProductListFailed(string message)
    {
        InBillingProcess = false;

        Debug.LogWarning("OnProductListFailed: " + message);
    }

    private void OnConsumeFailed(string message)
    {
        InBillingProcess = false;

        Debug.LogWarning("OnConsumeFailed: " + message);
    }

    /// <summary>
    /// 課金アイテム購入機能を利用できるかをチェック
    /// </summary>  
    public bool IsBillingSupported()
    {
        return (Eagle.SharedObjectManager.Get(GooglePurchaseEnableKey) != null);
    }

	/// <summary>
	/// 利用可能な商品一覧を要求.
	/// </summary>
	/// <param name="postAction">取得後の処理.</param>
	/// <param name="storeType">ストア種別.</param>
	private void RequestMasterBillingList(Action<string[]> postAction, int storeType)
	{
		var webAPIManager = WebAPIManager.GetInstance();
		var webAPI = webAPIManager.WebAPI;
		webAPI.StartTask(webAPI.Interface.ListBillingsAsync(
			webAPIManager.UserInfo.SelectedCharacterId,
			storeType
		).OnComplete(t => {
			// Only a completed task replaces masterBillingList and forwards its product ids. The
			// retry callback repeats the request with the same arguments.
			if (t.IsCompleted) {

				masterBillingList = t.Result.Billings;
				var list = masterBillingList.ConvertAll(master => master.ProductId);
				postAction(list.ToArray());
			}
		}), () => RequestMasterBillingList(postAction, storeType), true);
	}

	public void RequestPurchase(MasterBillingInfo item)
	{
		// A request made during another billing flow, or for an item that is not purchasable, is
		// dropped without any failure callback.
		if (InBillingProcess) {
			return;
		}

		if (!item.IsPurchaseable()) {
			return;
		}

		GoogleIAB.purchaseProduct(item.ProductId);

		InBillingProcess = true;
	}

    public void StartPurchase()
    {
        // The lineup is fetched only if support has already been reported; the queue is enabled
        // either way.
        RequestMasterBillingList();
        queue.SetConsumeEable();
    }

    #endregion

    #region Private Method, Variables

    const string GooglePublicKey = "YOUR_GOOGLE_PLAY_PUBLIC_KEY";
    const string GooglePurchaseEnableKey = "GooglePurchaseEnable"; 

    private List<MasterBillingInfo> masterBillingList = new List<MasterBillingInfo>();

    private PurchaseQueue<GooglePurchase> queue = new PurchaseQueue<GooglePurchase>();

    /// <summary>
    /// 消費処理を要求.
    /// </summary>
    /// <param name="purchase">Purchase.</param>
    private void RequestConsumeAndroidReceipt(GooglePurchase purchase)
    {
        var webAPIManager = WebAPIManager.GetInstance();
        var webAPI = webAPIManager.WebAPI;
        webAPI.StartTask(webAPI.Interface.ConsumeAndroidReceiptAsync(
            webAPIManager.UserInfo.SelectedCharacterId,
            purchase.originalJson,
            purchase.signature
        ).OnComplete(t => {
            if (t.IsCompleted)
            {
                // For any other status nothing is consumed, and the purchase stays at the head of
                // the queue.
                if (t.Result.Status == 2)
                {
                    GoogleIAB.consumeProduct(t.Result.ProductId);
                    // The paid-point difference must be taken before UserInfo is replaced. For
                    // example, 100 before and 600 after reports 500.
                    Fox.SendPayment(t.Result.UserInfo.PayCp - webAPIManager.UserInfo.PayCp);
                    webAPIManager.UserInfo = t.Result.UserInfo;
                }
            }
        }), () => RequestConsumeAndroidReceipt(purchase), true);
    }

    /// <summary>
    /// 商品一覧を要求.
    /// </summary>
    private void RequestMasterBillingList()
    {
        if (IsBillingSupported()) {
            RequestMasterBillingList(GoogleIAB.queryInventory, 2);
        }
    }

    /// <summary>
    /// 商品一覧が取得できた時に呼ばれるイベント.
    /// </summary>
    /// <param name="productList">Product list.</param>
    private void OnProductListReceived(List<GooglePurchase> purchaseList, List<GoogleSkuInfo> productList)
    {
        productList.ForEach(product => {
            var master = masterBillingList.Find(master_item => (master_item.ProductId == product.productId));
            if (master != null) {
                master.StoreProduct = product;
            }
        });

        if (onBillingLineup != null)
        {
            onBillingLineup(masterBillingList);
        }

        //消費処理開始
        purchaseList.ForEach(purchase => {
            // Unconsumed purchases returned by the inventory query are queued and sent to the
            // server like new ones.
            queue.Add(purchase);
        });
    }

    private void OnPurchaseSucceeded(GooglePurchase purchase)
    {
        // A new store purchase is not consumed here; it waits in the queue until the server has
        // handled its receipt.
        queue.Add(purchase);
    }

    /// <summary>
    /// 消化に成功した時に呼ばれるイベント.
    /// </summary>
    /// <param name="purchase">Purchase.</param>
    private void OnPurchaseCompleted(GooglePurchase purchase)
    {
        //未消費リストから削除
        queue.Pop();
        // The Pop above may already have sent the next queued receipt before this flag is cleared
        // and the callbacks run.
        InBillingProcess = false;

        var masterBilling = masterBillingList.Find(master => (master.ProductId == purchase.productId));
        if (onConsumeComplete != null) {
            onConsumeComplete(masterBilling);
        }
        TrackPurchaseCompleted(masterBilling);
    }

    private static void TrackPurchaseCompleted(MasterBillingInfo masterBilling)
    {
		GoogleAnalytics.Instance.TrackEvent("Shop", "Purchase", Regex.Unescape(masterBilling.Name), masterBilling.StorePrice); 
    }

	#endregion
}
