/*
 * Lists the character's equipment as cards and lets the player lock items or pick up to ten to
 * sell. Items load from the server, then RebuildItemCardList filters and sorts them, refills the
 * card table with selected items first, and updates selectability and the storage count; sort and
 * filter changes repeat that rebuild. The mode set by OnChangeSellMode or OnChangeLockMode decides
 * what a card click does: toggle the card in selectedItemList and update the three price totals,
 * or ask the server to switch its lock. A sale goes through a confirm dialog, a server request, an
 * update of the stored currencies and a rebuild, and then raises onItemsSold.
 */
using UnityEngine;
using Eagle;
using Eagle.UI;
using System.Collections.Generic;
using Solleren.Eagle.Network;
using System;

public class ClosetItemSelectPanel : MonoBehaviour
{
	public enum Mode
	{
		None,
		Lock,
		Sell,
	}

	/// <summary>
	/// Assigned by ClosetHUD after instantiation. Mode changes write their hints to it.
	/// </summary>
	public ClosetHintLabel closetHintLabel;
	/// <summary>
	/// Upper bound on selectedItemList. SelectSellCard refuses further picks once this count is
	/// reached.
	/// </summary>
	private static readonly int SellMaxNumOnce = 10;


	[SerializeField] private GameObject selectableItemCardPrefab;
    [SerializeField] private GameObject itemCardPagePrefab;
	[SerializeField] private GameObject sellConfirmDialogPrefab;

	[SerializeField] private UIScrollView itemListDraggablePanel;
	[SerializeField] private GameObject emptyIcon;

	[SerializeField] private ItemSortButton sort;
    [SerializeField] private ItemFilterButton filter;
    
    [SerializeField] private UISprite modeFlagSprite;
    [SerializeField] private GameObject lockModePanel;
    [SerializeField] private GameObject sellModePanel;
    [SerializeField] private UILabel totalPriceLabel;
    [SerializeField] private UILabel totalPlatinumPriceLabel;
    [SerializeField] private UILabel totalGoldTeePriceLabel;
    [SerializeField] private UILabel pageLabel;
    [SerializeField] private GameObject sellModeButtonFrame;
    [SerializeField] private GameObject lockModeButtonFrame;
    [SerializeField] private UILabel itemCountLabel;
    [SerializeField] private ClosetItemCardTable itemCardTable;

	List<CharacterItemInfo> itemList;
	List<CharacterItemInfo> filteredItemList;
	List<CharacterItemInfo> selectedItemList;
    /// <summary>
    /// Starts as None, in which OnSelectCard ignores clicks until a mode button is pressed.
    /// </summary>
    private Mode mode = Mode.None;
    
    /// <summary>
    /// Invoked after a successful sale. ClosetHUD uses it to refresh the gold header.
    /// </summary>
    public Action onItemsSold;
    
    private float gridWidth = 0;
    private float gridCenterOffset = 0;

    void Start()
    {
		selectedItemList = new List<CharacterItemInfo>();
		LoadCharacterItemList();
		sort.onSelectSort += OnChangeSelectSort;
		filter.onSelectFilter += OnChangeFilter;
		// The page prefab's collider width and centre are read once, so Update can turn the scroll
		// position into a page index.
		gridWidth = itemCardPagePrefab.GetComponent<UnityEngine.BoxCollider>().size.x;
		gridCenterOffset = itemCardPagePrefab.GetComponent<UnityEngine.BoxCollider>().center.x;
    }

    void Update()
    {
        // Example with width 600 and centre 0: a scroll x of -900 gives (900 + 300) / 600 = 2, and
        // x = 0 gives 0. The first page is therefore index 0, and the added half width switches
        // pages at the halfway point.
        int pageNum = (int)(((-itemListDraggablePanel.transform.localPosition.x - gridCenterOffset + (gridWidth / 2)) / gridWidth));
        ChangePageNumber(pageNum);
    }

