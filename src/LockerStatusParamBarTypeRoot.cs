/*
 * Turns an old and a new equipment set into a total and five parameter bars. Each set goes through
 * its own EquipmentAttributeCalculator. The total label shows the new set's TotalParam, and each
 * bar gets both old and new values so it can mark rises and falls.
 */
using UnityEngine;

public class LockerStatusParamBarTypeRoot : Eagle.UI.UIBehaviour
{
    [SerializeField]
    private NumberAnimation total;
    [SerializeField]
    private LockerStatusParamBarTypeParts power;
    [SerializeField]
    private LockerStatusParamBarTypeParts control;
    [SerializeField]
    private LockerStatusParamBarTypeParts stability;
    [SerializeField]
    private LockerStatusParamBarTypeParts spin;
    [SerializeField]
    private LockerStatusParamBarTypeParts mana;

    public void SetBarTypeRoot(Solleren.Eagle.Network.CharacterEquipmentInfo oldinfo, Solleren.Eagle.Network.CharacterEquipmentInfo newinfo)
    {
        // Separate calculators keep the two sets' results apart; both are filled before any bar is
        // set.
        EquipmentAttributeCalculator oldField = new EquipmentAttributeCalculator();
        EquipmentAttributeCalculator newField = new EquipmentAttributeCalculator();

        oldField.UpdateAttributes(oldinfo);
        newField.UpdateAttributes(newinfo);

        if (total.text != newField.TotalParam.ToString())
        {
            total.text = newField.TotalParam.ToString();
        }

        power.SetParams(Solleren.Eagle.Network.MAIN_PARAMETER.POWER, oldField.Power, newField.Power);
        control.SetParams(Solleren.Eagle.Network.MAIN_PARAMETER.CONTROL, oldField.Control, newField.Control);
        stability.SetParams(Solleren.Eagle.Network.MAIN_PARAMETER.STABILITY, oldField.Stability, newField.Stability);
        spin.SetParams(Solleren.Eagle.Network.MAIN_PARAMETER.SPIN, oldField.Spin, newField.Spin);
        // The mana bar is fed the SKILL_POWER values.
        mana.SetParams(Solleren.Eagle.Network.MAIN_PARAMETER.SKILL_POWER, oldField.SkillPower, newField.SkillPower);
    }

    void OnEnable()
    {
        total.Reset();
    }
}
