/*
 * Fills the equipment section of a profile screen: five clothing slots (tops, legs, shoes, head,
 * glove), plus the club and one accessory. Awake finds every widget by a fixed child path under
 * this object, so it must run before any Set...AttachPointInfo call. Each setter takes one slot's
 * CharacterAttachPointInfo and looks up the equipped item's master record through
 * MasterDataManager. The five clothing setters also look up the item's skill record. Each setter
 * then writes every widget of its slot. An empty slot is shown as empty strings and zero alpha, so
 * each call fully replaces what the slot showed before.
 */
using UnityEngine;

using Solleren.Eagle.Network;
using Eagle.UI;

public class ProfileMainEquip : UIBehaviour
{
    /// <summary>
    /// Each widget is kept as a pair: a GameObject and a component taken from it. The tops group
    /// has seven pairs: skill icon, skill level label, level sprite, skill name, rarity frame, item
    /// name and cost. The legs, shoes, head and glove groups repeat the same seven.
    /// </summary>
    private GameObject topsIconObj;
    /// <summary>
    /// Awake assigns this serialized reference again from the found child, so a value set in the
    /// inspector is replaced at startup.
    /// </summary>
    [SerializeField]
    private UISprite topsIconSpr;

    private GameObject topsSkillLvObj;
    [SerializeField]
    private UILabel topsSkillLvLabel;

    private GameObject topsLvObj;
    [SerializeField]
    private UISprite topsLvSpr;

    private GameObject topsSkillObj;
    [SerializeField]
    private UILabel topsSkillLabel;

    private GameObject topsIconRareObj;
    [SerializeField]
    private UISprite topsIconRareSpr;

    private GameObject topsEquipObj;
    [SerializeField]
    private UILabel topsEquipLabel;

    private GameObject topsCostObj;
    [SerializeField]
    private UILabel topsCostLabel;

    /// <summary>
    /// The legs widgets use the same seven roles as the tops group, filled by
    /// SetLegsAttachPointInfo.
    /// </summary>
    private GameObject legsIconObj;
    [SerializeField]
    private UISprite legsIconSpr;

    private GameObject legsSkillLvObj;
    [SerializeField]
    private UILabel legsSkillLvLabel;

    private GameObject legsLvObj;
    [SerializeField]
    private UISprite legsLvSpr;

    private GameObject legsSkillObj;
    [SerializeField]
    private UILabel legsSkillLabel;

    private GameObject legsIconRareObj;
    [SerializeField]
    private UISprite legsIconRareSpr;

    private GameObject legsEquipObj;
    [SerializeField]
    private UILabel legsEquipLabel;

    private GameObject legsCostObj;
    [SerializeField]
    private UILabel legsCostLabel;

    /// <summary>
    /// The shoes widgets are resolved from the "Sheos" child paths in Awake; the field names differ
    /// from those path strings.
    /// </summary>
    private GameObject shoesIconObj;
    [SerializeField]
    private UISprite shoesIconSpr;

    private GameObject shoesSkillLvObj;
    [SerializeField]
    private UILabel shoesSkillLvLabel;

    private GameObject shoesLvObj;
    [SerializeField]
    private UISprite shoesLvSpr;

    private GameObject shoesSkillObj;
    [SerializeField]
    private UILabel shoesSkillLabel;

    private GameObject shoesIconRareObj;
    [SerializeField]
    private UISprite shoesIconRareSpr;

    private GameObject shoesEquipObj;
    [SerializeField]
    private UILabel shoesEquipLabel;

    private GameObject shoesCostObj;
    [SerializeField]
    private UILabel shoesCostLabel;

    /// <summary>
    /// The head group mirrors the tops group and is written only by SetHeadAttachPointInfo.
    /// </summary>
    private GameObject headIconObj;
    [SerializeField]
    private UISprite headIconSpr;

    private GameObject headSkillLvObj;
    [SerializeField]
    private UILabel headSkillLvLabel;

    private GameObject headLvObj;
    [SerializeField]
    private UISprite headLvSpr;

    private GameObject headSkillObj;
    [SerializeField]
    private UILabel headSkillLabel;

    private GameObject headIconRareObj;
    [SerializeField]
    private UISprite headIconRareSpr;

    private GameObject headEquipObj;
    [SerializeField]
    private UILabel headEquipLabel;

    private GameObject headCostObj;
    [SerializeField]
    private UILabel headCostLabel;

