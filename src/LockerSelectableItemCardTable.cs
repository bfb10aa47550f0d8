/*
 * Lays out pages of item cards in a UITable and caps the page count at 50. AddItemCard first tries
 * active pages in child order, then reactivates hidden pages, and only then instantiates a new
 * page. RemoveAllItemCard empties and hides every page but keeps it for reuse. Awake creates the
 * first page with a null item, so one empty card on it is active from the start.
 */
using UnityEngine;

public class LockerSelectableItemCardTable : MonoBehaviour {

	const int maxPageCount = 50;

    UITable uiTable;

    [SerializeField]
    GameObject itemCardRootPrefab;

    void Awake()
    {
        uiTable = this.gameObject.GetComponent<UITable>();
        // With as many columns as the page cap, all pages fit in a single row.
        uiTable.columns = maxPageCount;
        AddNewPage();
    }

    public void RemoveAllItemCard()
    {
        // Walks the children from last to first, emptying each page before hiding it.
        var last = transform.childCount - 1;
        for (var i = last; 0 <= i; i--)
        {
            var page       = transform.GetChild(i);
            var itemCardRoot = page.gameObject.GetComponent<LockerSelectableItemCardRoot>();
            itemCardRoot.RemoveAllItemCard();
            page.gameObject.SetActive(false);
        }
    }

    public void AddItemCard(Solleren.Eagle.Network.CharacterItemInfo item)
    {
        //active状態でカード数の空きがあったらそのカードroorに追加。
        foreach (Transform page in transform)
        {
            if (page.gameObject.activeInHierarchy == true)
            {
                LockerSelectableItemCardRoot itemCardRoot = page.gameObject.GetComponent<LockerSelectableItemCardRoot>();

                if (itemCardRoot.AddItemCard(item))
                    return;
            }
        }

        //空きがなければ非アクティブのカードroot探して登録
        foreach (Transform page in transform)
        {
            // Pages hidden by RemoveAllItemCard had all their cards deactivated first, so the add
            // goes to their first card.
            if (page.gameObject.activeInHierarchy == false)
            {
                page.gameObject.SetActive(true);
                LockerSelectableItemCardRoot itemCardRoot = page.gameObject.GetComponent<LockerSelectableItemCardRoot>();
                if (itemCardRoot.AddItemCard(item))
                    return;
            }
        }
        
        //さらに空きがなければ新規pageを作る
        AddNewPage(item);

        return;
    }


    void AddNewPage(Solleren.Eagle.Network.CharacterItemInfo item = null)
    {
        // Cap on pages; further items are dropped here without notice.
        if (transform.childCount >= maxPageCount)
            return;

        //空きがなければ新規pageを作る
        GameObject page            = NGUITools.AddChild(transform.gameObject, itemCardRootPrefab);
        LockerSelectableItemCardRoot itemCardRoot = page.GetComponent<LockerSelectableItemCardRoot>();

        if (itemCardRoot.AddItemCard(item))
        {
            // Reposition runs only for newly created pages; reactivated pages keep the positions
            // from the earlier layout.
            uiTable.Reposition();
        }
    }

    /// <summary>
    /// Counts pages currently shown, not cards.
    /// </summary>
    public int CountOfActiveItemCardRoot()
    {
        int i = 0;
        foreach(Transform page in transform)
        {
            if(page.gameObject.activeInHierarchy == true)
                ++i;
        }
        return i;
    }
}
