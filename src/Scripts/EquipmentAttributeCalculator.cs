/*
 * Totals the stat bonuses of a character's equipped items and collects the skills those items
 * grant. UpdateAttributes clears the previous totals and skill list, then walks each equipment
 * slot in turn. Every main and sub item adds its base and enchanted stats, but only the main item
 * is looked up in the item and skill master tables for a skill. Mp is recomputed from the
 * accumulated SkillPower, while SetAttributes takes fixed stat values instead and leaves the skill
 * list empty.
 */
using System.Collections.Generic;
using Solleren.Eagle.Network;
using UnityEngine;

public class EquipmentAttributeCalculator
{
    public int Mp { get; protected set; }
    public int Power { get; protected set; }
    public int Control { get; protected set; }
    public int Stability { get; protected set; }
    public int SkillPower { get; protected set; }
    public int Spin { get; protected set; }
    /// <summary>
    /// Sum of the five stats without Mp, recomputed on every read.
    /// </summary>
    public int TotalParam { get { return Power + Control + Stability + SkillPower + Spin; } }
    /// <summary>
    /// Filled only by main items whose master entry has a nonzero skill code, and cleared at the
    /// start of each update.
    /// </summary>
    public System.Collections.Generic.List<SkillData> Skills = new System.Collections.Generic.List<SkillData>();


    public void UpdateAttributes(CharacterEquipmentInfo characterEquipmentInfo)
    {
        // Both resets are needed because slot processing adds onto the current values; without
        // them a second call would double every total and duplicate every skill.
        ResetAttributes();
        ResetSkills();

        ProcessAttachPoint(characterEquipmentInfo.Head);
        ProcessAttachPoint(characterEquipmentInfo.UpperBody);
        ProcessAttachPoint(characterEquipmentInfo.LowerBody);
        ProcessAttachPoint(characterEquipmentInfo.Hands);
        ProcessAttachPoint(characterEquipmentInfo.Feet);
        ProcessAttachPoint(characterEquipmentInfo.Accessory);
        ProcessAttachPoint(characterEquipmentInfo.Club);
    }


    public void SetAttributes(int power, int control, int stability, int skill, int spin)
    {
        ResetAttributes();
        ResetSkills();
        this.Power = power;
        this.Control = control;
        this.Stability = stability;
        this.SkillPower = skill;
        this.Spin = spin;
        // Mp is derived from SkillPower, so it must be recomputed after SkillPower is assigned.
        UpdateMp();
    }

    void ResetAttributes()
    {
        Mp = 0;
        Power = 0;
        Control = 0;
        Stability = 0;
        SkillPower = 0;
        Spin = 0;
    }
    
    void ResetSkills()
    {
        Skills.Clear();
    }
    

    private void ProcessSingleItem(CharacterItemInfo itemInfo)
    {
        if (itemInfo != null)
        {
            Power += itemInfo.Power + itemInfo.EnchantedPower;
            Control += itemInfo.Control + itemInfo.EnchantedControl;
            Stability += itemInfo.Stability + itemInfo.EnchantedStability;
            SkillPower += itemInfo.Skill + itemInfo.EnchantedSkillPower;
            Spin += itemInfo.Spin + itemInfo.EnchantedSpin;
        }
    }


    void UpdateMp()
    {
       // Reads the current SkillPower, so the result reflects only the items processed so far.
       Mp = PlayerParamMaster.Instance.GetMaxMp(this.SkillPower);
    }


    void ProcessSkill(CharacterItemInfo itemInfo)
    {
        if (itemInfo == null) return;

        ITEM_DATA item = null;
        SKILL_DATA skill = null;

        // Any exception from the table lookup is logged and the item's skill is skipped, while the
        // stats already added by ProcessSingleItem stay in the totals.
        try
        {
            ItemTable itemTable = MasterDataManager.Instance.Get<ItemTable>();
            item = itemTable.Get(itemInfo.MasterItemCode);
        }
        catch
        {
            Debug.LogError("[EQUIPMENT] Could not find item in master for id " + itemInfo.MasterItemCode);
            return;
        }
        

        //スキルを持っていない場合は処理しない
        if (item.skillCode == 0) { return; }

        try
        {
            SkillTable skillTable = MasterDataManager.Instance.Get<SkillTable>();

            skill = skillTable.Get(item.skillCode);
        }
        catch
        {
            Debug.LogError("[EQUIPMENT] Could not find skill in master for id " + item.skillCode);
            return;
        }

        if (skill != null)
        {
            // The skill level comes from the equipped item, not from the master data.
            Skills.Add(new SkillData(skill, itemInfo.SkillLevel));
        }
    }


    private void ProcessAttachPoint(CharacterAttachPointInfo attachPointInfo)
    {
        // A null slot adds nothing and does not recompute Mp.
        if (attachPointInfo == null) return;

        ProcessSingleItem(attachPointInfo.MainCharacterItem);
        ProcessSkill(attachPointInfo.MainCharacterItem);

        foreach (CharacterItemInfo itemInfo in attachPointInfo.SubCharacterItems)
        {
            ProcessSingleItem(itemInfo);
        }

        // Runs after every non-null slot, so after the last one Mp matches the full SkillPower
        // total; if every slot is null, Mp stays at the 0 set by ResetAttributes.
        UpdateMp();
    }


}
