/*
 * Confirmation dialog for selling. It shows an icon for each item to be sold, a message that
 * depends on rarity, and before and after amounts for three currencies. The panel fills it with
 * SetItemList and SetSellPrice and assigns onOkButton. Yes runs that callback and destroys the
 * dialog; No and the Android back button only destroy it.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using Eagle;
using Solleren.Eagle.Network;

public class ItemSellConfirmDialog : MonoBehaviour
{
    /// <summary>
    /// Items at or above this rarity switch the message to the rare-item warning.
    /// </summary>
    private const int RarityCheckValue = 3;
    [SerializeField] List<GameObject> iconList;
	[SerializeField] private UILabel beforeLabel;
	[SerializeField] private UILabel afterLabel; 
    [SerializeField] private UILabel GoldteeBeforeLabel;
    [SerializeField] private UILabel GoldteeAfterLabel;
    [SerializeField] private UILabel PlatteeBeforeLabel;
    [SerializeField] private UILabel PlatteeAfterLabel;
    [SerializeField] private UILabel checkMessage;

	public System.Action onOkButton;

	public void SetItemList(List<CharacterItemInfo> list)
	{		
		// Icons are filled in list order, so the list must not be longer than iconList; the panel
		// limits it to ten. Slots past the end of the list are left untouched.
		for (int i = 0, size = list.Count; i < size; ++i)
		{
			UpdateItemIcon(iconList[i], list[i]);
		}

        // A single rare item is enough to show the rare message.
        bool containsRareItem = list.Any(i => i.GetItemData().rarity >= RarityCheckValue);
        if (containsRareItem == true)
        {
            checkMessage.text = TextManager.GetString("CLOSET_EXECUTION_MESSAGE_IN_THE_CASE_OF_RARE");
        }
        else
        {
            checkMessage.text = TextManager.GetString("CLOSET_SALE_CONFIRM_MESSAGE");
        }
	}

	public void SetSellPrice(int before, int after, int beforeGoldTee, int afterGoldTee, int beforePlatTee, int afterPlatTee)
	{
		beforeLabel.text = before.ToString();
		afterLabel.text = after.ToString();
        GoldteeBeforeLabel.text = beforeGoldTee.ToString();
        GoldteeAfterLabel.text = afterGoldTee.ToString();
        PlatteeBeforeLabel.text = beforePlatTee.ToString();
        PlatteeAfterLabel.text = afterPlatTee.ToString();
	}
	
	private void UpdateItemIcon(GameObject icon, CharacterItemInfo item)
	{
		icon.SetActive(true);
        // The icon object must contain children with these exact names; otherwise FindChild
        // returns null and GetComponent fails.
        UISprite iconBgSprite = icon.transform.FindChild("Elements Icon Bg").GetComponent<UISprite>();
        UISprite iconRankSprite = icon.transform.FindChild("Elements Icon Rank").GetComponent<UISprite>();
        UITexture iconTexture = icon.transform.FindChild("Elements Item Icon").GetComponent<UITexture>();
        
        iconBgSprite.spriteName = item.GetIconBackgroundSpriteName();
        ImageLoader.LoadItemIcon(item.GetItemData().iconPath, iconTexture);
        // The rank sprite is named by rarity, so rarity 3 uses "Icon Rare3".
        iconRankSprite.spriteName = string.Format ("Icon Rare{0}", item.GetItemData().rarity);
    }

	private void OnYesClick()
	{
		if (onOkButton != null)
		{
			// The callback runs first, then the dialog removes itself in either case.
			onOkButton();
		}

		NGUITools.Destroy(gameObject);
	}

	private void OnNoClick()
	{
		NGUITools.Destroy(gameObject);
	}

	public void OnAndroidBackButton(AndroidBackListener listener)
    {
        // EventReceived is set to true before the dialog closes as if No were pressed.
        listener.EventReceived = true;
        OnNoClick();
    }
}
