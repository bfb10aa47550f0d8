/*
 * Renders one character item as a selectable card and decides whether it can currently be picked.
 * SetSelectableItemCard, SetSelectableSubItemCard or SetItemParams must be called first. They
 * store ItemInfo, hide the card when it is null, and fill the icon, level, rarity, parameters and
 * skill; SetItemParams then applies the compose rules through UpdateItemParams. Selection state
 * lives in Selectable, which also drives the cover, and in SelectNumber, which drives the order
 * badge. Slot lookups go through NewLockerHUD in the locker room scene and through the item itself
 * elsewhere. A click on a selectable card goes to onClick, or is sent to the root as
 * OnClickSelectableItemCard when no handler is set.
 */
using UnityEngine;
using System.Collections.Generic;
using Solleren.Eagle.Network;
using Eagle.UI;

public class SelectableItemCard : UIBehaviour
{
    [SerializeField]
    private UISprite backGround;
    [SerializeField]
    private UILabel costLabel;
    [SerializeField]
    private UITexture itemIcon;
    [SerializeField]
    private UILabel itemLvLabel;
		[SerializeField]
		private GameObject itemLvMaxObj;
    [SerializeField]
    private UISprite itemBg;
    [SerializeField]
    private UISprite iconSlot;
    [SerializeField]
    private UISprite iconLock;
    [SerializeField]
    private UISprite iconRank;
    [SerializeField]
    private UISprite iconBlank;
    [SerializeField]
    private UISprite param1Icon;
    [SerializeField]
    private UILabel param1Label;
    [SerializeField]
    private GameObject param2Root;
    [SerializeField]
    private UISprite param2Icon;
    [SerializeField]
    private UILabel param2Label;
    [SerializeField]
    private UISprite enchantIcon;
    [SerializeField]
    private UILabel enchantLabel;
    [SerializeField]
    private UITexture skillIcon;
    [SerializeField]
    private UILabel skillLvLabel;
    [SerializeField]
    private UISprite skillBg;
    [SerializeField]
    private UISprite skillSelectRect;
    [SerializeField]
	private UILabel sequenceNumberLabel;
	[SerializeField]
	private UISprite sequenceNumberBg;
    [SerializeField]
    private GameObject attachPointObject;
    [SerializeField]
    private GameObject cover;
    [SerializeField]
    private UISprite warning;
    [SerializeField]
    private GameObject button;
    public System.Action<SelectableItemCard> onClick;

    /// <summary>
    /// Icon path last requested, so a repeated LoadItemIcon for the same path is skipped.
    /// </summary>
    private string loadIconName;

    /// <summary>
    /// Compose state from the last UpdateItemParams; while it is Enchant, UpdateAttachPointUI does
    /// nothing.
    /// </summary>
    private Composition2HUD.eENCHANTSTATE state;
    private ItemParameterSwitcher itemParameterSwitcher;

    public GameObject CardButton
    {
        get { return button; }
    }

	public CharacterItemInfo ItemInfo {
		get;
		private set;
	}

	/// <summary>
	/// A non-negative index means the item sits in that slot list; a negative index means it does
	/// not.
	/// </summary>
	public bool IsMainSlot() {
		return GetIndexOfMainSlot () >= 0;
	}

	public bool IsSubSlot() {
		return GetIndexOfSubSlot () >= 0;
	}

	public bool IsEquipped()
	{
		return IsMainSlot() || IsSubSlot ();
	}

	private int selectNumber = 0;

	public int SelectNumber
	{
		get { return selectNumber; }
		set { UpdateSelectNumber(value); }
	}

	/// <summary>
	/// Maps rarity to the level a base item must reach in enchant mode; TryGetValue leaves 0 for
	/// any other rarity, so those pass every level check.
	/// </summary>
	private Dictionary<int, int> maxLevelDict = new Dictionary<int, int>
	{
		{5, 40},
		{6, 45},
	};

	private void Awake()
	{
		itemParameterSwitcher = gameObject.GetComponent<ItemParameterSwitcher>();
	}

	private void UpdateSelectNumber(int number)
	{
		selectNumber = number;
		// Zero or a negative number hides the order badge; 2 shows "2".
		sequenceNumberBg.enabled = selectNumber > 0;
		sequenceNumberLabel.text = selectNumber > 0 ? selectNumber.ToString() : string.Empty;
	}

    // セレクト可能（使用可能）かどうか
    private bool selectable = true;

    public bool Selectable
    {
        get
        {
            return selectable;
        }
        set
        {
            selectable = value;
            // The cover is shown exactly when the card cannot be picked.
            cover.SetActive(!value);
        }
    }

