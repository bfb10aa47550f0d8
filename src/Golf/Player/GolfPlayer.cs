using UnityEngine;
using Solleren.Eagle.Network;

/// <summary>
/// コース上のプレイヤー（キャラクター、モデル、ボール、クラブ、スキル、MP）
/// </summary>
public class GolfPlayer : MonoBehaviour
{
  public event System.Action<GolfPlayer> onChangeGolfClub;
  public event System.Action<GolfPlayer> onChangeShotAngle;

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

  #endregion

  #region shot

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

  #endregion

  #region skill

  // このショットで使うスキル（使わなければ null）
  public SkillInfo UseSkill { get; set; }

  public int SkillCountRemain { get; set; }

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