    /// <summary>
    /// The glove group mirrors the tops group and is written only by SetGloveAttachPointInfo.
    /// </summary>
    private GameObject gloveIconObj;
    [SerializeField]
    private UISprite gloveIconSpr;

    private GameObject gloveSkillLvObj;
    [SerializeField]
    private UILabel gloveSkillLvLabel;

    private GameObject gloveLvObj;
    [SerializeField]
    private UISprite gloveLvSpr;

    private GameObject gloveSkillObj;
    [SerializeField]
    private UILabel gloveSkillLabel;

    private GameObject gloveIconRareObj;
    [SerializeField]
    private UISprite gloveIconRareSpr;

    private GameObject gloveEquipObj;
    [SerializeField]
    private UILabel gloveEquipLabel;

    private GameObject gloveCostObj;
    [SerializeField]
    private UILabel gloveCostLabel;

    /// <summary>
    /// The club and first accessory keep only rarity frame, item name and cost widgets, because
    /// their setters read no skill data.
    /// </summary>
    private GameObject clubIconRareObj;
    [SerializeField]
    private UISprite clubIconRareSpr;

    private GameObject clubEquipObj;
    [SerializeField]
    private UILabel clubEquipLabel;

    private GameObject clubCostObj;
    [SerializeField]
    private UILabel clubCostLabel;

    /// <summary>
    /// The accessory widgets sit under "Acce1 Root" and are filled by SetAcce1AttachPointInfo.
    /// </summary>
    private GameObject acce1IconRareObj;
    [SerializeField]
    private UISprite acce1IconRareSpr;

    private GameObject acce1EquipObj;
    [SerializeField]
    private UILabel acce1EquipLabel;

    private GameObject acce1CostObj;
    [SerializeField]
    private UILabel acce1CostLabel;

