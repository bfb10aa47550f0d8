using UnityEngine;
using System.Collections.Generic;
using Solleren.Eagle.Network;

/// <summary>
/// アイテムカード一覧の１ページ
/// </summary>
public class Composition2ItemCardRoot : MonoBehaviour {

	private const int maxItemCardCount = 9;

	[SerializeField]
	private GameObject itemCardBase;

	private UIGrid uiGrid;
	private List<SelectableItemCard> itemCards = new List<SelectableItemCard>();

	void Awake () {
		uiGrid = gameObject.GetComponent<UIGrid>();
	}

	public bool IsFull {
		get { return itemCards.Count >= maxItemCardCount; }
	}

	public SelectableItemCard AddItemCard(CharacterItemInfo characterItem, int selectedIndex, int baseSkillCode, int baseAttachPoint, bool isBaseSelecting, bool costOver, Composition2HUD.eENCHANTSTATE state, int baseLevel, int baseRarity) {
		if (IsFull) {
			return null;
		}
		GameObject go = NGUITools.AddChild(gameObject, itemCardBase);
		go.name = "ItemCard" + characterItem.Id;
		SelectableItemCard itemCard = go.GetComponent<SelectableItemCard>();
		itemCard.SetItemParams(characterItem, selectedIndex, baseSkillCode, isBaseSelecting, costOver, state, baseLevel, baseRarity);
		itemCard.UpdateAttachPointUI(baseAttachPoint);
		itemCards.Add(itemCard);
		uiGrid.Reposition();
		return itemCard;
	}

	public void RemoveAllItemCard() {
		itemCards.ForEach(itemCard => {
			itemCard.gameObject.SetActive(false);
			Destroy(itemCard.gameObject);
		});
		itemCards.Clear();
	}
}
