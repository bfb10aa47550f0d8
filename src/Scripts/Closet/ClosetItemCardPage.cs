/*
 * Holds a fixed pool of twelve item cards per page, created hidden in Awake and shown one at a
 * time as items are assigned. usingCardCount tracks how many cards are handed out, IsFull reports
 * that to the table, and ResetItemCards returns the whole pool for reuse.
 */
using UnityEngine;
using System;

public class ClosetItemCardPage : MonoBehaviour
{
	private const int maxCardCount = 12;
	private int usingCardCount;
	[SerializeField] GameObject itemCardPrefab;
	private System.Collections.Generic.List<SelectableItemCard> itemCards;

	public bool IsFull { 	get { return usingCardCount >= maxCardCount; } }

    void Awake()
    {
		// All cards are created up front, so AddItemCard reuses them instead of instantiating one
		// per item.
		itemCards = new System.Collections.Generic.List<SelectableItemCard>();
		for (int i = 0; i < maxCardCount; i++)
		{
			GameObject itemCard = NGUITools.AddChild( gameObject, itemCardPrefab ) as GameObject;
			itemCard.gameObject.SetActive(false);
			itemCards.Add(itemCard.GetComponent<SelectableItemCard>());
		}
    }

	public SelectableItemCard AddItemCard(Solleren.Eagle.Network.CharacterItemInfo item, System.Action<SelectableItemCard> OnSelectCard)
	{
		foreach (SelectableItemCard card in itemCards)
		{
			// A hidden card is a free slot. The first one in pool order is taken, so cards fill in
			// creation order.
			if (!card.gameObject.activeInHierarchy)
			{
				card.gameObject.SetActive(true);
				card.SetSelectableItemCard(item);
				// Handlers are added with +=, so ResetItemCards must clear onClick before a card
				// is reused, or one click would fire several handlers.
				card.onClick += OnSelectCard;
				usingCardCount++;
				return card;
			}
		}

		// Null means all twelve cards are in use.
		return null;
	}

	public void ResetItemCards()
	{
		foreach (SelectableItemCard card in itemCards)
		{
			card.gameObject.SetActive(false);
			card.onClick = null;
		}

		usingCardCount = 0;
	}

	public void UpdateCardListSelectable(bool isSellMode)
	{
		itemCards.ForEach(card =>
		{
			// In sell mode, only cards holding an item follow that item's Saleable result. Cards
			// without an item, and every card outside sell mode, stay selectable.
			if(isSellMode == true && card.ItemInfo != null)
			{
				card.Selectable = (card.ItemInfo.Saleable());
			}
			else
			{
				card.Selectable = true;
			}
		});
	}
}
