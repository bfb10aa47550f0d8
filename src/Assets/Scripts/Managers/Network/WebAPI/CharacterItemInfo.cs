/*
 * Represents one item owned by the selected character, as the web API sends it: the per-item
 * stats, enchant amounts and lock flag. Every display or rule query looks up the item's master
 * record through MasterDataManager by MasterItemCode on each call, with no cached copy. Equip
 * checks read WebAPIManager's current CharacterEquipmentInfo and match by Id, not by reference.
 * Static tables map FilterType and SortType to predicates and comparisons for Filter and Sort, and
 * the JSON section converts to and from LitJson data with matching key names.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Solleren.Eagle.Network
{
    /// <summary>
    /// キャラクターアイテムデータ
    /// </summary>
    [Serializable]
    public class CharacterItemInfo
    {
        // フィルター種類
        public enum FilterType
        {
            /// <summary>
            /// None and All both map to the same always-true predicate in filterRuleList, so either
            /// one keeps every item.
            /// </summary>
            None,
            All,
            Club,
            UpperBody,
            LowerBody,
            Feet,
            Head,
            Glove,
            Accessory,
            Skill,
            NoSkill,
            UnderRarity2,
        }

        // ソート種類
        public enum SortType
        {
            /// <summary>
            /// None maps to a comparison that returns 0 for every pair, so the order that results
            /// is whatever List.Sort leaves.
            /// </summary>
            None,
            ParamHigh,
            ParamLow,
            LevelHigh,
            LevelLow,
            RarityHigh,
            RarityLow,
            CostHigh,
            CostLow,
            SkillLevelHigh,
            SkillLevelLow,
            /// <summary>
            /// New sorts by descending Id and Old by ascending Id, so order here follows Id values
            /// rather than any timestamp.
            /// </summary>
            New,
            Old,
        }

        /** パラメータ **/
        public int Id { get; set; }
        /// <summary>
        /// Key for every master-data lookup through GetItemData; each call that needs rarity,
        /// attach point, cost or base stats goes through it.
        /// </summary>
        public int MasterItemCode { get; set; }
        public int Amount { get; set; }
        public int Experience { get; set; }
        public int Level { get; set; }
        public int SkillLevel { get; set; }
        public int Skill { get; set; }
        /// <summary>
        /// Current stat values; GetParamValue picks one of Skill, Power, Control, Spin or Stability
        /// according to the master record's attach point.
        /// </summary>
        public int Power { get; set; }
        public int Control { get; set; }
        public int Stability { get; set; }
        public int Spin { get; set; }
        /// <summary>
        /// Enchant amounts; GetEnchantParamType treats the first positive one, in its own fixed
        /// order, as the item's single enchant type.
        /// </summary>
        public int EnchantedSkillPower { get; set; }
        public int EnchantedPower { get; set; }
        public int EnchantedControl { get; set; }
        public int EnchantedStability { get; set; }
        public int EnchantedSpin { get; set; }
        /// <summary>
        /// A locked item makes Saleable return false even when every other sale condition passes.
        /// </summary>
        public bool Locked { get; set; }
        /****************/

        public CharacterItemInfo()
        {
        }

        /// <summary>
        /// Arguments are assigned one-to-one to the properties of the same name, in the declared
        /// order.
        /// </summary>
        public CharacterItemInfo(
            int id, int masterItemCode, int amount, int experience, int level, int skillLevel, int skill, int power, int control, int stability, int spin,
            int enchantedSkillPower, int enchantedPower, int enchantedControl, int enchantedStability, int enchantedSpin, bool locked)
        {
            Id = id;
            MasterItemCode = masterItemCode;
            Amount = amount;
            Experience = experience;
            Level = level;
            SkillLevel = skillLevel;
            Skill = skill;
            Power = power;
            Control = control;
            Stability = stability;
            Spin = spin;
            EnchantedSkillPower = enchantedSkillPower;
            EnchantedPower = enchantedPower;
            EnchantedControl = enchantedControl;
            EnchantedStability = enchantedStability;
            EnchantedSpin = enchantedSpin;
            Locked = locked;
        }

        /****************/

        // 装備品かどうか
        public bool IsEquipment()
        {
            // Answers from the master record on every call, so the result changes only if master
            // data for MasterItemCode changes.
            return GetItemData().IsEquipment;
        }

        // 使用可能品かどうか
        public bool IsConsumable()
        {
            return GetItemData().IsConsumable;
        }

        // サブパラメータ持ちかどうか
        public bool HasSubParam
        {
            get
            {
                return GetItemData().HasSubParam;
            }
        }

        // スキル持ちかどうか
        public bool HasSkill
        {
            get
            {
                return GetItemData().HasSkill;
            }
        }

        // スキル情報取得
        public SkillInfo GetSkillInfo()
        {
            // Builds a fresh SkillInfo from this item each call; nothing is stored on the
            // instance.
            return SkillInfo.Create(this);
        }

        // アイテムマスタデータを取得
        public ITEM_DATA GetItemData()
        {
            // Each call goes back to the MasterDataManager singleton; most methods below depend on
            // this lookup.
            return MasterDataManager.Instance.GetItemData(MasterItemCode);
        }

        // スキルマスターデータ
        public SKILL_DATA GetSkillData(int skillCode)
        {
            // Looks up by the given skill code and ignores this item's own master record.
            return MasterDataManager.Instance.GetSkillData(skillCode);
        }

        // スキルマスターデータ
        public SKILL_DATA GetSkillData()
        {
            // Resolves the skill through the item's master record rather than through the Skill
            // property.
            return GetItemData().GetSkillData();
        }

        // スキルアイコンスプライト名を取得
        public string GetSkillIconSpriteName()
        {
            SKILL_DATA skillData = GetSkillData();
            // An item whose master record yields no skill gets an empty sprite name rather than an
            // exception.
            if (skillData == null)
            {
                return string.Empty;
            }
            return skillData.SpriteName;
        }

        // メインパラメータ名を取得
        public string GetMainParamName()
        {
            // The parameter name follows the master record's main attach point, so two items with
            // the same stats but different slots can show different names.
            return GetParamName(GetMainParamType());
        }

        // サブパラメータ名を取得
        public string GetSubParamName()
        {
            return GetParamName(GetSubParamType());
        }

        // エンチャントパラメータ名を取得
        public string GetEnchantParamName()
        {
            // Uses the same localisation keys as GetParamName, but picks them by enchant type
            // instead of attach point.
            MAIN_PARAMETER enchantParamType = GetEnchantParamType();
            switch (enchantParamType)
            {
                case MAIN_PARAMETER.SKILL_POWER:
                    return TextManager.GetString("SKILL_POWER");
                case MAIN_PARAMETER.POWER:
                    return TextManager.GetString("POWER");
                case MAIN_PARAMETER.CONTROL:
                    return TextManager.GetString("CONTROL");
                case MAIN_PARAMETER.SPIN:
                    return TextManager.GetString("SPIN");
                case MAIN_PARAMETER.STABILITY:
                    return TextManager.GetString("STABILITY");
            }
            // MAIN_PARAMETER.NONE, meaning no positive enchant, reaches here and yields an empty
            // name.
            return string.Empty;
        }

        // メインパラメータアイコン名を取得
        public string GetMainParamIconName()
        {
            return GetParamIconName(GetMainParamType());
        }

        // サブパラメータアイコン名を取得
        public string GetSubParamIconName()
        {
            return GetParamIconName(GetSubParamType());
        }

        // エンチャントパラメータアイコン名を取得
        public string GetEnchantParamIconName()
        {
            // Returns the same icon names that GetParamIconName uses for the matching attach
            // point, so enchant and main parameter icons stay visually aligned.
            MAIN_PARAMETER enchantParamType = GetEnchantParamType();
            switch (enchantParamType)
            {
                case MAIN_PARAMETER.SKILL_POWER:
                    return "Icon skill";
                case MAIN_PARAMETER.POWER:
                    return "Icon power";
                case MAIN_PARAMETER.CONTROL:
                    return "Icon controle";
                case MAIN_PARAMETER.SPIN:
                    return "Icon spin";
                case MAIN_PARAMETER.STABILITY:
                    return "Icon stability";
            }
            return string.Empty;
        }

        // メインパラメータ値を取得
        public int GetMainParam()
        {
            // Current value on this item; GetMainBaseParam gives the master record's base value
            // for the same stat.
            return GetParamValue(GetMainParamType());
        }

        // メインパラメータ値を取得
        public int GetMainBaseParam()
        {
            return GetBaseParamValue(GetMainParamType());
        }

        // サブパラメータ値を取得
        public int GetSubParam()
        {
            return GetParamValue(GetSubParamType());
        }

        // エンチャントパラメータ値を取得
        public int GetEnchantParam()
        {
            // The value follows the type chosen by GetEnchantParamType. For example,
            // EnchantedPower 3 and EnchantedSpin 2 give POWER, so this returns 3 and the spin
            // amount is not shown.
            MAIN_PARAMETER enchantParamType = GetEnchantParamType();
            switch (enchantParamType)
            {
                case MAIN_PARAMETER.SKILL_POWER:
                    return EnchantedSkillPower;
                case MAIN_PARAMETER.POWER:
                    return EnchantedPower;
                case MAIN_PARAMETER.CONTROL:
                    return EnchantedControl;
                case MAIN_PARAMETER.SPIN:
                    return EnchantedSpin;
                case (MAIN_PARAMETER.STABILITY):
                    return EnchantedStability;
            }
            // Reached only for NONE, which means none of the five enchant amounts is positive.
            return 0;
        }

        // パラメータの値を取得
        int GetParamValue(ATTACH_POINT attachPoint)
        {
            // CLUB and ACCESSORY are flagged here; if execution continues past the assertion they
            // fall to the default branch and yield 0.
            DebugUtil.Assert(attachPoint != ATTACH_POINT.CLUB && attachPoint != ATTACH_POINT.ACCESSORY, "Club or Accessory items must have a main parameter set");
            // Fixed slot-to-stat mapping: HEAD reads Skill, UPPER_BODY Power, LOWER_BODY Control,
            // HANDS Spin, FEET Stability. GetBaseParamValue, GetParamName and GetParamIconName use
            // the same mapping, so change all four together.
            switch (attachPoint)
            {
                case ATTACH_POINT.HEAD:
                    return Skill;
                case ATTACH_POINT.UPPER_BODY:
                    return Power;
                case ATTACH_POINT.LOWER_BODY:
                    return Control;
                case ATTACH_POINT.HANDS:
                    return Spin;
                case ATTACH_POINT.FEET:
                    return Stability;
                default:
                    return 0;
            }
        }

        // 基礎パラメータの値を取得
        int GetBaseParamValue(ATTACH_POINT attachPoint)
        {
            // Passes the current master record to the static overload, which reads its fields
            // directly.
            return GetBaseParamValue(GetItemData(), attachPoint);
        }

        // 基礎パラメータの値を取得
        public static int GetBaseParamValue(ITEM_DATA itemData, ATTACH_POINT attachPoint)
        {
            // Same assertion and slot mapping as GetParamValue, but reads the master record's
            // *Base fields. itemData is dereferenced for any slot in the mapping, so it must be
            // non-null there.
            DebugUtil.Assert(attachPoint != ATTACH_POINT.CLUB && attachPoint != ATTACH_POINT.ACCESSORY, "Club or Accessory items must have a main parameter set");
            switch (attachPoint)
            {
                case ATTACH_POINT.HEAD:
                    return itemData.skillBase;
                case ATTACH_POINT.UPPER_BODY:
                    return itemData.powerBase;
                case ATTACH_POINT.LOWER_BODY:
                    return itemData.controlBase;
                case ATTACH_POINT.HANDS:
                    return itemData.spinBase;
                case ATTACH_POINT.FEET:
                    return itemData.stabilityBase;
                default:
                    return 0;
            }
        }

        // パラメータ名を取得
        public static string GetParamName(ATTACH_POINT attachPoint)
        {
            // Only CLUB is asserted here; ACCESSORY passes and ends in the default branch, which
            // returns an empty string.
            DebugUtil.Assert(attachPoint != ATTACH_POINT.CLUB, "Club items must have a main parameter set");
            switch (attachPoint)
            {
                case ATTACH_POINT.HEAD:
                    return TextManager.GetString("SKILL_POWER");
                case ATTACH_POINT.UPPER_BODY:
                    return TextManager.GetString("POWER");
                case ATTACH_POINT.LOWER_BODY:
                    return TextManager.GetString("CONTROL");
                case ATTACH_POINT.HANDS:
                    return TextManager.GetString("SPIN");
                case ATTACH_POINT.FEET:
                    return TextManager.GetString("STABILITY");
                default:
                    return string.Empty;
            }
        }

        // パラメータアイコン名を取得
        public static string GetParamIconName(ATTACH_POINT attachPoint)
        {
            // Same assertion and slot order as GetParamName, returning sprite names instead of
            // localised text.
            DebugUtil.Assert(attachPoint != ATTACH_POINT.CLUB, "Club items must have a main parameter set");
            switch (attachPoint)
            {
                case ATTACH_POINT.HEAD:
                    return "Icon skill";
                case ATTACH_POINT.UPPER_BODY:
                    return "Icon power";
                case ATTACH_POINT.LOWER_BODY:
                    return "Icon controle";
                case ATTACH_POINT.HANDS:
                    return "Icon spin";
                case ATTACH_POINT.FEET:
                    return "Icon stability";
                default:
                    return string.Empty;
            }
        }

        // アイコン背景スプライト名を取得
        public string GetIconBackgroundSpriteName()
        {
            // Passes Enchanted() so the background switches to the enchant variant when any
            // enchant amount sums above zero.
            return GetIconBackgroundSpriteName(GetItemData(), Enchanted());
        }

        // アイコン背景スプライト名を取得
        public static string GetIconBackgroundSpriteName(ITEM_DATA itemData, bool enchanted = false)
        {
            // プレイヤーキャラ
            if (itemData.itemType == 3)
            {
                // itemType 3 is checked first, so it always gets this sprite, even when enchanted
                // is true.
                return "Icon Base";
            }
            else if (enchanted)
            {
                // Rarity is formatted into the name; for example, rarity 4 with an enchant gives
                // "Bg icon_rank4_enchant".
                return string.Format("Bg icon_rank{0}_enchant", itemData.rarity);
            }
            // Without an enchant, rarity 4 gives "Bg icon_rank4".
            return string.Format("Bg icon_rank{0}", itemData.rarity);
        }

        // レアリティスプライト名を取得
        public string GetRaritySpriteName()
        {
            return GetRaritySpriteName(GetItemData());
        }

        // レアリティスプライト名を取得
        public static string GetRaritySpriteName(ITEM_DATA itemData)
        {
            // Rarity 5, for example, gives "Icon Rare5".
            return string.Format("Icon Rare{0}", itemData.rarity);
        }

        // メインパラメータ種類を取得
        public ATTACH_POINT GetMainParamType()
        {
            // The master record decides which slot's stat counts as main; the name, icon and value
            // getters all derive from this result.
            return GetItemData().GetMainParamType();
        }

        // サブパラメータ種類を取得
        public ATTACH_POINT GetSubParamType()
        {
            return GetItemData().GetSubParamType();
        }

        // エンチャントパラメータ種類を取得
        public MAIN_PARAMETER GetEnchantParamType()
        {
            // The checks run in the order skill power, power, stability, spin, control, and the
            // first amount above zero wins. If EnchantedStability and EnchantedControl are both
            // positive, the result is STABILITY.
            if (EnchantedSkillPower > 0)
            {
                return MAIN_PARAMETER.SKILL_POWER;
            }
            else if (EnchantedPower > 0)
            {
                return MAIN_PARAMETER.POWER;
            }
            else if (EnchantedStability > 0)
            {
                return MAIN_PARAMETER.STABILITY;
            }
            else if (EnchantedSpin > 0)
            {
                return MAIN_PARAMETER.SPIN;
            }
            else if (EnchantedControl > 0)
            {
                return MAIN_PARAMETER.CONTROL;
            }
            // Zero or negative amounts across all five yield NONE, which the enchant name, icon
            // and value getters turn into empty or zero results.
            return MAIN_PARAMETER.NONE;
        }

        // 装備マークのスプライト名を取得
        public string GetEquipmentMarkSpriteName()
        {
            // Main slot is checked first, so an Id that also appears among the sub items still
            // gets the main mark.
            if (IsMainSlotItem())
            {
                return "Icon E_main";
            }
            else if (IsSubSlotItem())
            {
                return "Icon_E_sub";
            }
            return string.Empty;
        }

        // メインスロットのアイテムか
        public bool IsMainSlotItem()
        {
            // The slot to inspect comes from the master record's attach point, not from where the
            // item is actually equipped.
            ATTACH_POINT point = (ATTACH_POINT)GetItemData().attachPoint;
            CharacterEquipmentInfo equipInfo = WebAPIManager.GetInstance().CharacterEquipmentInfo;
            var info = equipInfo.GetAttachPointInfo(point);
            // Returns false without an exception when the slot has no info or no main item.
            if (info == null || info.MainCharacterItem == null)
            {
                return false;
            }
            int equipedItemId = equipInfo.GetAttachPointInfo(point).MainCharacterItem.Id;
            // Matched by Id, so a different CharacterItemInfo object holding the same Id also
            // counts as equipped.
            return equipedItemId == Id;
        }

        // サブスロットのアイテムか
        public bool IsSubSlotItem()
        {
            ATTACH_POINT point = (ATTACH_POINT)GetItemData().attachPoint;
            CharacterEquipmentInfo equipInfo = WebAPIManager.GetInstance().CharacterEquipmentInfo;
            // A slot with no info counts as not equipped.
            if (equipInfo.GetAttachPointInfo(point) == null)
            {
                return false;
            }
            foreach (CharacterItemInfo subSlotItem in equipInfo.GetAttachPointInfo(point).SubCharacterItems)
            {
                // Empty sub slots are skipped; only a non-null entry with a matching Id counts.
                if (subSlotItem == null)
                {
                    continue;
                }
                int equipedId = subSlotItem.Id;
                if (equipedId == Id)
                {
                    return true;
                }
            }
            return false;
        }

        // メインスロットでのインデックスを取得
        public int IndexOfMainSlotItem()
        {
            // A slot holds one main item, so the only possible index is 0; -1 means not in the
            // main slot.
            if (IsMainSlotItem())
            {
                return 0;
            }
            return -1;
        }

        // サブスロットでのインデックスを取得
        public int IndexOfSubSlotItem()
        {
            ATTACH_POINT point = (ATTACH_POINT)GetItemData().attachPoint;
            CharacterEquipmentInfo equipInfo = WebAPIManager.GetInstance().CharacterEquipmentInfo;
            int index = 0;
            // -1 means the slot has no info or the Id is not among its sub items.
            if (equipInfo.GetAttachPointInfo(point) == null)
            {
                return -1;
            }
            foreach (CharacterItemInfo subSlotItem in equipInfo.GetAttachPointInfo(point).SubCharacterItems)
            {
                if (subSlotItem == null)
                {
                    // Empty entries still advance the index, so the result is the slot position.
                    // For example, sub items [null, A, B] with this item as B return 2, not 1.
                    index++;
                    continue;
                }
                int equipedId = subSlotItem.Id;
                if (equipedId == Id)
                {
                    return index;
                }
                index++;
            }
            return -1;
        }

        // 指定可能かどうか
        public bool IsAttachVariation(ATTACH_POINT point, EQUIPMENT_VARIATION_BIT variation)
        {
            // Returns false for a missing master record, a different attach point, or no shared
            // variation bit.
            ITEM_DATA itemData = GetItemData();
            if (itemData == null)
            {
                return false;
            }
            if (itemData.attachPoint != (int)point)
            {
                return false;
            }
            // Bitwise test: any overlap passes. For example, attachVariation 6 (bits 2 and 4) with
            // variation 2 passes, but with variation 1 it fails.
            if ((itemData.attachVariation & (int)variation) == 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 売却可能か
        /// </summary>
        /// <returns></returns>
        public bool Saleable()
        {
            // Checks run in order: missing master record, a sell price of zero or less, equipped
            // in the main slot, equipped in a sub slot, then locked. The first check that fails
            // returns false.
            ITEM_DATA itemData = GetItemData();
            if (itemData == null)
            {
                return false;
            }

            // 売却不可
            if (itemData.gold <= 0)
            {
                return false;
            }

            // メインスロットに装備している
            if (IndexOfMainSlotItem() == 0)
            {
                return false;
            }

            // サブスロットに装備している
            if (IndexOfSubSlotItem() >= 0)
            {
                return false;
            }

            // アイテムロック中
            if (Locked)
            {
                return false;
            }

            return true;
        }

        // エンチャント可能な部位か
        public bool IsEnchantableAttachPoint()
        {
            int attachPoint = GetItemData().attachPoint;
            // Every attach point other than CLUB and ACCESSORY is enchantable, which matches the
            // slots that the parameter mapping above supports.
            return attachPoint != (int)ATTACH_POINT.CLUB && attachPoint != (int)ATTACH_POINT.ACCESSORY;
        }

        // エンチャント可能なレアリティか
        public bool IsEnchantableRarity()
        {
            // ★５以上
            return GetItemData().rarity >= 5;
        }

        // エンチャントが付いているか
        public bool Enchanted()
        {
            // Tests the sum of the five amounts. For example, EnchantedPower 2 with the rest 0
            // gives true.
            return EnchantedSkillPower + EnchantedPower + EnchantedControl + EnchantedSpin + EnchantedStability > 0;
        }

        // 合成専用アイテムか
        public bool IsSpecialCombinationItem()
        {
            // Decided by the static ITEM_DATA check on the code alone, without a master-record
            // lookup on this instance.
            return ITEM_DATA.IsSpecialCombinationItem(MasterItemCode);
        }

        // 売却専用アイテムか
        public bool IsSpecialSellItem()
        {
            return ITEM_DATA.IsSpecialSellItem(MasterItemCode);
        }

        // 最大レベルか
        public bool IsMaxLevel()
        {
            // A Level equal to or above the cap counts as max. With a missing master record the
            // cap is 0, so any Level of 0 or more counts as max.
            return LevelCap() <= Level;
        }

        // レベル固定のアイテムか
        public bool IsFixedLevelItem()
        {
            return GetItemData().IsFixedLevelItem();
        }

        // エンチャント素材アイテムか
        public bool IsEnchantMaterialItem()
        {
            return GetItemData().IsEnchantMaterialItem();
        }

        // レベル上限取得
        public int LevelCap()
        {
            return LevelCap(GetItemData());
        }

        // レベル上限取得
        public static int LevelCap(ITEM_DATA itemData)
        {
            // A null master record gives a cap of 0 instead of an exception.
            if (itemData == null)
            {
                return 0;
            }
            return itemData.LevelCap();
        }
        /** 共通処理 **/

        // フィルター処理
        static Predicate<CharacterItemInfo> filterAll = obj =>
        {
            // Used for both FilterType.None and FilterType.All.
            return true;
        };

        // フィルター処理
        static Predicate<CharacterItemInfo> filterClub = obj =>
        {
            // Each slot filter compares the master record's int attachPoint with the enum cast to
            // int.
            return obj.GetItemData().attachPoint == (int)ATTACH_POINT.CLUB;
        };

        // フィルター処理
        static Predicate<CharacterItemInfo> filterUpperBody = obj =>
        {
            return obj.GetItemData().attachPoint == (int)ATTACH_POINT.UPPER_BODY;
        };

        // フィルター処理
        static Predicate<CharacterItemInfo> filterLowerBody = obj =>
        {
            return obj.GetItemData().attachPoint == (int)ATTACH_POINT.LOWER_BODY;
        };

        // フィルター処理
        static Predicate<CharacterItemInfo> filterFeet = obj =>
        {
            return obj.GetItemData().attachPoint == (int)ATTACH_POINT.FEET;
        };

        // フィルター処理
        static Predicate<CharacterItemInfo> filterHead = obj =>
        {
            return obj.GetItemData().attachPoint == (int)ATTACH_POINT.HEAD;
        };

        // フィルター処理
        static Predicate<CharacterItemInfo> filterGlove = obj =>
        {
            return obj.GetItemData().attachPoint == (int)ATTACH_POINT.HANDS;
        };

        // フィルター処理
        static Predicate<CharacterItemInfo> filterAccessory = obj =>
        {
            return obj.GetItemData().attachPoint == (int)ATTACH_POINT.ACCESSORY;
        };

        // フィルター処理
        static Predicate<CharacterItemInfo> filterSkill = obj =>
        {
            // Skill filters use the master record's HasSkill flag, not whether SkillLevel or Skill
            // is nonzero.
            return obj.HasSkill;
        };

        // フィルター処理
        static Predicate<CharacterItemInfo> filterNoSkill = obj =>
        {
            return !obj.HasSkill;
        };

        // フィルター処理
        static Predicate<CharacterItemInfo> filterUnderRarity2 = obj =>
        {
            // Keeps rarity 2 and below, so rarity 1 passes too.
            return obj.GetItemData().rarity <= 2;
        };
        /// <summary>
        /// Every declared FilterType has exactly one entry here (12 of 12). A new enum value needs
        /// an entry, or the Dictionary indexer in Filter throws KeyNotFoundException.
        /// </summary>
        static Dictionary<FilterType, Predicate<CharacterItemInfo>> filterRuleList = new Dictionary<FilterType, Predicate<CharacterItemInfo>>()
        {
            { FilterType.None, filterAll },
            { FilterType.All, filterAll },
            { FilterType.Club, filterClub },
            { FilterType.UpperBody, filterUpperBody },
            { FilterType.LowerBody, filterLowerBody },
            { FilterType.Feet, filterFeet },
            { FilterType.Head, filterHead },
            { FilterType.Glove, filterGlove },
            { FilterType.Accessory, filterAccessory },
            { FilterType.Skill, filterSkill },
            { FilterType.NoSkill, filterNoSkill },
            { FilterType.UnderRarity2, filterUnderRarity2 },
        };

        // ソート処理
        static Comparison<CharacterItemInfo> sortNone = (CharacterItemInfo x, CharacterItemInfo y) =>
        {
            return 0;
        };

        // ソート処理
        static Comparison<CharacterItemInfo> sortParamHigh = (CharacterItemInfo x, CharacterItemInfo y) =>
        {
            // "High" comparisons subtract x from y to sort in descending order. For example, main
            // params 40 and 25 give 25 − 40 = −15, so the 40 item comes first.
            return y.GetMainParam() - x.GetMainParam();
        };

        // ソート処理
        static Comparison<CharacterItemInfo> sortParamLow = (CharacterItemInfo x, CharacterItemInfo y) =>
        {
            return x.GetMainParam() - y.GetMainParam();
        };

        // ソート処理
        static Comparison<CharacterItemInfo> sortLevelHigh = (CharacterItemInfo x, CharacterItemInfo y) =>
        {
            // Levels 10 and 3 give 3 − 10 = −7, so level 10 comes first.
            return y.Level - x.Level;
        };

        // ソート処理
        static Comparison<CharacterItemInfo> sortLevelLow = (CharacterItemInfo x, CharacterItemInfo y) =>
        {
            return x.Level - y.Level;
        };

        // ソート処理
        static Comparison<CharacterItemInfo> sortRarityHigh = (CharacterItemInfo x, CharacterItemInfo y) =>
        {
            // Rarity and cost comparisons look up both master records on every comparison, so a
            // large sort does many lookups.
            return y.GetItemData().rarity - x.GetItemData().rarity;
        };

        // ソート処理
        static Comparison<CharacterItemInfo> sortRarityLow = (CharacterItemInfo x, CharacterItemInfo y) =>
        {
            return x.GetItemData().rarity - y.GetItemData().rarity;
        };

        // ソート処理
        static Comparison<CharacterItemInfo> sortCostHigh = (CharacterItemInfo x, CharacterItemInfo y) =>
        {
            return y.GetItemData().cost - x.GetItemData().cost;
        };

        // ソート処理
        static Comparison<CharacterItemInfo> sortCostLow = (CharacterItemInfo x, CharacterItemInfo y) =>
        {
            return x.GetItemData().cost - y.GetItemData().cost;
        };

        // ソート処理
        static Comparison<CharacterItemInfo> sortSkillLevelHigh = (CharacterItemInfo x, CharacterItemInfo y) =>
        {
            // Only when both items have skills are their levels compared, higher first.
            if (x.HasSkill && y.HasSkill)
            {
                return y.SkillLevel - x.SkillLevel;
            }
            // スキルを持っているほうが上に来る
            return y.HasSkill.CompareTo(x.HasSkill);
        };

        // ソート処理
        static Comparison<CharacterItemInfo> sortSkillLevelLow = (CharacterItemInfo x, CharacterItemInfo y) =>
        {
            if (x.HasSkill && y.HasSkill)
            {
                // Skill levels go lowest first, but the fallback below still puts skill holders
                // ahead of items without skills, the same as the High variant.
                return x.SkillLevel - y.SkillLevel;
            }
            // スキルを持っているほうが上に来る
            return y.HasSkill.CompareTo(x.HasSkill);
        };

        // ソート処理
        static Comparison<CharacterItemInfo> sortNew = (CharacterItemInfo x, CharacterItemInfo y) =>
        {
            // A higher Id sorts first; with Ids 120 and 95, 95 − 120 = −25 puts 120 first.
            return y.Id - x.Id;
        };

        // ソート処理
        static Comparison<CharacterItemInfo> sortOld = (CharacterItemInfo x, CharacterItemInfo y) =>
        {
            return x.Id - y.Id;
        };
        /// <summary>
        /// Every declared SortType has exactly one entry (13 of 13); a missing entry makes the
        /// indexer in Sort throw KeyNotFoundException.
        /// </summary>
        static Dictionary<SortType, Comparison<CharacterItemInfo>> sortRuleList = new Dictionary<SortType, Comparison<CharacterItemInfo>>()
        {
            { SortType.None, sortNone },
            { SortType.ParamHigh, sortParamHigh },
            { SortType.ParamLow, sortParamLow },
            { SortType.LevelHigh, sortLevelHigh },
            { SortType.LevelLow, sortLevelLow },
            { SortType.RarityHigh, sortRarityHigh },
            { SortType.RarityLow, sortRarityLow },
            { SortType.CostHigh, sortCostHigh },
            { SortType.CostLow, sortCostLow },
            { SortType.SkillLevelHigh, sortSkillLevelHigh },
            { SortType.SkillLevelLow, sortSkillLevelLow },
            { SortType.New, sortNew },
            { SortType.Old, sortOld },
        };

        // フィルター処理を行います
        public static List<CharacterItemInfo> Filter(List<CharacterItemInfo> list, FilterType type)
        {
            // Filters a copy, so the caller's list is never changed; the returned list shares the
            // same item objects.
            List<CharacterItemInfo> result = new List<CharacterItemInfo>(list);
            result = result.FindAll(filterRuleList[type]);
            return result;
        }

        // ソート処理を行います
        public static List<CharacterItemInfo> Sort(List<CharacterItemInfo> list, SortType type)
        {
            List<CharacterItemInfo> result = new List<CharacterItemInfo>(list);
            // List.Sort is not stable, so items that compare equal, which under None means every
            // pair, may not keep their input order.
            result.Sort(sortRuleList[type]);
            return result;
        }

        // アイテムリストを取得
        public static void LoadItems(Action<List<CharacterItemInfo>> afterAction = null)
        {
            WebAPIManager manager = WebAPIManager.GetInstance();

            // Requests the items of the character selected in UserInfo at call time.
            var task = manager.WebAPI
                .Interface.ListCharacterItemsAsync(manager.UserInfo.SelectedCharacterId)
                .OnComplete(t =>
                {
                    // afterAction is optional; without it the request still runs but its result is
                    // dropped.
                    if (t.IsCompleted && afterAction != null)
                    {
                        afterAction(t.Result.Items);
                    }
                });
            // The callback passed here calls LoadItems again with the same afterAction, so a
            // restart issues a whole new request rather than reusing this task.
            manager.WebAPI.StartTask(task, () =>
            {
                LoadItems(afterAction);
            }, true);
        }
        /****************/
        /** Json変換 **/

        public override string ToString()
        {
            // "プロパティ名:値"というリストを作成
            var dataList = new string[]{
                    "\"" + "id" + "\":" + Id.ToString(),
                    "\"" + "masterItemCode" + "\":" + MasterItemCode.ToString(),
                    "\"" + "amount" + "\":" + Amount.ToString(),
                    "\"" + "experience" + "\":" + Experience.ToString(),
                    "\"" + "level" + "\":" + Level.ToString(),
                    "\"" + "skillLevel" + "\":" + SkillLevel.ToString(),
                    "\"" + "skill" + "\":" + Skill.ToString(),
                    "\"" + "power" + "\":" + Power.ToString(),
                    "\"" + "control" + "\":" + Control.ToString(),
                    "\"" + "stability" + "\":" + Stability.ToString(),
                    "\"" + "spin" + "\":" + Spin.ToString(),
                    "\"" + "enchantedSkillPower" + "\":" + EnchantedSkillPower.ToString(),
                    "\"" + "enchantedPower" + "\":" + EnchantedPower.ToString(),
                    "\"" + "enchantedControl" + "\":" + EnchantedControl.ToString(),
                    "\"" + "enchantedStability" + "\":" + EnchantedStability.ToString(),
                    "\"" + "enchantedSpin" + "\":" + EnchantedSpin.ToString(),
                    "\"" + "locked" + "\":" + (Locked ? "true" : "false"),
                };

            // リストをカンマで連結して{}で括って出力
            return "{" + string.Join(",", dataList) + "}";
        }

        /// <summary>
        /// Builds an instance from a LitJson object; a null input returns null rather than an empty
        /// item.
        /// </summary>
        static public CharacterItemInfo Create(LitJson.JsonData jsonData)
        {
            if (jsonData == null)
            {
                return null;
            }

            // Starts from default values, so any key absent from the JSON leaves its property at 0
            // or false.
            CharacterItemInfo inst = new CharacterItemInfo();

            LitJson.JsonData prop;
            // Each key is optional and read only when present; the JSON value is converted with an
            // explicit int cast.
            if (jsonData.TryGetValue("id", out prop))
            {
                inst.Id = (int)prop;
            }
            if (jsonData.TryGetValue("masterItemCode", out prop))
            {
                inst.MasterItemCode = (int)prop;
            }
            if (jsonData.TryGetValue("amount", out prop))
            {
                inst.Amount = (int)prop;
            }
            if (jsonData.TryGetValue("experience", out prop))
            {
                inst.Experience = (int)prop;
            }
            if (jsonData.TryGetValue("level", out prop))
            {
                inst.Level = (int)prop;
            }
            if (jsonData.TryGetValue("skillLevel", out prop))
            {
                inst.SkillLevel = (int)prop;
            }
            if (jsonData.TryGetValue("skill", out prop))
            {
                inst.Skill = (int)prop;
            }
            if (jsonData.TryGetValue("power", out prop))
            {
                inst.Power = (int)prop;
            }
            if (jsonData.TryGetValue("control", out prop))
            {
                inst.Control = (int)prop;
            }
            if (jsonData.TryGetValue("stability", out prop))
            {
                inst.Stability = (int)prop;
            }
            if (jsonData.TryGetValue("spin", out prop))
            {
                inst.Spin = (int)prop;
            }
            if (jsonData.TryGetValue("enchantedSkillPower", out prop))
            {
                inst.EnchantedSkillPower = (int)prop;
            }
            if (jsonData.TryGetValue("enchantedPower", out prop))
            {
                inst.EnchantedPower = (int)prop;
            }
            if (jsonData.TryGetValue("enchantedControl", out prop))
            {
                inst.EnchantedControl = (int)prop;
            }
            if (jsonData.TryGetValue("enchantedStability", out prop))
            {
                inst.EnchantedStability = (int)prop;
            }
            if (jsonData.TryGetValue("enchantedSpin", out prop))
            {
                inst.EnchantedSpin = (int)prop;
            }
            if (jsonData.TryGetValue("locked", out prop))
            {
                // locked is the only boolean field and is read with a bool cast.
                inst.Locked = (bool)prop;
            }

            return inst;
        }

        /// <summary>
        /// Expects a JSON array; a null input returns null, while an empty array gives an empty
        /// list.
        /// </summary>
        static public List<CharacterItemInfo> CreateList(LitJson.JsonData jsonData)
        {
            if (jsonData == null)
            {
                return null;
            }

            List<CharacterItemInfo> myList = new List<CharacterItemInfo>();
            for (int i = 0; i < jsonData.Count; ++i)
            {
                // Each element goes through Create, so a null element becomes a null entry in the
                // list.
                myList.Add(CharacterItemInfo.Create(jsonData[i]));
            }

            return myList;
        }

        static public CharacterItemInfo Parse(string json)
        {
            // Parses the text with LitJson, then applies Create's rules for missing keys.
            return CharacterItemInfo.Create(LitJson.JsonMapper.ToObject(json));
        }

        static public List<CharacterItemInfo> ParseList(string json)
        {
            // Like Parse but for a JSON array, applying CreateList's rules to each element.
            return CharacterItemInfo.CreateList(LitJson.JsonMapper.ToObject(json));
        }
    }
}
