/*
 * Switches the locker status panel between its display types and routes equipment updates only to
 * the sub-panels that are currently active. SetStatusDisplayType toggles the background, bar and
 * information panels. SetStatusParam then reads each panel's own active flag, so the display type
 * has to be set first for the intended panel to refresh. The skill panel's active state is not
 * changed here.
 */
using Solleren.Eagle.Network;
using UnityEngine;

public class LockerStatusParamRoot : Eagle.UI.UIBehaviour
{
    [SerializeField]
    private GameObject backGround = null;

    [SerializeField]
    private LockerStatusParamBarTypeRoot barTypeRoot;

    [SerializeField]
    private LockerStatusParamInformationRoot informationRoot;

    [SerializeField]
    private LockerStatusParamBarTypeSkill skill;

    public void SetStatusDisplayType(NewLockerHUD.eSTATUDISPLAYTYPE displayType)
    {
        // The background shows for every display type except None.
        backGround.SetActive(displayType != NewLockerHUD.eSTATUDISPLAYTYPE.None);
        barTypeRoot.gameObject.SetActive(displayType == NewLockerHUD.eSTATUDISPLAYTYPE.Bartype);
        informationRoot.gameObject.SetActive(displayType == NewLockerHUD.eSTATUDISPLAYTYPE.Information);
    }


    public void SetStatusParam(CharacterEquipmentInfo oldinfo, CharacterEquipmentInfo newinfo)
    {
        // activeSelf reads only the panel's own flag, so a hidden panel is skipped and stays stale
        // until the next update after it is shown.
        if (barTypeRoot.gameObject.activeSelf)
        {
            barTypeRoot.SetBarTypeRoot(oldinfo, newinfo);
        }

        if (informationRoot.gameObject.activeSelf)
        {
            informationRoot.SetInformationRoot(newinfo);
        }

        if (skill.gameObject.activeSelf)
        {
            // Skills are taken from the new equipment only; oldinfo is not used for them.
            SetStatusSkill(newinfo);
        }
    }

    public void SetStatusSkill(CharacterEquipmentInfo equipmentInfo)
    {
        // A slot without a main item passes null for its skill.
        SKILL_DATA upperSkill = equipmentInfo.UpperBody.MainCharacterItem != null ? equipmentInfo.UpperBody.MainCharacterItem.GetSkillData() : null;
        SKILL_DATA lowerSkill = equipmentInfo.LowerBody.MainCharacterItem != null ? equipmentInfo.LowerBody.MainCharacterItem.GetSkillData() : null;
        SKILL_DATA headssSkill = equipmentInfo.Head.MainCharacterItem != null ? equipmentInfo.Head.MainCharacterItem.GetSkillData() : null;
        SKILL_DATA handsSkill = equipmentInfo.Hands.MainCharacterItem != null ? equipmentInfo.Hands.MainCharacterItem.GetSkillData() : null;
        SKILL_DATA feetSkill = equipmentInfo.Feet.MainCharacterItem != null ? equipmentInfo.Feet.MainCharacterItem.GetSkillData() : null;
        skill.SetSkillParams(upperSkill, lowerSkill, headssSkill, handsSkill, feetSkill);
    }
}
