/*
 * Fills one present-box row from a PresentItemInfo and reports taps on it. SetPresentItem keeps
 * the present for later clicks and writes the title and description. It then runs one helper per
 * widget group, and each helper reads only the present, plus the last-check ticks for the new
 * mark. Item-type presents use master item data for their name, rarity badge, icon and background,
 * while other types use localized formats and fixed icon paths. Remaining time is measured against
 * the server clock held by the web API manager.
 */
using Solleren.Eagle.Network;
using System.Collections.Generic;
using System;
using UnityEngine;

public class PresentBoxItemCard : MonoBehaviour
{
    [SerializeField] private UISprite newIcon;
    [SerializeField] private UILabel timestampLabel;
    [SerializeField] private UILabel titleLabel;
    [SerializeField] private UILabel itemNameLabel;
    [SerializeField] private UILabel remainingLabel;
    [SerializeField] private UILabel descriptionLabel;
    [SerializeField] private UISprite itemIconBackground;
    [SerializeField] private UITexture itemIcon;
	[SerializeField] private UISprite rankIcon;

    public Action<List<int>> onClick;

    /// <summary>
    /// Replaced on each SetPresentItem call and read by OnClick to report which present was tapped.
    /// </summary>
    public PresentItemInfo PresentInfo {get;private set;}

    public void SetPresentItem(PresentItemInfo present, long lastCheckTicks)
    {
        this.PresentInfo = present;

        this.titleLabel.text = present.Title;
        this.descriptionLabel.text = present.Description;

        this.SetNewIcon(present, lastCheckTicks);
        this.SetTimestamp(present);
        this.SetItemName(present);
        this.SetRemainingDate(present);
        this.SetItemIcon(present);
    }

    void SetTimestamp(PresentItemInfo present)
    {
        // CreatedAt is parsed with the current culture's DateTime rules, and the label shows
        // month/day followed by 24-hour hours:minutes.
        var date = DateTime.Parse(present.CreatedAt);
        this.timestampLabel.text = date.ToString("MM/dd HH:mm");
    }

    void SetNewIcon(PresentItemInfo present, long lastCheckTicks)
    {
        var ticks = DateTime.Parse(present.CreatedAt).Ticks;
        // The comparison is strict, so a present created exactly at the last-check tick count is
        // not marked new. The icon is set on or off on every call, so a reused card drops a stale
        // mark.
        var isNew = lastCheckTicks < ticks;
        this.newIcon.gameObject.SetActive(isNew);
    }

    void SetItemName(PresentItemInfo present)
    {
        // PresentType is an integer cast to the enum. Item types show the master item name with
        // the amount, such as name × 3, and the other types format a localized string with the
        // amount. A type not listed here leaves the label's previous text unchanged.
        switch ((PRESENT_TYPE)present.PresentType)
        {
            case PRESENT_TYPE.EQUIPMENT:
            case PRESENT_TYPE.CONSUMABLE:
                // Item-type presents are expected to carry a MasterItemCode, because Value is read
                // without a HasValue check.
                var _item = MasterDataManager.Instance.GetItemData(present.MasterItemCode.Value);
                this.itemNameLabel.text = string.Format("{0} × {1}", _item.name, present.Amount);
                break;
            case PRESENT_TYPE.GOLD:
                this.itemNameLabel.text = TextManager.Format("PRESENT_TYPE_GOLD", present.Amount);
                break;
            case PRESENT_TYPE.CP:
                this.itemNameLabel.text = TextManager.Format("PRESENT_TYPE_CP", present.Amount);
                break;
            case PRESENT_TYPE.GACHA_POINT:
                this.itemNameLabel.text = TextManager.Format("PRESENT_TYPE_GACHA_POINT", present.Amount);
                break;
            case PRESENT_TYPE.GACHA_TICKET:
                this.itemNameLabel.text = TextManager.Format("PRESENT_TYPE_GACHA_TICKET", present.Amount);
                break;
            case PRESENT_TYPE.BOX_GACHA_TICKET:
                this.itemNameLabel.text = TextManager.Format("PRESENT_TYPE_BOX_GACHA_TICKET", present.Amount);
                break;
            case PRESENT_TYPE.EP:
                this.itemNameLabel.text = TextManager.Format("PRESENT_TYPE_EP", present.Amount);
                break;
            case PRESENT_TYPE.RARE_EP:
                this.itemNameLabel.text = TextManager.Format("PRESENT_TYPE_RARE_EP", present.Amount);
                break;
            case PRESENT_TYPE.NIGHTMARE_KEY:
                this.itemNameLabel.text = TextManager.Format("PRESENT_TYPE_NIGHTMARE_KEY", present.Amount);
                break;
        }
    }