    public void LoadCharacterItemList()
    {
		CharacterItemInfo.LoadItems((items) =>
		{
			if (itemList != null && itemList.Count > 0)
			{
				itemList.Clear();
			}
			if (filteredItemList != null && filteredItemList.Count > 0)
			{
				filteredItemList.Clear();
			}

			// Only items whose IsEquipment is true are kept, and they replace any previous list.
			itemList = items.FindAll((item) => item.IsEquipment());
			ImageLoader.LoadItemIcons(itemList);

			RebuildItemCardList();
			// The loading overlay closes only once the cards have been built.
			SceneSelector.CloseNowLoading();
		});
	}

	private void RebuildItemCardList()
	{
		// Order matters here: the filtered list must exist before cards are recreated, and cards
		// must exist before selectability is applied to them.
		UpdateFilteredItemList();
		RecreateCharacterItemList();
		UpdateCardListSelectable();
		UpdateItemCount();
	}

	private void RecreateCharacterItemList()
	{
		itemCardTable.ResetAllItemCards();

        int number = 1;
        // Selected items go first, numbered 1, 2, 3 in selection order, so they sit at the front
        // of the table whatever the sort.
        selectedItemList.ForEach (info => itemCardTable.AddItemCard(info, OnSelectCard, number++));

		filteredItemList.ForEach(item =>
		{
			// Selected items are skipped here because they already have cards, and a repeated Id
			// would make the table's Add throw.
			if (!selectedItemList.Exists(info => info == item))
			{
				itemCardTable.AddItemCard(item, OnSelectCard);
			}
		});
		// The empty icon shows when no page is active, that is, when neither list produced a card.
		emptyIcon.SetActive(itemCardTable.CountOfActiveItemCardRoot() <= 0);
		SetTotalPrice(GetGoldTotalSellPrice());

		itemListDraggablePanel.ResetPosition();
	}
	
	private void UpdateFilteredItemList()
	{
        // Filtering happens before sorting, and both use the current button selections.
        List<CharacterItemInfo> filteredList = CharacterItemInfo.Filter (itemList, filter.SelectType);
        filteredItemList = CharacterItemInfo.Sort(filteredList, sort.SelectType);
	}
	
    #region mode
    public void OnChangeSelectSort(CharacterItemInfo.SortType type)
    {
        RebuildItemCardList();
    }    
    public void OnChangeFilter(CharacterItemInfo.FilterType type)
    {
        RebuildItemCardList();
    }
    
	public void OnChangeSellMode()
	{
		mode = Mode.Sell;
		sellModePanel.SetActive(true);
		lockModePanel.SetActive(false);

		sellModeButtonFrame.SetActive(true);
		lockModeButtonFrame.SetActive(false);

		modeFlagSprite.spriteName = "Slae Flag";
        closetHintLabel.ChangeHint("CLOSET_HINT_SELL");
		UpdateCardListSelectable();
		itemListDraggablePanel.ResetPosition();
	}

	public void OnChangeLockMode()
	{
		mode = Mode.Lock;
		sellModePanel.SetActive(false);
		lockModePanel.SetActive(true);
		
		sellModeButtonFrame.SetActive(false);
		lockModeButtonFrame.SetActive(true);
		
		modeFlagSprite.spriteName = "Lock Flag";
		closetHintLabel.ChangeHint("CLOSET_HINT_LOCK");
		
        // The count is taken before DeselectAllSell clears the list.
        int before = selectedItemList.Count;
		DeselectAllSell();

        // A rebuild is needed only if something was selected, because selected cards were placed
        // first. It runs only when a sort type other than None is chosen, which restores the
        // sorted order.
        if (before > 0 && sort.SelectType != CharacterItemInfo.SortType.None)
        {
        	RecreateCharacterItemList();
        }

		UpdateCardListSelectable();
		itemListDraggablePanel.ResetPosition();
	}
    #endregion
    
    #region sell
    
    private void SetTotalPrice(int totalPrice)
    {
		totalPriceLabel.text = string.Format("{0}", totalPrice);
    }

	/// <summary>
	/// In None mode neither branch runs, so clicks do nothing.
	/// </summary>
	private void OnSelectCard(SelectableItemCard card)
	{
		switch (mode)
		{
		case Mode.Sell:
			SelectSellCard(card);
			break;
		case Mode.Lock:
			SelectLockCard(card);
			break;
		}
	}

