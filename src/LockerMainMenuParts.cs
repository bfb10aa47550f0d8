/*
 * Drives one equipment-slot button of the locker main menu: an item icon with its background, a
 * total-cost label, a blinking change marker and, on sub-slot buttons, a count of filled versus
 * allowed sub-slots. Awake caches the change marker's tweeners and puts the button into its empty,
 * unchanged state, so SetItemChange relies on Awake having run. SetBgMode stores the attach point,
 * picks main or sub background sprites for it and then calls ReloadSubslotInfo. ReloadSubslotInfo
 * reads the counts for that stored attach point from NewLockerHUD, so calling it before SetBgMode
 * uses the enum's default value.
 */
using UnityEngine;
using Solleren.Eagle.Network;

public class LockerMainMenuParts : Eagle.UI.UIBehaviour
{
    [SerializeField] UILabel costLabel;
    [SerializeField] UISprite iconBgSpr;
    [SerializeField] UITexture itemIconTex;
    [SerializeField] UISprite iconChangeSpr;
    [SerializeField] UISprite baseBgSpr;
    [SerializeField] UISprite noIconBgSpr;
    [SerializeField] UILabel subSlotNumLabel;
    [SerializeField] UILabel subSlotMaxNumLabel;
    [SerializeField] GameObject subSlotBG;

    [SerializeField] InstantiateLongPressEffect instantiatePressEffect;

    /// <summary>
    /// Sub-slot count colour in the normal case; ReloadSubslotInfo swaps in maxFontColor when every
    /// allowed sub-slot is filled.
    /// </summary>
    static readonly Color32 defaultFontColor = new Color32(70, 43, 18, 255);
    static readonly Color32 maxFontColor     = new Color32(216, 20, 60, 255);

    /// <summary>
    /// Every UITweener on the change marker, cached once in Awake and replayed by SetItemChange.
    /// </summary>
    UITweener[] iconChangeTwnrs;

    /// <summary>
    /// Slot category last given to SetBgMode; ReloadSubslotInfo looks up its counts by this value.
    /// </summary>
    ATTACH_POINT attachPoint;

    void Awake()
    {
        iconChangeTwnrs = iconChangeSpr.GetComponents<UITweener>();

        SetCharacterItemInfo(null, 0);
        SetItemChange(false);
    }

    /// <summary>
    /// With an item, shows its background sprite, loads its icon and enables the long-press effect.
    /// With null, it only hides the background and icon through alpha, leaving the old sprite name
    /// and texture in place, and disables the effect. The cost label is written in both cases, so
    /// null with 0 shows "0".
    /// </summary>
    public void SetCharacterItemInfo(CharacterItemInfo item, int totalCost)
    {
        if (item != null)
        {
            iconBgSpr.alpha = 1.0f;
            iconBgSpr.spriteName = item.GetIconBackgroundSpriteName();
            ImageLoader.LoadItemIcon(item.GetItemData().iconPath, itemIconTex);
            itemIconTex.alpha = 1.0f;

            instantiatePressEffect.gameObject.SetActive(true);
        }
        else
        {
            iconBgSpr.alpha = 0.0f;
            itemIconTex.alpha = 0.0f;

            instantiatePressEffect.gameObject.SetActive(false);
        }

        costLabel.text = totalCost.ToString();
    }

    public void SetItemChange(bool inchange)
    {
        if(inchange == true)
        {
            iconChangeSpr.alpha = 1.0f;
            // Resetting, then sampling at the reset factor, applies the first frame before playing
            // forward, so the marker restarts its animation on every call instead of continuing
            // from where it was; hiding only sets alpha and leaves the tweens running.
            foreach (UITweener twn in iconChangeTwnrs)
            {
                twn.ResetToBeginning();
                twn.Sample(twn.tweenFactor, false);
                twn.Play(true);
            }
        }
        else
        {
            iconChangeSpr.alpha = 0.0f;
        }
    }