    public void OnClickSelectableItemCard()
    {
        if (!Selectable)
        {
            return;
        }

        if (onClick != null)
        {
            onClick(this);
        }
        else
        {
            // Without a handler the click goes to the root as a message carrying ItemInfo rather
            // than the card.
            transform.root.SendMessage("OnClickSelectableItemCard", ItemInfo);
        }
    }

    /// <summary>
    /// Runs the normal setup, then hides the slot, lock, attach point, cover and warning for a
    /// profile view.
    /// </summary>
    public void SetSelectableItemCardOnProfile(CharacterItemInfo characterItem)
    {
        SetSelectableItemCard(characterItem);
        iconSlot.gameObject.SetActive(false);
        iconLock.gameObject.SetActive(false);
        attachPointObject.SetActive(false);
        cover.SetActive(false);
        warning.gameObject.SetActive(false);
    }

    public void SetSelectableItemCard(CharacterItemInfo characterItem)
    {
        if (!SetItemCommonInfo(characterItem))
        {
            return;
        }

        // The detail dialog is filled only when the card holds an item.
        button.GetComponent<InstantiateItemDetailDialog>().SetItemDetailInfo(characterItem);
    }

    public void SetSelectableSubItemCard(CharacterItemInfo characterItem)
    {
        if (!SetSubItemCommonInfo(characterItem))
        {
            return;
        }

        button.GetComponent<InstantiateItemDetailDialog>().SetItemDetailInfo(characterItem);
    }

    public void SetItemParams(CharacterItemInfo characterItem, int selectedIndex, int baseSkillCode, bool isBaseSelecting, bool costOver, Composition2HUD.eENCHANTSTATE state = Composition2HUD.eENCHANTSTATE.Normal, int baseLevel = -1, int baseRarity = -1)
    {
        // Common setup must succeed first, because UpdateItemParams compares against the stored
        // ItemInfo.
        if (!SetItemCommonInfo(characterItem))
        {
            return;
        }

        UpdateItemParams(characterItem, selectedIndex, baseSkillCode, isBaseSelecting, costOver, state, baseLevel, baseRarity);

        button.GetComponent<InstantiateItemDetailDialog>().SetItemDetailInfo(characterItem);
    }

    public bool UpdateItemParams(CharacterItemInfo characterItem, int selectedIndex, int baseSkillCode, bool isBaseSelecting, bool costOver, Composition2HUD.eENCHANTSTATE state = Composition2HUD.eENCHANTSTATE.Normal, int baseLevel = -1, int baseRarity = -1)
    {
        // Refuses to update a card that now shows a different item and returns false; the card
        // must already hold an item.
        if (ItemInfo.Id != characterItem.Id)
        {
            return false;
        }

        // Going through the setter also updates the order badge.
        SelectNumber = selectedIndex;
        this.state = state;

        ITEM_DATA itemData = characterItem.GetItemData();

        SKILL_DATA skillData = null;
        if (itemData.skillCode > 0)
        {
            skillData = characterItem.GetSkillData();
        }

        if (skillData != null)
        {
            skillIcon.enabled = true;
            ImageLoader.LoadSkillIcon(skillData.SpriteName, skillIcon);
            skillLvLabel.text = characterItem.SkillLevel.ToString();

            // Highlights the skill when choosing materials and this item has the same skill code
            // as the base.
            skillSelectRect.enabled = !isBaseSelecting && (itemData.skillCode == baseSkillCode);
        }
        else
        {
            skillIcon.enabled = false;
            skillLvLabel.text = string.Empty;
            skillSelectRect.enabled = false;
        }

        // Rules are checked in order and the first match wins. This method only ever clears
        // Selectable, so when no rule applies the value set by the common setup stays.
        if (state == Composition2HUD.eENCHANTSTATE.Normal)
        {
            warning.enabled = false;
            if (!isBaseSelecting && ItemInfo.Locked)
            {
                Selectable = false;
            }
            else if (!isBaseSelecting && (GetIndexOfMainSlot() == 0 || GetIndexOfSubSlot() >= 0))
            {
                Selectable = false;
            }
            else if (costOver && selectedIndex <= 0)
            {
                Selectable = false;
                warning.enabled = true;
                warning.spriteName = "Non Gold";
            }
        }
        else if (state == Composition2HUD.eENCHANTSTATE.Enchant)
        {
            warning.enabled = false;
            // Rarity below 5 can never take part in an enchant.
            if (itemData.rarity < 5)
            {
                Selectable = false;
            }
            else if (isBaseSelecting)
            {
                if (costOver)
                {
                    NonGold();
                }
                else
                {
                    // 〇Lvを満たしているかどうかのチェック
                    CheckMaxLevel(itemData, characterItem);
                }
            }
            else if (GetIndexOfMainSlot() == 0 || GetIndexOfSubSlot() >= 0)
            {
                Selectable = false;
            }
            else if (baseRarity != itemData.rarity)
            {
                Selectable = false;
            }
            else if (characterItem.Locked)
            {
                Selectable = false;
            }
            else if (costOver && selectedIndex <= 0)
            {
                NonGold();
            }
        }
        return true;
    }

