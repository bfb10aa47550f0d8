/*
 * Fills one equipment reward card: amount, name, cost, the level or a max-level marker, the cap,
 * rarity and background sprites, the icon, detail-dialog data and the main parameter. The
 * sub-parameter and skill sections are switched on only when the item has them. The acquired icon
 * is optional and is toggled only when assigned.
 */
using Solleren.Eagle.Network;
using UnityEngine;

public class RewardEquipmentCard : MonoBehaviour
{
    [SerializeField]
    private UILabel amountLabel;
    [SerializeField]
    private UILabel nameLabel;
    [SerializeField]
    private UILabel costLabel;
    [SerializeField]
    private UILabel lvLabel;
    [SerializeField]
    private UILabel lvMaxLabel;
    [SerializeField]
    private GameObject itemLvMaxObj;
    [SerializeField]
    private UISprite itemRarity;
    [SerializeField]
    private UISprite itemBg;
    [SerializeField]
    private UITexture itemIcon;
    [SerializeField]
    private UISprite param1Icon;
    [SerializeField]
    private UILabel param1NameLabel;
    [SerializeField]
    private UILabel param1ValueLabel;
    [SerializeField]
    private GameObject param2Root;
    [SerializeField]
    private UISprite param2Icon;
    [SerializeField]
    private UILabel param2NameLabel;
    [SerializeField]
    private UILabel param2ValueLabel;
    [SerializeField]
    private GameObject skillRoot;
    [SerializeField]
    private UILabel skillNameLabel;
    [SerializeField]
    private UILabel skillLvLabel;
    [SerializeField]
    private UITexture skillIcon;
    [SerializeField]
    private UISprite acquiredTitleIcon;

    public void SetInfo(ITEM_DATA itemData, int level, int skillLevel, int amount, bool acquired = false)
    {
        this.amountLabel.text = amount.ToString();
        this.nameLabel.text = itemData.name;
        this.costLabel.text = itemData.cost.ToString();
        // Example: with a cap of 5, level 5 shows the max marker and level 1 shows "Lv1". An item
        // with a fixed level always shows the "Lv" text.
        if (!itemData.IsFixedLevelItem() && level >= itemData.LevelCap())
        {
            this.lvLabel.gameObject.SetActive(false);
            this.itemLvMaxObj.SetActive(true);
        }
        else
        {
            this.lvLabel.gameObject.SetActive(true);
            this.itemLvMaxObj.SetActive(false);
            this.lvLabel.text = "Lv" + level.ToString();
        }
        // The cap label comes from CharacterItemInfo.LevelCap(itemData), while the max-level check
        // above uses itemData.LevelCap().
        this.lvMaxLabel.text = CharacterItemInfo.LevelCap(itemData).ToString();
        this.itemRarity.spriteName = CharacterItemInfo.GetRaritySpriteName(itemData);
        this.itemBg.spriteName = CharacterItemInfo.GetIconBackgroundSpriteName(itemData, false);
        ImageLoader.LoadItemIcon(itemData.iconPath, this.itemIcon);
        // The background object must carry InstantiateItemDetailDialog; it receives the skill
        // level as well as the item data.
        this.itemBg.GetComponent<InstantiateItemDetailDialog>().SetItemData(itemData, skillLevel);
        ATTACH_POINT mainParamType = itemData.GetMainParamType();
        this.param1Icon.spriteName = CharacterItemInfo.GetParamIconName(mainParamType);
        this.param1NameLabel.text = CharacterItemInfo.GetParamName(mainParamType);
        this.param1ValueLabel.text = itemData.GetBaseParamValue(mainParamType).ToString();
        // When there is no sub parameter the root is hidden and its labels keep whatever text they
        // held before.
        this.param2Root.SetActive(itemData.HasSubParam);
        if (itemData.HasSubParam)
        {
            ATTACH_POINT subParamType = itemData.GetSubParamType();
            this.param2Icon.spriteName = CharacterItemInfo.GetParamIconName(subParamType);
            this.param2NameLabel.text = CharacterItemInfo.GetParamName(subParamType);
            this.param2ValueLabel.text = itemData.GetBaseParamValue(subParamType).ToString();
        }
        this.skillRoot.SetActive(itemData.HasSkill);
        if (itemData.HasSkill)
        {
            SKILL_DATA skillData = itemData.GetSkillData();
            this.skillNameLabel.text = skillData.name;
            this.skillLvLabel.text = skillLevel.ToString();
            ImageLoader.LoadSkillIcon(skillData.SpriteName, this.skillIcon);
        }
        // Prefabs without an acquired icon leave this field empty, and the method stops here.
        if (this.acquiredTitleIcon == null)
            return;
        this.acquiredTitleIcon.gameObject.SetActive(acquired);
    }
}
