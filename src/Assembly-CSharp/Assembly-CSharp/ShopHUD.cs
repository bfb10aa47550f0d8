/*
 * Runs the shop screen. On creation it shows a loading overlay, hooks billing events and builds
 * its own header. Once the character's consumable items have loaded, it shows the mode stored
 * under "ShopDefaultMode" and removes the overlay. Each mode switch destroys the current cards and
 * rebuilds them from the inventory list, the item lineup master table or the billing lineup, while
 * the special mode only opens an offer. Buy, sell and use requests from cards run as web API tasks
 * whose completions refresh the cached items, user data and both headers. Destroying the object
 * unhooks billing events, restores the chat layer and runs onDestroy.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Linq;
using Eagle;
using Eagle.UI;
using Solleren.Eagle.Network;

public class ShopHUD : UIBehaviour
{
	/// <summary>
	/// Init is not a real view: Start sets it so that the first OnModeSwitch call never equals the
	/// current mode and returns early.
	/// </summary>
	public enum Mode
	{
		Inventory = 0,
		ItemShop,
		SpecialShop,
		CPShop,
		Init,
	}

	/// <summary>
	/// Read once in Load2DUIObjects; OnDialog moves the header, menu, shop and guild chat onto
	/// dialog sorting layers.
	/// </summary>
	public enum DepthMode
	{
		None = 0,
		OnDialog
	}

	private string status;
	[SerializeField]
	private UICamera camera2D;

	[SerializeField]
	private GameObject headerPrefab;
	[SerializeField]
	private GameObject inventoryItemCardPrefab;
	[SerializeField]
	private GameObject shopItemCardPrefab;
	[SerializeField]
	private GameObject shopCPCardPrefab;
	[SerializeField]
	private GameObject shopSpecialCardPrefab;
	[SerializeField]
	private GameObject transactionLawButtonPrefab;
	[SerializeField]
	private UIButton noahOfferButton;
	[SerializeField]
	private UITable cardTable;
	[SerializeField]
	private UIScrollView draggablePanel;

	[SerializeField]
	private UILabel inventoryTableMessageLabel;
	[SerializeField]
	private UILabel billingTableMessageLabel;

	/// <summary>
	/// Static, so it is shared by every ShopHUD; true from Awake until OnDestroy of the live
	/// instance.
	/// </summary>
	public static bool Opened { get; private set; }
	public Mode CurrentMode { get; private set; }

	/// <summary>
	/// header is this shop's own header; originalHeader is a header that already existed, found by
	/// object name. originalHeader is null when none exists, and both are refreshed after gold or
	/// CP changes.
	/// </summary>
	private HeaderUI header;
	private HeaderUI originalHeader;
	//Card関連
	private List<CharacterItemInfo> itemList;
	/// <summary>
	/// Every card or button currently in cardTable. DeleteAllCardObject destroys them all, and
	/// ReflectBuyItemList expects each one to carry a ShopItemCard.
	/// </summary>
	private List<GameObject> cardObjectList;
	private Vector3 draggablePanelDefaultPos;

	private PurchaseManager purchaseManager;
	private GameObject nowLoadingObject;
	public System.Action onDestroy;

	/// <summary>
	/// OnDestroy also uses this to decide whether the chat's sorting layer must be moved back.
	/// </summary>
	private DepthMode currentDepthMode;
	private GameObject chat;

	private void Awake()
	{
		itemList = new List<CharacterItemInfo>();
		cardObjectList = new List<GameObject>();
		// Recorded before any card exists, so each rebuild can spring the scroll panel back to
		// this position.
		this.draggablePanelDefaultPos = this.draggablePanel.transform.localPosition;
		noahOfferButton.gameObject.SetActive(NoahHandler.Instance.IsOfferEnabled);
		this.InitializePurchaseManager();
		Opened = true;
		// The loading overlay stays until Start's callback has built the first mode.
		this.nowLoadingObject = Instantiate(Resources.Load("UIs/Loading/Loading UI")) as GameObject;
		// Looks up another header by its instantiated clone name; its profile is closed, and it is
		// kept so gold and CP can be refreshed on it too.
		var originalHeaderObject = GameObject.Find("Header UI(Clone)");
		if (originalHeaderObject != null)
		{
			this.originalHeader = originalHeaderObject.GetComponent<HeaderUI>();
			this.originalHeader.CloseProfile();
		}
	}

	private void Start()
	{
		this.cardObjectList = new List<GameObject>();
		this.Load2DUIObjects();
		// The default mode is read but, unlike ShopDepthMode, not unregistered.
		var defaultMode = (ShopHUD.Mode)SharedObjectManager.Get("ShopDefaultMode");
		// Highlights the matching tab buttons before any cards exist.
		ShopModeSwitchButton.ModeSwitch(defaultMode);
		// Without this, a default of Inventory would equal the initial CurrentMode value 0, and
		// OnModeSwitch would build nothing.
		this.CurrentMode = ShopHUD.Mode.Init;
		// Cards are built only after the item list loads, because both the inventory cards and the
		// item shop cards read itemList.
		this.UpdateInventoryItemList(() =>
		{
			OnModeSwitch(defaultMode);
			Destroy(this.nowLoadingObject);
		});
		GoogleAnalytics.Instance.TrackAppview("Shop");
	}

	/// <summary>
	/// Instantiates the shop header under the 2D camera, then moves it onto the sorting layers
	/// chosen by the depth mode. In dialog mode the shop itself and the guild chat are moved as
	/// well.
	/// </summary>
	private void Load2DUIObjects()
	{
		var headerObject = LoadChildUIFromPrefab(camera2D.transform, headerPrefab);
		this.header = headerObject.GetComponent<HeaderUI>();

		var headerPanels = this.header.GetComponentsInChildren<UIPanel>(true);
		var guildChat = FindObjectOfType<GuildChatUI>();
		if (guildChat != null)
		{
			this.chat = guildChat.gameObject;
		}
		// The depth mode is read and then unregistered straight away.
		this.currentDepthMode = (DepthMode)SharedObjectManager.Get("ShopDepthMode");
		SharedObjectManager.Unregister("ShopDepthMode");

		switch (this.currentDepthMode)
		{
			case DepthMode.None:
				DepthDictionary.ChangeSortingLayerAndDepth(headerObject, "Header", "HeaderOnShop");
				DepthDictionary.ChangeSortingLayerAndDepth(headerObject, "Menu", "SubMenuOnShop");
				break;
			case DepthMode.OnDialog:
				DepthDictionary.ChangeSortingLayerAndDepth(headerObject, "Header", "HeaderOnDialog");
				DepthDictionary.ChangeSortingLayerAndDepth(headerObject, "Menu", "SubMenuOnDialog");
				DepthDictionary.ChangeSortingLayerAndDepth(this.gameObject, "Shop", "ShopOnDialog");
				if (guildChat != null)
				{
					DepthDictionary.ChangeSortingLayerAndDepth(this.chat, "Chat", "SubMenuOnDialog");
				}
				break;
		}
	}

	/// <summary>
	/// Billing events are hooked only when billing is supported; otherwise the CP tab shows the
	/// feature-off message instead.
	/// </summary>
	private void InitializePurchaseManager()
	{
		if (PurchaseManager.Instance.IsBillingSupported())
		{
			PurchaseManager.Instance.onPurchaseFailed += this.OnPurchaseFailed;
			PurchaseManager.Instance.onConsumeComplete += this.OnConsumeSucceeded;
			PurchaseManager.Instance.onBillingLineup += this.OnCpLineupReceived;
			// The lineup arrives later through onBillingLineup and is handled by
			// OnCpLineupReceived.
			PurchaseManager.Instance.StartPurchase();
		}
		else
		{
			this.billingTableMessageLabel.text = TextManager.GetString("CP_SHOP_MESSAGE_FEATURE_OFF");
		}
	}

	/// <summary>
	/// Removing handlers that were never added, as when billing is unsupported, does nothing on C#
	/// events.
	/// </summary>
	private void OnDestroy()
	{
		PurchaseManager.Instance.onPurchaseFailed -= this.OnPurchaseFailed;
		PurchaseManager.Instance.onConsumeComplete -= OnConsumeSucceeded;
		PurchaseManager.Instance.onBillingLineup -= OnCpLineupReceived;
		// Moves the chat back from the dialog layer it was given in Load2DUIObjects.
		if (currentDepthMode == DepthMode.OnDialog)
		{
			DepthDictionary.ChangeSortingLayerAndDepth(this.chat, "SubMenuOnDialog", "Chat");
		}
		if (this.onDestroy != null)
		{
			this.onDestroy();
		}
		Opened = false;
	}

	/// <summary>
	/// Destroys every card, empties the list and springs the scroll view back to its Awake position
	/// with strength 100.
	/// </summary>
	private void DeleteAllCardObject()
	{
		this.cardObjectList.ForEach(obj => NGUITools.Destroy(obj));
		this.cardObjectList.Clear();
		SpringPanel.Begin(this.draggablePanel.gameObject, this.draggablePanelDefaultPos, 100);
	}

	/// <summary>
	/// A switch to the mode already shown is ignored; otherwise the new mode is recorded and its
	/// cards are rebuilt.
	/// </summary>
	private void OnModeSwitch(Mode mode)
	{
		if (this.CurrentMode == mode)
		{
			return;
		}

		if (mode == Mode.CPShop)
		{
			DeleteAllCardObject();
		}

		//表示切替予約
		this.CurrentMode = mode;
		this.RecreateCardList(mode);
	}

	/// <summary>
	/// The table is always cleared first. SpecialShop builds no cards and only opens the offer, so
	/// the table stays empty.
	/// </summary>
	private void RecreateCardList(Mode mode)
	{
		this.DeleteAllCardObject();
		switch (mode)
		{
			case Mode.Inventory:
				this.RecreateInventoryItemTable();
				break;
			case Mode.ItemShop:
				this.RecreateShopItemLineupTable();
				break;
			case Mode.SpecialShop:
				NoahHandler.Instance.ShowOffer();
				break;
			case Mode.CPShop:
				this.RecreateCpTable();
				break;
		}
	}

	/// <summary>
	/// Loads the character's items asynchronously and keeps only the consumable ones. It then runs
	/// afterAction, which is how callers chain a rebuild onto fresh data.
	/// </summary>
	private void UpdateInventoryItemList(System.Action afterAction = null)
	{
		CharacterItemInfo.LoadItems((items) =>
		{
			this.itemList = items.FindAll(item => item.IsConsumable());
			if (afterAction != null)
			{
				afterAction();
			}
		});
	}

	#region InventoryItemTable

	/// <summary>
	/// With no consumables it shows the no-item message and builds no cards; otherwise it hides the
	/// message and adds one card per item.
	/// </summary>
	private void RecreateInventoryItemTable()
	{
		if (this.itemList.Count == 0)
		{
			this.inventoryTableMessageLabel.text = TextManager.GetString("INVENTORY_NO_ITEM");
			this.inventoryTableMessageLabel.gameObject.SetActive(true);
			return;
		}
		this.inventoryTableMessageLabel.gameObject.SetActive(false);
		this.itemList.ForEach(item =>
		{
			this.cardObjectList.Add(CreateInventoryItemCard(item));
			// The table is repositioned after each added card, so the layout includes it.
			this.cardTable.Reposition();
		});
	}

	/// <summary>
	/// Each inventory card reports its sell and use taps back to this HUD.
	/// </summary>
	private GameObject CreateInventoryItemCard(CharacterItemInfo item)
	{
		var go = LoadChildUIFromPrefab(this.cardTable.transform, this.inventoryItemCardPrefab);
		var card = go.GetComponent<InventoryItemCard>();
		card.SetItemInfo(item);
		card.onSellRequest += this.OnRequestItemSell;
		card.onUseRequest += this.OnRequestItemUse;
		return go;
	}

	/// <summary>
	/// Sells one unit of the card's item. On success the returned price is added to local gold, the
	/// consumable list is reloaded, the inventory view is rebuilt and both headers redraw gold.
	/// </summary>
	private void OnRequestItemSell(InventoryItemCard card)
	{
		var webApiManager = WebAPIManager.GetInstance();
		var webApi = webApiManager.WebAPI;
		var apiInterface = webApi.Interface;
		var task = apiInterface.SellCharacterItemAsync(webApiManager.UserInfo.SelectedCharacterId, card.ItemInfo.Id, 1)
			.OnComplete(t =>
		{
			if (t.IsCompleted)
			{
				webApiManager.UserInfo.Gold += t.Result.Price;
				this.UpdateInventoryItemList(() => RecreateCardList(Mode.Inventory));
				this.header.OnUpdateGold();
				if (this.originalHeader != null)
				{
					this.originalHeader.OnUpdateGold();
				}
			}
		});
		// The callback passed with the task re-issues the same sell request for this card.
		webApi.StartTask(task, () => this.OnRequestItemSell(card));
	}

	/// <summary>
	/// Uses the card's item and stores the returned character state. It then rebuilds the
	/// inventory, shows a result dialog when the item type has one, and logs the use event.
	/// </summary>
	private void OnRequestItemUse(InventoryItemCard card)
	{
		var webApiManager = WebAPIManager.GetInstance();
		var webApi = webApiManager.WebAPI;
		var apiInterface = webApi.Interface;
		var task = apiInterface.UseCharacterItemAsync(webApiManager.UserInfo.SelectedCharacterId, card.ItemInfo.Id)
			.OnComplete(t =>
		{
			if (t.IsCompleted)
			{
				webApiManager.CharacterInfo = t.Result.CharacterInfo;
				this.UpdateInventoryItemList(() => RecreateCardList(Mode.Inventory));
				this.ItemUseResponseDialog(card.ItemInfo, t.Result);
				GoogleAnalytics.Instance.TrackEvent("Shop", "UseItem", card.ItemInfo.GetItemData().name, 1);
			}
		});
		webApi.StartTask(task, () => this.OnRequestItemUse(card));
	}

	/// <summary>
	/// Only stamina-restore results have a message; every other result type returns without showing
	/// a dialog.
	/// </summary>
	private void ItemUseResponseDialog(CharacterItemInfo item, UseCharacterItemResponse response)
	{
		string message;
		switch ((RESULT_TYPE)item.GetItemData().resultType)
		{
			case RESULT_TYPE.RESTORE_STAMINA:
			case RESULT_TYPE.RESTORE_STAMINA_PERCENT:
				message = TextManager.GetString("ITEM_SHOP_USE_STAMINA");
				break;
			default:
				return; //use dialog is not supported
		}

		YesNoDialogPanel.CreateDialog(this.camera2D.transform,
			message, 
			TextManager.GetString("ITEM_SHOP_USE_TITLE"), 
			YesNoDialogPanel.DIALOG_TYPE.YES_ONLY);
	}
	#endregion

	#region ShopItemTable
	/// <summary>
	/// Builds one card for each master-data lineup entry whose shop_type is 1.
	/// </summary>
	private void RecreateShopItemLineupTable()
	{
		var table = MasterDataManager.Instance.Get<ItemLineupTable>();
		table.All().ForEach(lineup =>
		{
			if (lineup.shop_type == 1) //1:アイテム
			{
				this.cardObjectList.Add(CreateShopItemCard(lineup));
				this.cardTable.Reposition();
			}
		});
	}

	private GameObject CreateShopItemCard(ITEM_LINEUP_DATA data)
	{
		var go = LoadChildUIFromPrefab(this.cardTable.transform, shopItemCardPrefab);
		var card = go.GetComponent<ShopItemCard>();
		// Find returns null when the character owns none of this item, and the card receives that
		// null.
		var characterItem = itemList.Find(item => item.GetItemData().code == data.master_item_code);
		card.SetItemLineupInfo(data, characterItem);
		card.onBuyRequest += this.OnRequestItemLineupBuy;
		return go;
	}

	/// <summary>
	/// Buys the lineup entry using its code and CP price. The server result replaces UserInfo and
	/// CharacterInfo wholesale before the dialogs read them.
	/// </summary>
	private void OnRequestItemLineupBuy(ShopItemCard card)
	{
		var webApiManager = WebAPIManager.GetInstance();
		var webApi = webApiManager.WebAPI;
		var apiInterface = webApi.Interface;
		var task = apiInterface.BuyShopItemAsync(webApiManager.UserInfo.SelectedCharacterId, card.data.code, card.data.cp)
			.OnComplete(t =>
			{
				if (t.IsCompleted)
				{
					WebAPIManager.GetInstance().UserInfo = t.Result.UserInfo;
					WebAPIManager.GetInstance().CharacterInfo = t.Result.CharacterInfo;
					var item = MasterDataManager.Instance.GetItemData(card.data.master_item_code);

					// Items with result type 10 use the storage-extension text, formatted with the
					// amount bought and the new MaxStorage from the CharacterInfo just stored.
					if (item.resultType == 10)
					{
						YesNoDialogPanel.CreateDialog(this.camera2D.transform,
							TextManager.Format("ITEM_SHOP_BUY_AFTER_MESSAGE_STORAGE_EXTENSION", card.data.amount, WebAPIManager.GetInstance().CharacterInfo.MaxStorage),
							TextManager.GetString("ITEM_SHOP_BUY_TITLE_STORAGE_EXTENSION"),
							YesNoDialogPanel.DIALOG_TYPE.YES_ONLY);
					}
					else
					{
						YesNoDialogPanel.CreateDialog(this.camera2D.transform,
							TextManager.Format("ITEM_SHOP_BUY_AFTER_MESSAGE", card.data.name),
							TextManager.GetString("ITEM_SHOP_BUY_TITLE"),
							YesNoDialogPanel.DIALOG_TYPE.YES_ONLY);
					}
					// Owned counts on the visible cards are updated in place rather than rebuilt.
					this.ReflectBuyItemList(t.Result.CharacterItems);
					GoogleAnalytics.Instance.TrackEvent("Shop", "BuyItem", item.name, card.data.amount);
					this.UpdateHeaderCP();
				}
			});
		webApi.StartTask(task, () => this.OnRequestItemLineupBuy(card));
	}

	/// <summary>
	/// This shop's header always redraws CP, and the other header does too when one was found.
	/// </summary>
	private void UpdateHeaderCP()
	{
		this.header.OnUpdateCP();
		//OnDialogの場合はshopのheaderを取得してるので
		if (this.originalHeader != null)
		{
			this.originalHeader.OnUpdateCP();
		}
	}

	/// <summary>
	/// Runs only while the item shop is still shown. It replaces itemList with the consumables from
	/// the purchase result and hands each card its matching item, or null when there is none.
	/// </summary>
	private void ReflectBuyItemList(List<CharacterItemInfo> buyItems)
	{
		if (this.CurrentMode != Mode.ItemShop)
		{
			return;
		}
		this.itemList = buyItems.FindAll(item => item.IsConsumable());
		this.cardObjectList.ForEach(cardObj =>
		{
			var card = cardObj.GetComponent<ShopItemCard>();
			var characterItem = itemList.Find(item => item.GetItemData().code == card.data.master_item_code);
			card.UpdateInfo(characterItem);
		});
	}

	#endregion

	#region CPShopTable

	/// <summary>
	/// The transaction law button is added first, so it leads the table and is destroyed with the
	/// cards on the next rebuild. After it comes one card per purchasable billing entry.
	/// </summary>
	private void RecreateCpTable()
	{
		this.CreateTransactionLawButton();
		PurchaseManager.Instance.GetPurchaseableList().ForEach(master =>
		{
			if (master.IsPurchaseable())
			{
				this.cardObjectList.Add(CreateCpCard(master));
				this.cardTable.Reposition();
			}
		});
	}

	private GameObject CreateCpCard(MasterBillingInfo item)
	{
		var go = LoadChildUIFromPrefab(this.cardTable.transform, shopCPCardPrefab);
		var card = go.GetComponent<ShopCpCard>();
		card.SetItemInfo(item);
		card.onBuyRequest += this.OnRequestCpBuy;
		return go;
	}

	/// <summary>
	/// If no entry is purchasable, the message label shows the no-lineup text; otherwise the label
	/// is hidden. The lineup can arrive after the CP tab is already open, so that tab is rebuilt
	/// here; in any other mode the CP cards are built only on the next switch.
	/// </summary>
	private void OnCpLineupReceived(List<MasterBillingInfo> lineupList)
	{
		//Release登録分の確認
		if (lineupList.FindAll(lineup => lineup.IsPurchaseable()).Count <= 0)
		{
			this.billingTableMessageLabel.text = TextManager.GetString("CP_SHOP_MESSAGE_LINEUP_NONE");
		}
		else
		{
			this.billingTableMessageLabel.gameObject.SetActive(false);
		}

		if (this.CurrentMode == Mode.CPShop)
		{
			this.DeleteAllCardObject();
			this.RecreateCpTable();
		}
	}

	/// <summary>
	/// The purchase itself is left to PurchaseManager. Success comes back through onConsumeComplete
	/// and failure through onPurchaseFailed.
	/// </summary>
	private void OnRequestCpBuy(ShopCpCard card)
	{
		PurchaseManager.Instance.RequestPurchase(card.Item);
	}

	/// <summary>
	/// The store's message is only logged; the user sees a fixed failure text.
	/// </summary>
	private void OnPurchaseFailed(string message)
	{
		YesNoDialogPanel.CreateDialog(this.camera2D.transform,
					TextManager.GetString("CP_SHOP_BUY_FAILED"),
					TextManager.GetString("CP_SHOP_BUY_TITLE"),
					YesNoDialogPanel.DIALOG_TYPE.YES_ONLY);
		Debug.LogWarning("OnPurchaseFailed: " + message);
	}

	private void OnProductListFailed(string message)
	{
		Debug.LogWarning("OnProductListFailed: " + message);
	}

	private void OnConsumeFailed(string message)
	{
		Debug.LogWarning("OnConsumeFailed: " + message);
	}

	/// <summary>
	/// Runs after a purchase is consumed. It shows the unescaped product name and refreshes CP in
	/// both headers. It then reports the product id and store price to Facebook and AppsFlyer as
	/// one unit in TWD.
	/// </summary>
	private void OnConsumeSucceeded(MasterBillingInfo masterBilling)
	{
		var dialog = YesNoDialogPanel.CreateDialog(this.camera2D.transform,
			TextManager.Format("CP_SHOP_BUY_AFTER_MESSAGE", Regex.Unescape(masterBilling.Name)),
			TextManager.GetString("CP_SHOP_BUY_TITLE"),
                    
			YesNoDialogPanel.DIALOG_TYPE.YES_ONLY);
		this.UpdateHeaderCP();

		// Facebook決済イベントログに送信
		string productId = masterBilling.ProductId;
		float price = masterBilling.StorePrice;

		Dictionary<string, object> Parameters = new Dictionary<string, object>();
		Parameters["ProductId"] = masterBilling.ProductId;
		FB.AppEvents.LogPurchase(price, "TWD", Parameters);

		// AppsFlyer支払いイベント送信
		Dictionary<string, string> eventValues = new Dictionary<string, string>();
		eventValues.Add("af_content_id", productId);
		eventValues.Add("af_currency", "TWD");
		eventValues.Add("af_revenue", price.ToString());
		eventValues.Add("af_quantity", "1");
		AppsFlyer.trackRichEvent("af_purchase", eventValues);
	}

	private void CreateTransactionLawButton()
	{
		this.cardObjectList.Add(LoadChildUIFromPrefab(this.cardTable.transform, this.transactionLawButtonPrefab));
	}
	#endregion

	#region Button Events
	/// <summary>
	/// Destroying the HUD triggers OnDestroy, which unhooks billing events and runs onDestroy.
	/// </summary>
	private void OnPressReturnButton()
	{
		Destroy(this.gameObject);
	}

	private void OnClickNoahButton()
	{
		NoahHandler.Instance.ShowOffer();
	}
#endregion
	//Welsazaを表示するか確認
	private void ShowWelsaza()
	{
		// Each entry of the WelsazaPayCp feature flags is treated as a CP threshold. The server
		// total is requested only when some threshold is above the one last stored in prefs.
		var PayCp = EnabledFeatures.Instance.GetFeatureFlagsInfo("WelsazaPayCp");
		if (PayCp.Any(flagsCp => flagsCp > PlayerPrefsManager.GetInt<PlayerPrefsManager.UserKey>(PlayerPrefsManager.UserKey.WelsazaPayCp)))
		{
			this.RequestUserTotalPayCp();
		}
	}
	
	//累計課金額を比較
	private void CheckCurrentTotalPayCp(int totalPayCp)
	{
		// Keeps thresholds above the stored one and at or below the total. For example, thresholds
		// 1000, 5000 and 10000 with 1000 stored and a total of 6000 leave only 5000.
		var valuableList = EnabledFeatures.Instance.GetFeatureFlagsInfo("WelsazaPayCp").
			Where(flagsCp => flagsCp > PlayerPrefsManager.GetInt<PlayerPrefsManager.UserKey>(PlayerPrefsManager.UserKey.WelsazaPayCp)).
			Where(flagsCp => flagsCp <= totalPayCp).ToArray();
		// The largest threshold reached is stored (5000 in the example), so reaching several
		// levels at once gives a single dialog.
		if (valuableList.Any())
		{
			//表示回数は最大の値
			PlayerPrefsManager.SetInt<PlayerPrefsManager.UserKey>(PlayerPrefsManager.UserKey.WelsazaPayCp, valuableList.Max());
			WelsazaDialog.ShowDialog();
		}
	}
	//累計課金額をリクエスト
	private void RequestUserTotalPayCp()
	{
		// Fetches the server's total paid CP and compares it against the thresholds when the task
		// completes.
		var webApiManager = WebAPIManager.GetInstance();
		var webApi = webApiManager.WebAPI;
		var apiInterface = webApi.Interface;
		var task = apiInterface.GetUserTotalPayCpAsync()
			.OnComplete(t =>
			{
				if (t.IsCompleted)
				{
					this.CheckCurrentTotalPayCp(t.Result.TotalPayCp);
				}
			});
		webApi.StartTask(task, () => this.RequestUserTotalPayCp());
	}

	/// <summary>
	/// Stores the SNS activation value in status and returns true only when that value is exactly
	/// "Google" or "Facebook".
	/// </summary>
	private bool ActivationCheck() {
		this.status = PlayerPrefsManager.GetString<PlayerPrefsManager.AppKey>(PlayerPrefsManager.AppKey.SnsActivation);

		if (this.status != "Google" && this.status != "Facebook") {
			return false;
		} else {						
			return true;
		}        
	}
	private void RedirectActivation() {
		SceneSelector.LoadActivation();
	}
}
