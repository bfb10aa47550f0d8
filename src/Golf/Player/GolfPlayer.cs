using UnityEngine;
using System.Collections.Generic;
using Solleren.Eagle.Network;

/// <summary>
/// コース上のプレイヤー（キャラクター、モデル、ボール、クラブ、スキル、MP）
/// </summary>
public class GolfPlayer : MonoBehaviour
{
  public event System.Action<GolfPlayer> onChangeGolfClub;
  public event System.Action<GolfPlayer> onChangeShotAngle;
  public event System.Action<GolfPlayer> onUpdateEstimatedLandingPoint;
  public event System.Action<GolfPlayer> onUseSkillCount;

  public CharacterInfo CharacterInfo { get; set; }

  public AvatarModel Model { get; set; }

  public BallBehaviour GolfBall { get; set; }

  public Vector3 BallPosition { get { return GolfBall.transform.position; } }

  public Vector3 EstimatedLandingPoint { get; set; }

  #region replay

  // 対戦相手のリプレイ（自分のプレイでは null）
  public ReplayData ReplayData { get; set; }

  public bool IsReplay { get { return ReplayData != null; } }

  #endregion

  #region parameters

  public int Power { get; set; }
  public int Control { get; set; }
  public int Spin { get; set; }
  public int Stability { get; set; }
  public int SkillPower { get; set; }

  // 装備の強化エフェクトのレベル（0 は無し）
  public int EnchantLevel { get; set; }

  public float ShotLineRenderTime { get { return PlayerParamMaster.Instance.GetShotLineRenderTime(Stability); } }

  public float AdditionalNiceShotRange { get { return PlayerParamMaster.Instance.GetAdditionalNiceShotRange(Stability); } }

  public float AdditionalPowerTorque { get { return PlayerParamMaster.Instance.GetAdditionalShotPowerTorque(Stability); } }

  public float MaxAdditionalPowerTorque { get { return PlayerParamMaster.Instance.GetMaxAdditionalShotPowerTorque(); } }

  public int NecessaryStabilityToAddShotPowerTorque(float powerTorqueDifference)
  {
    return PlayerParamMaster.Instance.GetNecessaryStabilityToAddShotPowerTorque(powerTorqueDifference);
  }

  public int MaxMp { get { return PlayerParamMaster.Instance.GetMaxMp(SkillPower); } }

  #endregion

  #region shot

  public ClubSet ClubSet { get; set; }

  // 一番飛ぶクラブ（パターを除く）
  public GolfClub MaxDistanceGolfClub
  {
    get {
      GolfClub max = null;
      foreach (GolfClub club in ClubSet) {
        if (!club.IsPutter() && (max == null || club.Distance > max.Distance)) {
          max = club;
        }
      }
      return max;
    }
  }

  private GolfClub currentClub;
  public GolfClub CurrentClub
  {
    get { return currentClub; }
    set
    {
      currentClub = value;
      if (onChangeGolfClub != null) {
        onChangeGolfClub(this);
      }
    }
  }

  public SHOT_CURVE_DATA ShotCurveType { get; set; }

  // ゲージで合わせたショットの強さ（0〜1）
  public float AssistedShotPower { get; set; }

  // 推定落下地点（ショットの向きと強さ）から狙うパワーを求める
  public void UpdateShotAssist()
  {
    Vector3 diff = EstimatedLandingPoint - BallPosition;
    diff.y = 0f;
    AssistedShotPower = CurrentClub.GetShotPower(diff.magnitude);
  }

  // ショットの向きと狙うパワーから推定落下地点を求める
  public void UpdateEstimatedLandingPoint()
  {
    Vector3 distance = CurrentClub.GetShotDistance(Mathf.Clamp01(AssistedShotPower), ShotCurveType.code);
    EstimatedLandingPoint = BallPosition + GolfBall.ShotRotation * distance;
    if (onUpdateEstimatedLandingPoint != null) {
      onUpdateEstimatedLandingPoint(this);
    }
  }

  public void RotateShotAngle(float angle)
  {
    GolfBall.ShotAngle += angle;
    UpdateEstimatedLandingPoint();
    if (onChangeShotAngle != null) {
      onChangeShotAngle(this);
    }
  }

  #endregion

  #region skill

  // このショットで使うスキル（使わなければ null）
  public SkillInfo UseSkill { get; set; }

  public int SkillCountRemain { get; set; }

  // 装備で使えるスキル
  public List<SkillInfo> UseableSkillList { get; set; }

  public bool CanUseSkill(SkillInfo skill)
  {
    return skill == null || skill.GetCost() <= BeforeMp;
  }

  // 発動スキルを1回使う
  public void UseSkillCount()
  {
    SkillCountRemain--;
    if (onUseSkillCount != null) {
      onUseSkillCount(this);
    }
  }

  public int Mp { get; set; }

  // ホール開始時の MP
  public int BeforeMp { get; set; }

  public SkillInfo.SkillSet GetSkillSet(SkillKind kind)
  {
    return UseSkill == null ? null : UseSkill.GetSkillSet(kind);
  }

  public bool IsBunkerAdvantageClub
  {
    get { return UseSkill != null && CurrentClub != null && UseSkill.IsBunkerClubShot(CurrentClub.Club); }
  }

  #endregion
}
