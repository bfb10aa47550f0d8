/*
 * Wraps the locker item list: Awake finds the pager panel and the card table by child path,
 * collects the tweeners on this object and calls Hide, so the list starts tweened out. Show plays
 * the tweeners forward and Hide plays them back. The remaining public methods pass calls through
 * to the pager or the card table.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public class LockerSelectableItemListRoot : Eagle.UI.UIBehaviour
{
    GameObject itemListPanelObj;
    [SerializeField] LockerSelectableItemListPanel itemListPanel;

    GameObject itemCardTableObj;
    [SerializeField] LockerSelectableItemCardTable itemCardTable;

    UIScrollView draggablePanel;

    [SerializeField] UITweener[] tweeners;

    void Awake()
    {
        itemListPanelObj = this.transform.FindChild("ItemList Panel").gameObject;
        itemListPanel    = itemListPanelObj.GetComponent<LockerSelectableItemListPanel> ();

        itemCardTableObj = this.transform.FindChild("ItemListDraggable Panel/ItemCard Table").gameObject;
        itemCardTable    = itemCardTableObj.GetComponent<LockerSelectableItemCardTable> ();

        draggablePanel   = GetComponentInChildren<UIScrollView>();

        // Replaces any inspector-assigned tweeners with the ones on this object.
        tweeners         = this.gameObject.GetComponents<UITweener> ();

        Hide();
    }

    public void Show()
    {
        foreach (var t in tweeners)
        {
            t.Play(true);
        }
        StartCoroutine(ResetItemList());
    }

    IEnumerator ResetItemList()
    {
        // Loops once per frame until no tweener is still enabled, and does nothing further after
        // that.
        while (!tweeners.All(t => t.enabled == false))
        {
            yield return new WaitForEndOfFrame();
        }
    }

    public void Hide()
    {
        foreach (var t in tweeners)
        {
            t.Play(false);

        }
    }

    public void SetItemListPanelPager(int nowPage, int maxPage)
    {
        itemListPanel.SetItemListPanelPager (nowPage, maxPage);
    }

    public void RemoveAllItemCard()
    {
        // Activating the table first makes Unity run its Awake, if it has not yet run, before its
        // pages are cleared.
        itemCardTableObj.SetActive(true);
        itemCardTable.RemoveAllItemCard();
    }

    public void AddItemCard(Solleren.Eagle.Network.CharacterItemInfo item)
    {
        itemCardTable.AddItemCard(item);
    }

	public int CountOfActiveItemCardRoot()
	{
		return itemCardTable.CountOfActiveItemCardRoot();
	}
}