	private void SelectSellCard(SelectableItemCard card)
    {
        // Locked items cannot be picked for sale. Clicking one leaves the current selection
        // unchanged.
        if (card.ItemInfo.Locked == true)
        {
            return;
        }

        // Clicking a selected card removes it and renumbers the rest: A 1, B 2, C 3 with B removed
        // become A 1, C 2.
        if (selectedItemList.Contains(card.ItemInfo))
        {
            card.SelectNumber = 0;
            selectedItemList.Remove(card.ItemInfo);

            int number = 1;
            selectedItemList.ForEach(info => itemCardTable.UpdateCardSelectNumber(info, number++));
        }
        else
        {
			if (selectedItemList.Count >= SellMaxNumOnce)
			{
				return;
			}

			// Equipped items are refused with a notice dialog instead of being added.
			if (card.IsEquipped())
			{
				YesNoDialogPanel.Open(TextManager.GetString("CLOSET_TITLE"), TextManager.GetString("CLOSET_EQUIPPED_WARNING"), null);
				return;
			}

            // New picks take the next number, so numbers always match their position in
            // selectedItemList.
            card.SelectNumber = selectedItemList.Count + 1;
            selectedItemList.Add(card.ItemInfo);
        }

		// All three totals are recomputed from the whole selection after every change.
		SetNewTotalPrice(GetGoldTotalSellPrice(), GetGoldTeeTotalSellPrice(), GetPlatinumTeeTotalSellPrice());
	}

	private void SelectLockCard(SelectableItemCard card)
	{
        WebAPIManager manager = WebAPIManager.GetInstance();
        WebAPI webApi = manager.WebAPI;
        webApi.StartTask(
            webApi.Interface.SwitchLockCharacterEquipmentAsync(manager.CharacterInfo.Id, card.ItemInfo.Id)
            .OnComplete((t) =>
            {
				if (t.IsCompleted)
				{
					// ConvertAll is used only to walk itemList, and its returned list is
					// discarded. The matching item takes the server's lock state, and the clicked
					// card is redrawn from the returned info.
					itemList.ConvertAll((item) =>
					{
						if (item.Id == t.Result.CharacterItemInfo.Id)
						{
							item.Locked = t.Result.CharacterItemInfo.Locked;

							card.SetSelectableItemCard(t.Result.CharacterItemInfo);
						}

						return item;
					});
				}
            })
            , () =>
            {
                // The second callback reissues the same lock request for the same card.
                SelectLockCard(card);
            }
        );
	}

	private int GetSelectTotalSellPrice()
	{
		int sum = 0;
		int sumcounter = 0;
		selectedItemList.ForEach(addedvalue => sumcounter += addedvalue.GetItemData().gold);
		string NewSumCounter = sumcounter.ToString();
		int parsedCounter = int.Parse (NewSumCounter);
		
		sum += parsedCounter;
		return sum;
	}

	private void ConfirmSelectItemSell()
	{
		if (selectedItemList.Count <= 0)
		{
			return;
		}

		// The selection is copied, so the list handed to the dialog and the sale request is not
		// changed by later edits to selectedItemList.
		List<CharacterItemInfo> sellList = new List<CharacterItemInfo>();
		selectedItemList.ForEach(info => sellList.Add(info));

		GameObject dialogObject = UIBehaviour.LoadChildUIFromPrefab(transform.parent, sellConfirmDialogPrefab);
		ItemSellConfirmDialog itemSellConfirmDialog = dialogObject.GetComponent<ItemSellConfirmDialog>();
		itemSellConfirmDialog.SetItemList(sellList);
		// Each before/after pair is the player's current Gold, Ep or RareEp, and that amount plus
		// the matching total for the selection.
		itemSellConfirmDialog.SetSellPrice(
			WebAPIManager.GetInstance().UserInfo.Gold, WebAPIManager.GetInstance().UserInfo.Gold + GetGoldTotalSellPrice(),
			WebAPIManager.GetInstance().UserInfo.Ep, WebAPIManager.GetInstance().UserInfo.Ep + GetGoldTeeTotalSellPrice(),
			WebAPIManager.GetInstance().UserInfo.RareEp, WebAPIManager.GetInstance().UserInfo.RareEp + GetPlatinumTeeTotalSellPrice());
		// The sale is sent only when the player confirms. Otherwise the selection stays as it is.
		itemSellConfirmDialog.onOkButton = () => RequestSelectItemSell(sellList);
	}