    /// <summary>
    /// Each FindChild path is relative to this transform and must match the hierarchy exactly. If a
    /// child is missing, FindChild yields null and the .gameObject access throws, which leaves
    /// every later field in Awake unassigned.
    /// </summary>
    private void Awake()
    {
        // Within each pair, the GameObject field is assigned first because the next line reads it
        // for GetComponent. If that component is absent, the setters fail later when they write to
        // it.
        topsIconObj   = transform.FindChild("Tops Root/Tops Skill Root/Tops Icon Texture"     ).gameObject;
        topsIconSpr   = topsIconObj.GetComponent<UISprite>();
        topsSkillLvObj= transform.FindChild("Tops Root/Tops Skill Root/Tops Skill Lv Label"   ).gameObject;
        topsSkillLvLabel=topsSkillLvObj.GetComponent<UILabel>();
        topsLvObj     = transform.FindChild("Tops Root/Tops Skill Root/Tops Lv"               ).gameObject;
        topsLvSpr     = topsLvObj.GetComponent<UISprite>();
        topsSkillObj  = transform.FindChild("Tops Root/Tops Skill Root/Tops Skill Label"      ).gameObject;
        topsSkillLabel= topsSkillObj.GetComponent<UILabel>();
        topsIconRareObj=transform.FindChild("Tops Root/Tops RareLv"                           ).gameObject;
        topsIconRareSpr=topsIconRareObj.GetComponent<UISprite>();
        topsEquipObj  = transform.FindChild("Tops Root/Tops Equip Label"                      ).gameObject;
        topsEquipLabel= topsEquipObj.GetComponent<UILabel>(); 
        topsCostObj   = transform.FindChild("Tops Root/Tops Cost Label"                       ).gameObject;
        topsCostLabel = topsCostObj.GetComponent<UILabel>();

        legsIconObj = transform.FindChild("Legs Root/Legs Skill Root/Legs Icon Texture"     ).gameObject;
        legsIconSpr = legsIconObj.GetComponent<UISprite>();
        legsSkillLvObj = transform.FindChild("Legs Root/Legs Skill Root/Legs Skill Lv Label").gameObject;
        legsSkillLvLabel = legsSkillLvObj.GetComponent<UILabel>();
        legsLvObj   = transform.FindChild("Legs Root/Legs Skill Root/Legs Lv"               ).gameObject;
        legsLvSpr   = legsLvObj.GetComponent<UISprite>();
        legsSkillObj   = transform.FindChild("Legs Root/Legs Skill Root/Legs Skill Label"   ).gameObject;
        legsSkillLabel = legsSkillObj.GetComponent<UILabel>();
        legsIconRareObj = transform.FindChild("Legs Root/Legs RareLv"                       ).gameObject;
        legsIconRareSpr = legsIconRareObj.GetComponent<UISprite>();
        legsEquipObj  = transform.FindChild("Legs Root/Legs Equip Label"                      ).gameObject;
        legsEquipLabel= legsEquipObj.GetComponent<UILabel>(); 
        legsCostObj   = transform.FindChild("Legs Root/Legs Cost Label"                       ).gameObject;
        legsCostLabel = legsCostObj.GetComponent<UILabel>();

        // These paths use the "Sheos" spelling. The strings must match the child names in the
        // scene exactly; they do not follow the shoes field names.
        shoesIconObj = transform.FindChild("Sheos Root/Sheos Skill Root/Sheos Icon Texture"     ).gameObject;
        shoesIconSpr = shoesIconObj.GetComponent<UISprite>();
        shoesSkillLvObj = transform.FindChild("Sheos Root/Sheos Skill Root/Sheos Skill Lv Label").gameObject;
        shoesSkillLvLabel = shoesSkillLvObj.GetComponent<UILabel>();
        shoesLvObj   = transform.FindChild("Sheos Root/Sheos Skill Root/Sheos Lv"               ).gameObject;
        shoesLvSpr   = shoesLvObj.GetComponent<UISprite>();
        shoesSkillObj   = transform.FindChild("Sheos Root/Sheos Skill Root/Sheos Skill Label"   ).gameObject;
        shoesSkillLabel = shoesSkillObj.GetComponent<UILabel>();
        shoesIconRareObj = transform.FindChild("Sheos Root/Sheos RareLv"                       ).gameObject;
        shoesIconRareSpr = shoesIconRareObj.GetComponent<UISprite>();
        shoesEquipObj  = transform.FindChild("Sheos Root/Sheos Equip Label"                      ).gameObject;
        shoesEquipLabel= shoesEquipObj.GetComponent<UILabel>(); 
        shoesCostObj   = transform.FindChild("Sheos Root/Sheos Cost Label"                       ).gameObject;
        shoesCostLabel = shoesCostObj.GetComponent<UILabel>();

        headIconObj = transform.FindChild("Head Root/Head Skill Root/Head Icon Texture"     ).gameObject;
        headIconSpr = headIconObj.GetComponent<UISprite>();
        headSkillLvObj = transform.FindChild("Head Root/Head Skill Root/Head Skill Lv Label").gameObject;
        headSkillLvLabel = headSkillLvObj.GetComponent<UILabel>();
        headLvObj   = transform.FindChild("Head Root/Head Skill Root/Head Lv"               ).gameObject;
        headLvSpr   = headLvObj.GetComponent<UISprite>();
        headSkillObj   = transform.FindChild("Head Root/Head Skill Root/Head Skill Label"   ).gameObject;
        headSkillLabel = headSkillObj.GetComponent<UILabel>();
        headIconRareObj = transform.FindChild("Head Root/Head RareLv"                       ).gameObject;
        headIconRareSpr = headIconRareObj.GetComponent<UISprite>();
        headEquipObj  = transform.FindChild("Head Root/Head Equip Label"                      ).gameObject;
        headEquipLabel= headEquipObj.GetComponent<UILabel>(); 
        headCostObj   = transform.FindChild("Head Root/Head Cost Label"                       ).gameObject;
        headCostLabel = headCostObj.GetComponent<UILabel>();

        gloveIconObj = transform.FindChild("Glove Root/Glove Skill Root/Glove Icon Texture"     ).gameObject;
        gloveIconSpr = gloveIconObj.GetComponent<UISprite>();
        gloveSkillLvObj = transform.FindChild("Glove Root/Glove Skill Root/Glove Skill Lv Label").gameObject;
        gloveSkillLvLabel = gloveSkillLvObj.GetComponent<UILabel>();
        gloveLvObj   = transform.FindChild("Glove Root/Glove Skill Root/Glove Lv"               ).gameObject;
        gloveLvSpr   = gloveLvObj.GetComponent<UISprite>();
        gloveSkillObj   = transform.FindChild("Glove Root/Glove Skill Root/Glove Skill Label"   ).gameObject;
        gloveSkillLabel = gloveSkillObj.GetComponent<UILabel>();
        gloveIconRareObj = transform.FindChild("Glove Root/Glove RareLv"                       ).gameObject;
        gloveIconRareSpr = gloveIconRareObj.GetComponent<UISprite>();
        gloveEquipObj  = transform.FindChild("Glove Root/Glove Equip Label"                      ).gameObject;
        gloveEquipLabel= gloveEquipObj.GetComponent<UILabel>(); 
        gloveCostObj   = transform.FindChild("Glove Root/Glove Cost Label"                       ).gameObject;
        gloveCostLabel = gloveCostObj.GetComponent<UILabel>();

        // The club and accessory roots have no Skill Root, so only three children are resolved for
        // each of them.
        clubIconRareObj = transform.FindChild("Club Root/Club RareLv").gameObject;
        clubIconRareSpr = clubIconRareObj.GetComponent<UISprite>();
        clubEquipObj    = transform.FindChild("Club Root/Club Equip Label").gameObject;
        clubEquipLabel  = clubEquipObj.GetComponent<UILabel>();
        clubCostObj     = transform.FindChild("Club Root/Club Cost Label").gameObject;
        clubCostLabel   = clubCostObj.GetComponent<UILabel>();

        acce1IconRareObj = transform.FindChild("Acce1 Root/Acce1 RareLv"       ).gameObject;
        acce1IconRareSpr = acce1IconRareObj.GetComponent<UISprite>();
        acce1EquipObj    = transform.FindChild("Acce1 Root/Acce1 Equip Label"  ).gameObject;
        acce1EquipLabel  = acce1EquipObj.GetComponent<UILabel>();
        acce1CostObj     = transform.FindChild("Acce1 Root/Acce1 Cost Label"   ).gameObject;
        acce1CostLabel   = acce1CostObj.GetComponent<UILabel>();
    }

