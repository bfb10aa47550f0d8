/*
 * Spreads item cards over a pool of page objects laid out by a UITable. Each new card goes to a
 * page chosen by FindAvailableCardRoot, which may reuse a hidden page or instantiate a new one
 * from the prefab. The resulting card is also indexed by item Id so UpdateItemCard can refresh it
 * later. Clearing empties and hides pages instead of destroying them, so they are reused. Awake
 * must run first because it creates pageList.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using Solleren.Eagle.Network;

public class Composition2ItemCardTable : MonoBehaviour {

	private const int maxPageCount = 45;
	private const int preCreatePageCount = 10;

	private UITable uiTable;
	private Vector3 basePosition;
	private List<Composition2ItemCardRoot> pageList;
	[SerializeField]
	private GameObject itemCardRootBase;
	
	/// <summary>
	/// Keyed by CharacterItemInfo.Id; emptied only by RemoveAllItemCardRoot.
	/// </summary>
	private Dictionary<int, SelectableItemCard> itemCardList = new Dictionary<int, SelectableItemCard>();
	
	void Awake () {
		uiTable = gameObject.GetComponent<UITable>();
		// Lets the table place up to 45 pages side by side before it wraps to a new row.
		uiTable.columns = maxPageCount;
		
		pageList = new List<Composition2ItemCardRoot>();
	}

	public void RemoveAllItemCardRoot() {
		pageList.ForEach(page => {
			if (page != null) {
				page.RemoveAllItemCard();
				page.gameObject.SetActive(false);
			}
		});
		itemCardList.Clear();
	}

	/// <summary>
	/// Search order: the last page if it is active with room, then the first active page with room,
	/// then the first hidden page (reactivated), then a newly created page.
	/// </summary>
	Composition2ItemCardRoot FindAvailableCardRoot() {
		Composition2ItemCardRoot lastPage = pageList.LastOrDefault() as Composition2ItemCardRoot;
		if (lastPage != null && lastPage.gameObject.activeInHierarchy && !lastPage.IsFull) {
			return lastPage;
		}

		foreach (Composition2ItemCardRoot page in pageList) {
			if (page.gameObject.activeInHierarchy) {
				var nowPage = page as Composition2ItemCardRoot;
				if (nowPage.IsFull) {
					continue;
				} else {
					return nowPage;
				}
			}
		}

		foreach (Composition2ItemCardRoot page in pageList) {
			if (!page.gameObject.activeInHierarchy) {
				page.gameObject.SetActive(true);
				var nowPage = page as Composition2ItemCardRoot;
				return nowPage;
			}
		}
		Composition2ItemCardRoot newPage = AddNewPage();
		return newPage;
	}
	Composition2ItemCardRoot AddNewPage() {
		Composition2ItemCardRoot itemCardRoot = NGUITools.AddChild(gameObject, itemCardRootBase).GetComponent<Composition2ItemCardRoot>();
		pageList.Add(itemCardRoot);
		// Repositions after every addition, so PreCreatePages repositions the table ten times.
		uiTable.Reposition();
		return itemCardRoot;
	}

	public void PreCreatePages() {
		for (int i=0; i<preCreatePageCount; i++) {
			AddNewPage();
		}
	}
	public void AddItemCard(CharacterItemInfo characterItem, int selectedIndex, int baseSkillCode, int baseAttachPoint, bool isBaseSelecting, bool costOver, Composition2HUD.eENCHANTSTATE state = Composition2HUD.eENCHANTSTATE.Normal, int baseLevel = -1, int baseRarity = -1) {
		Composition2ItemCardRoot itemCardRoot = FindAvailableCardRoot();
		if(itemCardRoot == null){
			return;
		}
		SelectableItemCard selectableItemCard = itemCardRoot.AddItemCard(characterItem, selectedIndex, baseSkillCode, baseAttachPoint, isBaseSelecting, costOver, state, baseLevel, baseRarity);
		if(selectableItemCard != null) {
			// Dictionary.Add throws for an Id already present, so each item may be added only once
			// between clears.
			itemCardList.Add(characterItem.Id, selectableItemCard);
		}
	}

	public void UpdateItemCard(CharacterItemInfo characterItem, int selectedIndex, int baseSkillCode, bool isBaseSelecting, bool costOver, Composition2HUD.eENCHANTSTATE state = Composition2HUD.eENCHANTSTATE.Normal, int baseLevel = -1, int baseRarity = -1){
		SelectableItemCard selectableItemCard = null;
		itemCardList.TryGetValue(characterItem.Id, out selectableItemCard);

		// An Id that was never added, or was cleared, is ignored silently.
		if(selectableItemCard == null) {
			return;
		}
		selectableItemCard.UpdateItemParams(characterItem, selectedIndex, baseSkillCode, isBaseSelecting, costOver, state, baseLevel, baseRarity);
	}

	public int CountOfActiveItemCardRoot () {
		int count = 0;
		foreach(Composition2ItemCardRoot pageRoot in pageList) {
			// activeInHierarchy also requires every parent to be active, so this returns 0 while
			// the table itself is hidden.
			if(pageRoot.gameObject.activeInHierarchy) {
				count++;
			}
		}
		return count;
	}
}
