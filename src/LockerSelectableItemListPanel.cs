/*
 * Shows the item list's page indicator as "current/total", taking the label from the "Page Label"
 * child in Awake and starting at 1/1.
 */
using UnityEngine;

public class LockerSelectableItemListPanel : Eagle.UI.UIBehaviour
{
    GameObject pagerObj;
    [SerializeField] UILabel pagerLabel;

    void Awake ()
    {
        pagerObj   = this.transform.FindChild("Page Label").gameObject;
        pagerLabel = pagerObj.GetComponent<UILabel> ();

        SetItemListPanelPager(1, 1);
	}

    public void SetItemListPanelPager(int nowPage, int maxPage)
    {
        pagerLabel.text = nowPage.ToString() + "/" + maxPage.ToString();
    }
}