    void SetRemainingDate(PresentItemInfo present)
    {
        // The literal string indefinite marks a present with no expiry, so the
        // PRESENT_REMAINING_INF text is shown and no date is parsed.
        if (present.ExpiredAt == "indefinite")
        {
            this.remainingLabel.text = TextManager.GetString("PRESENT_REMAINING_INF");
            return;
        }

        // The remaining time is counted from the server time rather than the device clock.
        var remainingTime = (DateTime.Parse(present.ExpiredAt) - WebAPIManager.GetInstance().WebAPI.ServerTime);
        var remainingTimeText = TextManager.Format("PRESENT_REMAINING_DATE", remainingTime.Days);
        // The text falls back through units. Two days and five hours shows days (2), zero days and
        // five hours shows hours (5), and zero days, zero hours and forty minutes shows minutes
        // (40). Because the days text is the default, any span of at least one whole day keeps it.
        if (remainingTime.Days <= 0 && remainingTime.Hours > 0)
        {
            remainingTimeText = TextManager.Format("PRESENT_REMAINING_HOURS", remainingTime.Hours);
        }
        else if (remainingTime.Days <= 0 && remainingTime.Hours <= 0)
        {
            remainingTimeText = TextManager.Format("PRESENT_REMAINING_MINUTES", remainingTime.Minutes);
        }
        this.remainingLabel.text = remainingTimeText;
    }

    void SetItemIcon(PresentItemInfo present)
    {
        // Master data is looked up only when the present carries an item code. The equipment and
        // consumable cases then read item without a null check, so those types depend on the code
        // being present.
        var item = present.MasterItemCode.HasValue ? MasterDataManager.Instance.GetItemData(present.MasterItemCode.Value) : null;
        string itemIconPath = string.Empty;
        switch ((PRESENT_TYPE)present.PresentType)
        {
            case PRESENT_TYPE.EQUIPMENT:
            case PRESENT_TYPE.CONSUMABLE:
                // The rarity badge is shown only for items that are not avatar-customize items,
                // using sprite name Icon Rare followed by the rarity value. Nothing here turns the
                // badge off, so the prefab's default state covers other presents.
                if(!item.IsAvatarCustomize)
                {
                    this.rankIcon.gameObject.SetActive(true);
                    this.rankIcon.spriteName = "Icon Rare" + item.rarity;
                }
                itemIconPath = item.iconPath;
                break;
            case PRESENT_TYPE.GOLD:
                itemIconPath = "IC_00_90_003_0001";
                break;
            case PRESENT_TYPE.CP:
                itemIconPath = "IC_00_90_010_0000";
                break;
            case PRESENT_TYPE.GACHA_POINT:
                itemIconPath = "IC_00_90_004_0001";
                break;
            case PRESENT_TYPE.GACHA_TICKET:
                itemIconPath = "IC_00_90_005_0001";
                break;
            case PRESENT_TYPE.BOX_GACHA_TICKET:
                itemIconPath = "IC_00_90_005_0002";
                break;
            case PRESENT_TYPE.EP:
                itemIconPath = "IC_00_90_007_0000";
                break;
            case PRESENT_TYPE.RARE_EP:
                itemIconPath = "IC_00_90_007_0001";
                break;
            case PRESENT_TYPE.NIGHTMARE_KEY:
                itemIconPath = "IC_00_90_008_0000";
                break;
        }

        // The background frame is set only from item data, so presents without an item keep the
        // prefab's background. A type not listed above loads an empty icon path.
        if (item != null)
            this.itemIconBackground.spriteName = CharacterItemInfo.GetIconBackgroundSpriteName(item, false);
        ImageLoader.LoadItemIcon(itemIconPath, this.itemIcon);
    }

    void OnClick()
    {
        if (this.onClick != null)
        {
            // The single id is wrapped in a list to fit the Action<List<int>> callback.
            this.onClick(new List<int>() { this.PresentInfo.Id });
        }
    }
}