    /// <summary>
    /// Shows the equipped tops item, or clears the slot when info.MainCharacterItem is null. info
    /// itself is dereferenced, so it must not be null.
    /// </summary>
    public void SetTopsAttachPointInfo( CharacterAttachPointInfo info )
    {
        // The defaults describe an empty slot: blank texts, empty sprite names and alpha 0. Any
        // widget still holding these values when written shows nothing.
        string cost      = string.Empty;
        string itemName  = string.Empty;
        string rareSpName= string.Empty;
        float  rareAlp   = 0.0f;
        string skillSpName = string.Empty;
        string skillName   = string.Empty;
        float skillAlp= 0.0f;
        string skillLv= string.Empty;

        // Only an equipped item changes the defaults. Without one, the method goes straight to
        // writing the blanks.
        if( info.MainCharacterItem != null )
        {
            // The item's master code selects the static item record that supplies the name, cost,
            // rarity and skill code.
            var itemData = MasterDataManager.Instance.GetItemData( info.MainCharacterItem.MasterItemCode );

            itemName = itemData.name;
            cost     = itemData.cost.ToString  ();
            // The rarity frame sprite name is built by appending the rarity number. For example,
            // rarity 3 selects the sprite "Icon Rare3", so a sprite with that exact name must
            // exist.
            rareSpName = "Icon Rare" + itemData.rarity;
            rareAlp    = 1.0f;

            // Only a positive skillCode counts as a skill. With 0 or less, the item's name, cost
            // and rarity are shown, while every skill widget keeps its empty default.
            if( itemData.skillCode > 0 )
            {
                var skillData = MasterDataManager.Instance.GetSkillData( itemData.skillCode );

                skillSpName = skillData.SpriteName;
                skillName   = skillData.name;
                skillAlp    = 1.0f;
                // The level comes from the owned item instance, info.MainCharacterItem, not from
                // the skill master record.
                skillLv     = info.MainCharacterItem.SkillLevel.ToString();
            }
        }

        // Every widget is written on each call, including with the empty defaults. So a slot that
        // showed an item is blanked once the item is gone.
        topsCostLabel  .text         = cost;
        topsEquipLabel .text         = itemName;
        topsIconRareSpr.spriteName   = rareSpName;
        topsIconRareSpr.alpha        = rareAlp;
        topsIconSpr    .spriteName   = skillSpName;
        topsIconSpr    .alpha        = skillAlp;
        topsSkillLabel .text         = skillName;
        // The level sprite shares skillAlp with the skill icon, so it appears and disappears with
        // the skill. Its spriteName is never set here.
        topsLvSpr      .alpha        = skillAlp;
        topsSkillLvLabel.text        = skillLv;
    }