	private void RequestSelectItemSell(List<CharacterItemInfo> sellList)
	{
		List<int> sellIdList = new List<int>();
		sellList.ForEach (obj => sellIdList.Add (obj.Id));

		WebAPIManager manager = WebAPIManager.GetInstance();
		WebAPI webApi = manager.WebAPI;
		webApi.StartTask(
			webApi.Interface.SellCharacterEquipmentAsync(manager.CharacterInfo.Id, sellIdList)
			.OnComplete((t) => 
			{	
				if (t.IsCompleted)
				{		
					
						Debug.Log (t.Result.Price);
					string resultPriceString = t.Result.Price;
					
					// The response packs three amounts into one string joined by underscores,
					// added in order to Gold, Ep and RareEp: "120_30_2" adds 120, 30 and 2. Parse
					// throws if a part is missing or not a number.
					string[] resultPriceStrings = resultPriceString.Split('_');
					int gold = Int32.Parse(resultPriceStrings[0]);
						int gold2 = Int32.Parse(resultPriceStrings[1]);
						int gold3 = Int32.Parse(resultPriceStrings[2]);
					
					// The equipment info from the response replaces the manager's copy.
					manager.CharacterEquipmentInfo = t.Result.CharacterEquipmentInfo;
						manager.UserInfo.Gold += gold;
						manager.UserInfo.Ep += gold2;
						manager.UserInfo.RareEp += gold3;

					
					// Sold items are removed from the local list by Id, so the list is not
					// reloaded from the server.
					itemList.RemoveAll((item) => sellList.Exists((obj) => obj.Id == item.Id));

					DeselectAllSell();
					// Calling OnChangeFilter rebuilds the cards from the reduced list.
					OnChangeFilter(filter.SelectType);

					if (onItemsSold != null)
					{
						onItemsSold();
					}
				}
			})
			, () =>
			{
				// Reissues the same sale request with the same list.
				RequestSelectItemSell(sellList);
			}
		);
	}

	private void DeselectAllSell()
	{
        // Card numbers are reset to 0 before the list is cleared, while the Ids are still known.
        selectedItemList.ForEach(info => itemCardTable.UpdateCardSelectNumber(info, 0));
		selectedItemList.Clear();
        SetTotalPrice(0);
		totalPlatinumPriceLabel.text = "0";
		totalGoldTeePriceLabel.text = "0";
		totalPriceLabel.text = "0";
	}
	#endregion
	public void ChangePageNumber(int page)
    {
        // Shows the index computed in Update over the number of visible pages, so the first page
        // reads as 0.
        pageLabel.text = string.Format("{0}/{1}", page, itemCardTable.CountOfActiveItemCardRoot());
    }

	private void UpdateCardListSelectable()
	{
		// Sell mode passes true, which makes unsaleable cards unselectable.
		itemCardTable.UpdateCardListSelectable(mode == Mode.Sell);
	}

