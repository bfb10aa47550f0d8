/*
 * Arranges item cards across pages of up to twelve cards, reusing hidden pages before creating new
 * ones. The panel calls ResetAllItemCards, then AddItemCard once per item. Each call asks
 * FindAvailableCardRoot for a page with a free slot and records the card by item Id, so selection
 * numbers can later be updated per item. CountOfActiveItemCardRoot reports how many pages are
 * visible.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;

public class ClosetItemCardTable : MonoBehaviour
{
    static readonly int maxPageCount = 34;
    static readonly float PageWidthOffset = 660;
    [SerializeField] GameObject itemCardPagePrefab;
	private UITable uiTable;
	private List<ClosetItemCardPage> pageList;
	private Dictionary<int, SelectableItemCard> itemCardList;

    void Awake()
    {
		uiTable = gameObject.GetComponent<UITable>();
		// With columns set to 34, up to 34 pages are laid out in a single row.
		uiTable.columns = maxPageCount;
		pageList = new List<ClosetItemCardPage>();
		itemCardList = new Dictionary<int, SelectableItemCard>();
    }

	public void ResetAllItemCards()
	{
		pageList.ForEach(page =>
		{
			if (page != null)
			{
				page.ResetItemCards();
				// Pages are hidden rather than destroyed, so FindAvailableCardRoot can reactivate
				// them on the next rebuild.
				page.gameObject.SetActive(false);
			}
		});

		// The map must be cleared here because Dictionary.Add throws on an Id that is already
		// present.
		itemCardList.Clear();
	}

	public void AddItemCard(Solleren.Eagle.Network.CharacterItemInfo characterItem, Action<SelectableItemCard> OnSelectCard, int selectNumber = 0)
	{
		var itemCardRoot = FindAvailableCardRoot();
		if (itemCardRoot == null)
		{
			return;
		}

        SelectableItemCard itemCard = itemCardRoot.AddItemCard(characterItem, OnSelectCard);
        if (itemCard == null)
        {
            return;
        }

        // A selectNumber of 0 marks the card as not selected. Positive values show its position
        // among the selected items.
        itemCard.SelectNumber = selectNumber;
        // Each item Id may be added only once per reset; a second Add with the same Id throws.
        itemCardList.Add(characterItem.Id, itemCard);
	}

	public void UpdateCardSelectNumber(Solleren.Eagle.Network.CharacterItemInfo itemInfo, int selectNumber)
	{
		SelectableItemCard itemCard = null;
        // Ids that have no card, such as items that were never added, are ignored.
        itemCardList.TryGetValue(itemInfo.Id, out itemCard);

        if (itemCard == null)
        {
            return;
        }
        itemCard.SelectNumber = selectNumber;
	}

	public ClosetItemCardPage FindAvailableCardRoot()
	{
		// The last page is checked first, so consecutive adds keep filling the page currently in
		// use.
		ClosetItemCardPage lastpage = pageList.LastOrDefault<ClosetItemCardPage>();
		if (lastpage != null && lastpage.gameObject.activeInHierarchy && !lastpage.IsFull)
		{
			return lastpage;
		}

		foreach (var page in pageList) // 활성화되어 있고, 꽉차지 않은 페이지
		{
			if (page.gameObject.activeInHierarchy && !page.IsFull)
			{
				return page;
			}
		}
		foreach (var page in pageList) // 새로운 페이지 활성화
		{
			if (!page.gameObject.activeInHierarchy)
			{
				page.gameObject.SetActive(true);
				return page;
			}
		}

		// A new page is created only when every existing page is active and full. Reposition then
		// lays it out in the table.
		ClosetItemCardPage page1 = AddNewPage(); // 새로운 페이지 생성
		uiTable.Reposition();
		return page1;
	}

	private ClosetItemCardPage AddNewPage()
	{
		GameObject itemCardPage = NGUITools.AddChild(uiTable.gameObject, itemCardPagePrefab);
		var itemCardPageComponent = itemCardPage.GetComponent<ClosetItemCardPage>();
		pageList.Add(itemCardPageComponent);
		return itemCardPageComponent;
	}

	public int CountOfActiveItemCardRoot()
	{
		int active = 0;

		foreach (var page in pageList)
		{
			if(page.gameObject.activeInHierarchy)
			{
				active++;
			}
		}

		return active;
	}

	public void UpdateCardListSelectable(bool isSellMode)
	{
		pageList.ForEach(page =>
		{
			page.UpdateCardListSelectable(isSellMode);
		});
	}
}