    /// <summary>
    /// Same steps as the tops setter, written to the legs widgets. For example, an item with
    /// skillCode 0 shows its name, cost and rarity frame, while the legs skill icon and level
    /// sprite stay at alpha 0.
    /// </summary>
    public void SetLegsAttachPointInfo( CharacterAttachPointInfo info )
    {
        string cost      = string.Empty;
        string itemName  = string.Empty;
        string rareSpName= string.Empty;
        float  rareAlp   = 0.0f;
        string skillSpName = string.Empty;
        string skillName   = string.Empty;
        float skillAlp= 0.0f;
        string skillLv= string.Empty;

        if( info.MainCharacterItem != null )
        {
            var itemData = MasterDataManager.Instance.GetItemData( info.MainCharacterItem.MasterItemCode );

            itemName = itemData.name;
            cost     = itemData.cost.ToString  ();
            rareSpName = "Icon Rare" + itemData.rarity;
            rareAlp    = 1.0f;

            // Skill data is fetched only inside this check, so GetSkillData is never called with a
            // code of 0 or below.
            if( itemData.skillCode > 0 )
            {
                var skillData = MasterDataManager.Instance.GetSkillData( itemData.skillCode );

                skillSpName = skillData.SpriteName;
                skillName   = skillData.name;
                skillAlp    = 1.0f;
                skillLv     = info.MainCharacterItem.SkillLevel.ToString();
            }
        }

        legsCostLabel  .text         = cost;
        legsEquipLabel .text         = itemName;
        legsIconRareSpr.spriteName   = rareSpName;
        legsIconRareSpr.alpha        = rareAlp;
        legsIconSpr    .spriteName   = skillSpName;
        legsIconSpr    .alpha        = skillAlp;
        legsSkillLabel .text         = skillName;
        legsLvSpr      .alpha        = skillAlp;
        legsSkillLvLabel.text        = skillLv;
    }

    /// <summary>
    /// Same steps as the tops setter, written to the shoes widgets resolved from the "Sheos" paths
    /// in Awake.
    /// </summary>
    public void SetShoesAttachPointInfo( CharacterAttachPointInfo info )
    {
        string cost      = string.Empty;
        string itemName  = string.Empty;
        string rareSpName= string.Empty;
        float  rareAlp   = 0.0f;
        string skillSpName = string.Empty;
        string skillName   = string.Empty;
        float skillAlp= 0.0f;
        string skillLv= string.Empty;

        if( info.MainCharacterItem != null )
        {
            var itemData = MasterDataManager.Instance.GetItemData( info.MainCharacterItem.MasterItemCode );

            itemName = itemData.name;
            cost     = itemData.cost.ToString  ();
            rareSpName = "Icon Rare" + itemData.rarity;
            rareAlp    = 1.0f;

            if( itemData.skillCode > 0 )
            {
                var skillData = MasterDataManager.Instance.GetSkillData( itemData.skillCode );

                skillSpName = skillData.SpriteName;
                skillName   = skillData.name;
                skillAlp    = 1.0f;
                skillLv     = info.MainCharacterItem.SkillLevel.ToString();
            }
        }

        shoesCostLabel  .text         = cost;
        shoesEquipLabel .text         = itemName;
        shoesIconRareSpr.spriteName   = rareSpName;
        shoesIconRareSpr.alpha        = rareAlp;
        shoesIconSpr    .spriteName   = skillSpName;
        shoesIconSpr    .alpha        = skillAlp;
        shoesSkillLabel .text         = skillName;
        shoesLvSpr      .alpha        = skillAlp;
        shoesSkillLvLabel.text        = skillLv;
    }

    /// <summary>
    /// Head version of the same steps. With a null MainCharacterItem, it writes empty cost, name,
    /// skill and level texts, and alpha 0 to the rarity frame, skill icon and level sprite.
    /// </summary>
    public void SetHeadAttachPointInfo( CharacterAttachPointInfo info )
    {
        string cost      = string.Empty;
        string itemName  = string.Empty;
        string rareSpName= string.Empty;
        float  rareAlp   = 0.0f;
        string skillSpName = string.Empty;
        string skillName   = string.Empty;
        float skillAlp= 0.0f;
        string skillLv= string.Empty;

        if( info.MainCharacterItem != null )
        {
            var itemData = MasterDataManager.Instance.GetItemData( info.MainCharacterItem.MasterItemCode );

            itemName = itemData.name;
            cost     = itemData.cost.ToString  ();
            rareSpName = "Icon Rare" + itemData.rarity;
            rareAlp    = 1.0f;

            // A head item without a skill still gets its rarity frame at alpha 1, because rareAlp
            // is set before this check.
            if( itemData.skillCode > 0 )
            {
                var skillData = MasterDataManager.Instance.GetSkillData( itemData.skillCode );

                skillSpName = skillData.SpriteName;
                skillName   = skillData.name;
                skillAlp    = 1.0f;
                skillLv     = info.MainCharacterItem.SkillLevel.ToString();
            }
        }

        headCostLabel  .text         = cost;
        headEquipLabel .text         = itemName;
        headIconRareSpr.spriteName   = rareSpName;
        headIconRareSpr.alpha        = rareAlp;
        headIconSpr    .spriteName   = skillSpName;
        headIconSpr    .alpha        = skillAlp;
        headSkillLabel .text         = skillName;
        headLvSpr      .alpha        = skillAlp;
        headSkillLvLabel.text        = skillLv;
    }