    private void CheckMaxLevel(ITEM_DATA itemData, CharacterItemInfo characterItemInfo)
    {
        int maxLevel = 0;
        // Rarity 5 needs level 40: an item at 39 gets "Non Lv", and one at 40 passes.
        maxLevelDict.TryGetValue(itemData.rarity, out maxLevel);

        if (characterItemInfo.Level < maxLevel)
        {
            LevelError();
        }
    }

    private void NonGold()
    {
        Selectable = false;
        warning.enabled = true;
        warning.spriteName = "Non Gold";
    }

    private void LevelError()
    {
        Selectable = false;
        warning.enabled = true;
        warning.spriteName = "Non Lv";        
    }

    private void CheckEquipable()
    {
        // Items already equipped are always selectable here, before NewLockerHUD is asked.
        if (GetIndexOfMainSlot() == 0 || GetIndexOfSubSlot() >= 0)
        {
            Selectable = true;
            return;
        }

		// This needs a NewLockerHUD on the root object. Only missing cost adds the "Non Cost"
		// warning; a missing slot just covers the card.
		NewLockerHUD.EquipResult result = transform.root.GetComponent<NewLockerHUD>().CanEquip(ItemInfo);
        if (result == NewLockerHUD.EquipResult.NotEnoughCost)
        {
            Selectable = false;
            warning.enabled = true;
            warning.spriteName = "Non Cost";
        }
        else if (result == NewLockerHUD.EquipResult.NotEnoughSlot)
        {
            Selectable = false;
        }
        else
        {
            Selectable = true;
        }
    }

    private void ChangeActive(bool active)
    {
        // Only activation loads the icon; deactivation leaves it as it is.
        if (active)
        {
            LoadItemIcon();
        }
    }

    private void LoadItemIcon()
    {
        if (ItemInfo == null || ItemInfo.GetItemData() == null)
        {
            return;
        }

        string iconName = ItemInfo.GetItemData().iconPath;
        // A request for the same path as the last one skips the load.
        if (loadIconName == iconName)
        {
            return;
        }

        loadIconName = iconName;
        ImageLoader.LoadItemIcon(iconName, itemIcon);
    }

