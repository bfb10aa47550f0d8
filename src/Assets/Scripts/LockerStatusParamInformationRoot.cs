/*
 * Fills the locker information panel from a character's equipment. One calculator pass yields
 * total, power, control, stability, spin and skill-power values, and each value goes to its own
 * setter that turns it into display figures. Power becomes a carry distance through the
 * GolfClubParams/W1 club asset. Control is matched against the shot-curve master table to show the
 * highest unlocked level per curve type and an icon for the next unlock. Each setter returns
 * without writing if any of its widgets is unassigned, so only that group stays stale while the
 * others still update.
 */
using Solleren.Eagle.Network;
using Eagle;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class LockerStatusParamInformationRoot : Eagle.UI.UIBehaviour
{
    [SerializeField]
    private NumberAnimation total;

    [SerializeField]
    private UILabel carryLabel;

    [SerializeField]
    private UILabel hookLvLabel;

    [SerializeField]
    private UILabel sliceLvLabel;

    [SerializeField]
    private UILabel highLvLabel;

    [SerializeField]
    private UILabel lowLvLabel;

    [SerializeField]
    private UISprite iconSwingSpr;

    [SerializeField]
    private UILabel locusLabel;

    [SerializeField]
    private UILabel impactLabel;

    [SerializeField]
    private UILabel lieLabel;

    [SerializeField]
    private UILabel spinLabel;

    [SerializeField]
    private UILabel manaLabel;

    [SerializeField]
    private UILabel manaRecoverLabel;

    /// <summary>
    /// Maps each curve type to its icon sprite name; a next-unlock entry whose type is absent here
    /// hides the icon instead of failing the lookup.
    /// </summary>
    private readonly Dictionary<ShotCurveTypeEnum, string> curveSpriteTable = new Dictionary<ShotCurveTypeEnum, string>()
    {
        { ShotCurveTypeEnum.Hook, "icon_swing_hook1" },
        { ShotCurveTypeEnum.Slice, "icon_swing_slice1" },
        { ShotCurveTypeEnum.High, "icon_swing_high1" },
        { ShotCurveTypeEnum.Low, "icon_swing_low1" },
    };

    /// <summary>
    /// A fresh calculator is built on every call, so nothing carries over between equipment
    /// changes, and the setters are independent of each other's order.
    /// </summary>
    public void SetInformationRoot(CharacterEquipmentInfo newinfo)
    {
        EquipmentAttributeCalculator calculator = new EquipmentAttributeCalculator();
        calculator.UpdateAttributes(newinfo);
        SetTotalLabel(calculator.TotalParam);
        SetPowerLabel(calculator.Power);
        SetControlLabel(calculator.Control);
        SetStabilityLabel(calculator.Stability);
        SetSpinLabel(calculator.Spin);
        SetSkillPowerLabel(calculator.SkillPower);
    }

    private void SetTotalLabel(int totalParam)
    {
        if (total == null)
        {
            return;
        }

        // Text is assigned only when the string differs, so an unchanged total leaves the animated
        // number alone.
        if (total.text != totalParam.ToString())
        {
            total.text = totalParam.ToString();
        }
    }

    private void SetPowerLabel(int power)
    {
        if (carryLabel == null)
        {
            return;
        }

        GolfClubParam param = Resources.Load("GolfClubParams/W1", typeof(GolfClubParam)) as GolfClubParam;
        // The club's distance info is looked up by the asset's own club type and stored on the
        // asset before the club is built with the given power.
        param.shotDistanceClubInfo = ShotDistanceInfoManager.Instance.GetInfoByClub(param.GetClubEnum());

        GolfClub club = new GolfClub(param, power);
        // The club distance is converted with MeterToYard and rounded to whole yards, e.g. 201.4
        // shows as 201.
        int carry = Mathf.RoundToInt(club.Distance.MeterToYard());

        carryLabel.text = carry.ToString();
    }

    private void SetControlLabel(int control)
    {
        if (hookLvLabel == null)
        {
            return;
        }

        if (sliceLvLabel == null)
        {
            return;
        }

        if (highLvLabel == null)
        {
            return;
        }

        if (lowLvLabel == null)
        {
            return;
        }

        // All five widgets are required; if any one is missing, neither the levels nor the icon
        // are touched.
        if (iconSwingSpr == null)
        {
            return;
        }

        List<SHOT_CURVE_DATA> curveTable = MasterDataManager.Instance.Get<ShotCurveTable>().All();
        // An entry counts as unlocked when its neededControl is at or below control. The query is
        // deferred, so it is re-run for each of the four level lookups below.
        IEnumerable<SHOT_CURVE_DATA> curve = curveTable.Where(c => c.neededControl <= control);

        // A curve type with no unlocked entry shows 0.
        hookLvLabel.text = GetMaxCurveLevel(curve, ShotCurveTypeEnum.Hook).ToString();
        sliceLvLabel.text = GetMaxCurveLevel(curve, ShotCurveTypeEnum.Slice).ToString();
        highLvLabel.text = GetMaxCurveLevel(curve, ShotCurveTypeEnum.High).ToString();
        lowLvLabel.text = GetMaxCurveLevel(curve, ShotCurveTypeEnum.Low).ToString();

        // This picks the first entry in table order that is still locked, not the one with the
        // smallest requirement. With control 30 and locked entries needing 40 then 35, it picks
        // the 40 entry.
        SHOT_CURVE_DATA next = curveTable.FirstOrDefault(c => c.neededControl > control);
        // The icon is hidden when everything is unlocked or when the next entry's type has no
        // sprite.
        if (next == null || !curveSpriteTable.ContainsKey(next.shotType))
        {
            iconSwingSpr.gameObject.SetActive(false);
            return;
        }

        iconSwingSpr.gameObject.SetActive(true);

        iconSwingSpr.spriteName = curveSpriteTable[next.shotType];
        // Resizes the sprite to the native size of the newly set sprite.
        iconSwingSpr.MakePixelPerfect();
    }

    private int GetMaxCurveLevel(IEnumerable<SHOT_CURVE_DATA> curves, ShotCurveTypeEnum type)
    {
        // Sorting ascending by level and taking the last gives the highest unlocked level, e.g.
        // Hook entries at levels 1, 2 and 3 yield 3.
        SHOT_CURVE_DATA maxCurveData = curves.Where(c => c.shotType == type).OrderBy(c => c.level).LastOrDefault();
        if (maxCurveData == null)
        {
            return 0;
        }

        return maxCurveData.level;
    }

    private void SetStabilityLabel(int stability)
    {
        if (locusLabel == null)
        {
            return;
        }

        if (impactLabel == null)
        {
            return;
        }

        if (lieLabel == null)
        {
            return;
        }

        PlayerParamMaster playerParamMaster = PlayerParamMaster.Instance;
        // "F1" keeps one decimal, e.g. 2.34 shows as "2.3".
        locusLabel.text = playerParamMaster.GetShotLineRenderTime(stability).ToString("F1");
        // The fraction is scaled by 100 and rounded, e.g. 0.127 becomes 13 and shows as "+13". The
        // plus sign is added unconditionally.
        int impact = Mathf.RoundToInt(100.0f * playerParamMaster.GetAdditionalNiceShotRange(stability));
        impactLabel.text = string.Format("+{0}", impact);
        int lie = Mathf.RoundToInt(100.0f * playerParamMaster.GetAdditionalShotPowerTorque(stability));
        lieLabel.text = string.Format("+{0}", lie);
    }

    private void SetSpinLabel(int spin)
    {
        if (spinLabel == null)
        {
            return;
        }

        PlayerParamMaster playerParamMaster = PlayerParamMaster.Instance;
        spinLabel.text = playerParamMaster.GetSpinPowerLimit(spin).ToString();
    }

    private void SetSkillPowerLabel(int skillPower)
    {
        if (manaLabel == null)
        {
            return;
        }

        if (manaRecoverLabel == null)
        {
            return;
        }

        PlayerParamMaster playerParamMaster = PlayerParamMaster.Instance;
        manaLabel.text = playerParamMaster.GetMaxMp(skillPower).ToString();
        manaRecoverLabel.text = playerParamMaster.GetRestoreMp(skillPower).ToString();
    }
}