	private void UpdateItemCount()
	{
		int current = itemList.Count;
		int max = WebAPIManager.GetInstance().CharacterInfo.MaxStorage;
		// The prefix is an NGUI colour tag, and [-] closes it. At or above MaxStorage the count is
		// drawn in ff6e50 instead of white, so 50 of 50 gives "[ff6e50]50[-]/50".
		string prefix = (current >= max) ? "[ff6e50]" : "[ffffff]";
		itemCountLabel.text = string.Format("{0}{1}[-]/{2}", prefix, current, max);
	}

	
	#region 판매금 표시
	/// <summary>
	/// Items with one of the three listed codes add their whole gold value. For all other items,
	/// the gold value's decimal digits are split, and this total takes the leading part: 4 digits
	/// of a 9-digit value or 3 of an 8-digit one. For example, 123456789 adds 1234 and 12345678
	/// adds 123; values of any other length add nothing.
	/// </summary>
	private int GetGoldTotalSellPrice()
	{
		int goldTotalSum = 0;
		int goldTotalSumCounter = 0;
		selectedItemList.ForEach(i =>
		                         	{
		                         		if(i.GetItemData().code == 7204500 || i.GetItemData().code == 7204501 || i.GetItemData().code == 7204502)
		                         		{
		                         			goldTotalSumCounter = 0;
		                         			goldTotalSumCounter += i.GetItemData().gold;
		                         			goldTotalSum += goldTotalSumCounter;
		                         		}
		                         	    
		                         	    else
		                         	    {
		                         			goldTotalSumCounter = 0;
		                         			goldTotalSumCounter += i.GetItemData().gold;
		                         			string NewTotalGoldCounter = goldTotalSumCounter.ToString();
		                         			int GoldTotalCounter = NewTotalGoldCounter.Length;
		                         			if (GoldTotalCounter == 9) {goldTotalSum += int.Parse (NewTotalGoldCounter.Substring (0,4));}
		                         			else if (GoldTotalCounter == 8) {goldTotalSum += int.Parse (NewTotalGoldCounter.Substring (0,3));}
		                         		}
			});
		return goldTotalSum;
	}
	/// <summary>
	/// For items outside the three listed codes, this total takes the middle three digits:
	/// 123456789 adds 567 and 12345678 adds 456. Items with the listed codes add nothing.
	/// </summary>
	private int GetGoldTeeTotalSellPrice()
	{
		int goldteeTotalSum = 0;
		int goldteeTotalSumCounter = 0;
		selectedItemList.ForEach(i =>
		                         {
		                         	if(i.GetItemData().code == 7204500 || i.GetItemData().code == 7204501 || i.GetItemData().code == 7204502)
		                         	{}
		                         	else
		                         	{
		                         		goldteeTotalSumCounter = 0;
		                         		goldteeTotalSumCounter += i.GetItemData().gold;
		                         		string NewTotalGoldteeCounter = goldteeTotalSumCounter.ToString();
		                         		int GoldteeTotalCounter = NewTotalGoldteeCounter.Length;
		                         		if (GoldteeTotalCounter == 9) {goldteeTotalSum += int.Parse (NewTotalGoldteeCounter.Substring (4,3));}
		                         		else if (GoldteeTotalCounter == 8) {goldteeTotalSum += int.Parse (NewTotalGoldteeCounter.Substring (3,3));}
		                         	}
		                         });
		return goldteeTotalSum;
	}
	/// <summary>
	/// This total takes the last two digits: 123456789 adds 89 and 12345678 adds 78. Items with the
	/// listed codes and values of other lengths add nothing.
	/// </summary>
	private int GetPlatinumTeeTotalSellPrice()
	{
		int goldteeTotalSum = 0;
		int goldteeTotalSumCounter = 0;
		selectedItemList.ForEach(i =>
		                         {
		                         	if(i.GetItemData().code == 7204500 || i.GetItemData().code == 7204501 || i.GetItemData().code == 7204502)
		                         	{}
		                         	else
		                         	{
		                         		goldteeTotalSumCounter = 0;
		                         		goldteeTotalSumCounter += i.GetItemData().gold;
		                         		string NewTotalGoldteeCounter = goldteeTotalSumCounter.ToString();
		                         		int GoldteeTotalCounter = NewTotalGoldteeCounter.Length;
		                         		if (GoldteeTotalCounter == 9) {goldteeTotalSum += int.Parse (NewTotalGoldteeCounter.Substring (7,2));}
		                         		else if (GoldteeTotalCounter == 8) {goldteeTotalSum += int.Parse (NewTotalGoldteeCounter.Substring (6,2));}
		                         	}
		                         });
		return goldteeTotalSum;
	}

	/// <summary>
	/// Writes the three totals to their labels. SelectSellCard calls this after each selection
	/// change.
	/// </summary>
	private void SetNewTotalPrice(int goldPrice, int goldTeePrice, int platinumTeePrice)
	{
		totalPriceLabel.text = goldPrice.ToString();
		totalGoldTeePriceLabel.text = goldTeePrice.ToString();
		totalPlatinumPriceLabel.text = platinumTeePrice.ToString();
	}
	#endregion
}