    private bool SetItemCommonInfo(CharacterItemInfo characterItem)
    {
        this.ItemInfo = characterItem;
        
        // Null hides the card and returns false so callers skip the rest.
        if (this.ItemInfo == null)
        {
            gameObject.SetActive(false);
            return false;
        }

        // Clears the warning, slot icon and attach point marker before they are recomputed.
        warning.enabled = false;
        iconSlot.enabled = false;
        attachPointObject.GetComponent<UISprite>().enabled = false;

        gameObject.SetActive(true);

        ITEM_DATA itemData = this.ItemInfo.GetItemData();

        // In the locker room selectability depends on the equip checks; elsewhere it is reset to
        // true.
        if (Eagle.SceneSelector.IsLockerRoom())
        {
            CheckEquipable();
        }
        else
        {
            Selectable = true;
        }

        SKILL_DATA skillData = null;
        if (itemData.skillCode > 0)
        {
            skillData = this.ItemInfo.GetSkillData(itemData.skillCode);
        }

		backGround.enabled = true;
		costLabel.text = itemData.cost.ToString();

        // Requires an EnableInCamera component here, unlike SetSubItemCommonInfo, which copes
        // without one; cards outside the camera skip the icon load.
        bool isInCamera = GetComponent<EnableInCamera>().Check();
        if (isInCamera)
        {
            LoadItemIcon();
        }
			
		// The max mark replaces the level text only for items that can level and are at max;
		// fixed-level items always show "Lv" plus the level.
		if (!ItemInfo.IsFixedLevelItem () && ItemInfo.IsMaxLevel ()) {
			if (itemLvMaxObj != null) {
				itemLvMaxObj.SetActive (true);
			}
			itemLvLabel.gameObject.SetActive (false);
		} else {
			if (itemLvMaxObj != null) {
				itemLvMaxObj.SetActive (false);
			}
			itemLvLabel.gameObject.SetActive (true);
			itemLvLabel.text = "Lv" + ItemInfo.Level.ToString();
		}
			
        itemBg.spriteName = ItemInfo.GetIconBackgroundSpriteName();

        iconLock.enabled = ItemInfo.Locked;
        // Rarity 5 gives the sprite name "Icon Rare5".
        iconRank.spriteName = string.Format("Icon Rare{0}", itemData.rarity);

        param1Icon.spriteName = ItemInfo.GetMainParamIconName();
        param1Label.text = ItemInfo.GetMainParam().ToString();

        // The blank icon stays visible only when there is neither a sub parameter nor a skill.
        iconBlank.enabled = true;

        if (ItemInfo.HasSubParam)
        {
            param2Root.SetActive(true);
            param2Icon.spriteName = ItemInfo.GetSubParamIconName();
            param2Label.text = ItemInfo.GetSubParam().ToString();
            iconBlank.enabled = false;
        }
        else
        {
            param2Root.SetActive(false);
        }

        if (ItemInfo.Enchanted())
        {
            enchantLabel.text = ItemInfo.GetEnchantParam().ToString();
            enchantIcon.spriteName = ItemInfo.GetEnchantParamIconName();

            // The switcher component is optional; when present it plays only for enchanted items.
            if (itemParameterSwitcher != null)
            {
                itemParameterSwitcher.Play();
            }

        }
        else if (itemParameterSwitcher != null)
        {
            itemParameterSwitcher.Stop();
        }

        if (skillData != null)
        {
            skillIcon.enabled = true;
            ImageLoader.LoadSkillIcon(skillData.SpriteName, skillIcon);
            skillLvLabel.text = ItemInfo.SkillLevel.ToString();

            skillBg.enabled = true;
            iconBlank.enabled = false;
        }
        else
        {
            skillIcon.enabled = false;
            // Loads the "non" skill icon name into the hidden texture.
            ImageLoader.LoadSkillIcon("non", skillIcon);
            skillLvLabel.text = string.Empty;

            skillBg.enabled = false;
        }

        // The order badge and skill highlight start hidden; UpdateItemParams sets them when it
        // runs.
        sequenceNumberLabel.text = string.Empty;
        sequenceNumberBg.enabled = false;
        skillSelectRect.enabled = false;

        // Only index 0 counts as main here, and any sub slot index shows the same "Sub1" sprite.
        if (GetIndexOfMainSlot() == 0)
        {
			this.iconSlot.enabled = true;
			this.iconSlot.spriteName = "Main";
        }
        else
        {
            int index = GetIndexOfSubSlot();
            if (index >= 0)
            {
				iconSlot.enabled = true;
				iconSlot.spriteName = "Sub1";
            }
        }
		return true;
    }

    /// <summary>
    /// Lighter setup for sub item lists that covers only activation, icon, background and rarity,
    /// with no selectability, labels or detail dialog.
    /// </summary>
    private bool SetSubItemCommonInfo(CharacterItemInfo characterItem)
    {
        this.ItemInfo = characterItem;

        if (this.ItemInfo == null)
        {
            gameObject.SetActive(false);
            return false;
        }

        gameObject.SetActive(true);

        ITEM_DATA itemData = this.ItemInfo.GetItemData();

        EnableInCamera enableInCamera = GetComponent<EnableInCamera>();
        if (enableInCamera == null)
        {
            LoadItemIcon();
        }
        else if (enableInCamera.Check())
        {
            LoadItemIcon();
        }

        itemBg.spriteName = characterItem.GetIconBackgroundSpriteName();
        iconRank.spriteName = string.Format("Icon Rare{0}", itemData.rarity);
		return true;
    }

    private int GetIndexOfMainSlot()
    {
        if (Eagle.SceneSelector.IsLockerRoom())
        {
            // In the locker room the index comes from NewLockerHUD for the item's attach point;
            // elsewhere it comes from the item itself.
            return NewLockerHUD.IndexOfMainSlotItem(ItemInfo, (ATTACH_POINT)ItemInfo.GetItemData().attachPoint);
        }
        else
        {
            return ItemInfo.IndexOfMainSlotItem();
        }
    }

    private int GetIndexOfSubSlot()
    {
        if (Eagle.SceneSelector.IsLockerRoom())
        {
            return NewLockerHUD.IndexOfSubSlotItem(ItemInfo, (ATTACH_POINT)ItemInfo.GetItemData().attachPoint);
        }
        else
        {
            return ItemInfo.IndexOfSubSlotItem();
        }
    }

    public void UpdateAttachPointUI(int attachPoint)
    {
        if (state == Composition2HUD.eENCHANTSTATE.Enchant)
        {
            return;
        }

        // The marker shows only on cards whose item matches the given attach point.
        bool isShowAttachPoint = attachPoint == ItemInfo.GetItemData().attachPoint;
        attachPointObject.GetComponent<UISprite>().enabled = isShowAttachPoint;
    }
}