    /// <summary>
    /// Glove version of the same steps. The skill icon and skill name come straight from the
    /// GetSkillData record for the item's skillCode.
    /// </summary>
    public void SetGloveAttachPointInfo( CharacterAttachPointInfo info )
    {
        string cost      = string.Empty;
        string itemName  = string.Empty;
        string rareSpName= string.Empty;
        float  rareAlp   = 0.0f;
        string skillSpName = string.Empty;
        string skillName   = string.Empty;
        float skillAlp= 0.0f;
        string skillLv= string.Empty;

        if( info.MainCharacterItem != null )
        {
            var itemData = MasterDataManager.Instance.GetItemData( info.MainCharacterItem.MasterItemCode );

            itemName = itemData.name;
            cost     = itemData.cost.ToString  ();
            rareSpName = "Icon Rare" + itemData.rarity;
            rareAlp    = 1.0f;

            if( itemData.skillCode > 0 )
            {
                var skillData = MasterDataManager.Instance.GetSkillData( itemData.skillCode );

                skillSpName = skillData.SpriteName;
                skillName   = skillData.name;
                skillAlp    = 1.0f;
                skillLv     = info.MainCharacterItem.SkillLevel.ToString();
            }
        }

        gloveCostLabel.text = cost;
        gloveEquipLabel.text = itemName;
        gloveIconRareSpr.spriteName = rareSpName;
        gloveIconRareSpr.alpha = rareAlp;
        gloveIconSpr.spriteName = skillSpName;
        gloveIconSpr.alpha      = skillAlp;
        gloveSkillLabel.text    = skillName;
        gloveLvSpr.alpha        = skillAlp;
        gloveSkillLvLabel.text  = skillLv;
    }

    /// <summary>
    /// Club slot: shows only item name, cost and rarity frame. A skill in the item's master data is
    /// not read or shown here.
    /// </summary>
    public void SetClubAttachPointInfo( CharacterAttachPointInfo info )
    {
        string cost = string.Empty;
        string itemName = string.Empty;
        string rareSpName = string.Empty;
        float rareAlp = 0.0f;

        // A null item keeps the defaults, which blanks both labels and hides the rarity frame with
        // alpha 0.
        if( info.MainCharacterItem != null )
        {
            var itemData = MasterDataManager.Instance.GetItemData( info.MainCharacterItem.MasterItemCode );

            itemName = itemData.name;
            cost = itemData.cost.ToString();
            rareSpName = "Icon Rare" + itemData.rarity;
            rareAlp = 1.0f;
        }

        // All four club widgets are written even when empty, so a removed club clears what was
        // shown before.
        clubCostLabel .text = cost;
        clubEquipLabel.text = itemName;
        clubIconRareSpr.spriteName = rareSpName;
        clubIconRareSpr.alpha      = rareAlp;
    }

    /// <summary>
    /// Accessory slot: uses the same three widgets and the same null handling as the club setter,
    /// written to the Acce1 widgets.
    /// </summary>
    public void SetAcce1AttachPointInfo( CharacterAttachPointInfo info )
    {
        string cost = string.Empty;
        string itemName = string.Empty;
        string rareSpName = string.Empty;
        float rareAlp = 0.0f;

        if( info.MainCharacterItem != null )
        {
            var itemData = MasterDataManager.Instance.GetItemData( info.MainCharacterItem.MasterItemCode );

            itemName = itemData.name;
            cost = itemData.cost.ToString();
            // For the same rarity number, the accessory uses the same "Icon Rare" sprite name as
            // every other slot.
            rareSpName = "Icon Rare" + itemData.rarity;
            rareAlp = 1.0f;
        }

        // The accessory widgets are overwritten on every call, so the slot never keeps a previous
        // item's values.
        acce1CostLabel.text = cost;
        acce1EquipLabel.text = itemName;
        acce1IconRareSpr.spriteName = rareSpName;
        acce1IconRareSpr.alpha      = rareAlp;
    }
}