    /// <summary>
    /// Chooses the button frame and the empty-slot background from isMain and the attach point,
    /// using the _M variant for main and the _S variant for sub; an attach point with no case
    /// leaves the empty-slot sprite name empty.
    /// </summary>
    public void SetBgMode(bool isMain, ATTACH_POINT attachPoint )
    {
        this.attachPoint = attachPoint;

        string baseSpriteName = "Mainselect Button";
        string iconBgSpritName = string.Empty;

        // Only subSlotNumLabel is checked, so both labels are expected to be assigned together or
        // both left null.
        if (subSlotNumLabel != null)
        {
            subSlotNumLabel.gameObject.SetActive(!isMain);
            subSlotMaxNumLabel.gameObject.SetActive(!isMain);
        }

        if (isMain == false)
            baseSpriteName = "Subselect Button";

        switch (attachPoint)
        {
            case ATTACH_POINT.HEAD:
                iconBgSpritName = "Head Bg_M";
                if (isMain == false) iconBgSpritName = "Head Bg_S";
                break;
            case ATTACH_POINT.UPPER_BODY:
                iconBgSpritName = "Tops Bg_M";
                if (isMain == false) iconBgSpritName = "Tops Bg_S";
                break;
            case ATTACH_POINT.LOWER_BODY:
                iconBgSpritName = "Bottoms Bg_M";
                if (isMain == false) iconBgSpritName = "Bottoms Bg_S";
                break;
            case ATTACH_POINT.HANDS:
                iconBgSpritName = "Hands Bg_M";
                if (isMain == false) iconBgSpritName = "Hands Bg_S";
                break;
            case ATTACH_POINT.FEET:
                iconBgSpritName = "Shoes Bg_M";
                if (isMain == false) iconBgSpritName = "Shoes Bg_S";
                break;
            case ATTACH_POINT.CLUB:
                iconBgSpritName = "Clubset Bg_M";
                if (isMain == false) iconBgSpritName = "Clubset Bg_S";
                break;
            case ATTACH_POINT.ACCESSORY:
                iconBgSpritName = "Accessory Bg_M";
                // Only the accessory case changes subSlotBG; for the main accessory button it is
                // hidden, and other parts leave it as it was.
                if (isMain == true)
                {
                    subSlotBG.SetActive(false);
                }
                else
                {
                    iconBgSpritName = "Accessory Bg_S";

                    // subSlotBG is shown only when no LevelTable row has a nonzero
                    // accessory_subslot_count; if any level grants even one accessory sub-slot,
                    // the list is non-empty and the background is hidden.
                    var table = MasterDataManager.Instance.Get<LevelTable>();
                    var accessorys = table.All().FindAll(d => d.accessory_subslot_count != 0);
                    subSlotBG.SetActive(accessorys.Count == 0);
                }
                break;
        }

        baseBgSpr.spriteName = baseSpriteName;
        noIconBgSpr.spriteName = iconBgSpritName;

        // Runs after this.attachPoint is updated, so the counts match the newly chosen slot.
        ReloadSubslotInfo();
    }

    /// <summary>
    /// The filled count turns maxFontColor only when it equals the allowed count and is above zero:
    /// 2/2 is highlighted, while 0/0 and 1/2 keep the default colour.
    /// </summary>
    public void ReloadSubslotInfo()
    {
        if (subSlotNumLabel == null)
            return;

        int subslotCount = NewLockerHUD.SubSlotItemCount(attachPoint);
        int canEquipCount = NewLockerHUD.CanEquipSubslotCount(attachPoint);

        subSlotNumLabel.text = subslotCount.ToString();
        subSlotMaxNumLabel.text = canEquipCount.ToString();

        Color32 tmpColor = defaultFontColor;
        if (subslotCount == canEquipCount && subslotCount > 0)
        {
            tmpColor = maxFontColor;
        }
        subSlotNumLabel.color = tmpColor;
    }
}
