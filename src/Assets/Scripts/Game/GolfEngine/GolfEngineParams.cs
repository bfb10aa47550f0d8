/*
 * Holds the tunable shot constants and the course's per-ground parameters, and supplies GolfEngine
 * with each piece of a shot: ground ratios, wind, loft, direction, torque, curve and impact
 * ratios. Initialize must run before any ground query. SetSkillParam temporarily overwrites the
 * miss-shot constants and RevertSkillParam restores the values captured in Awake, so the two calls
 * must be paired around a shot.
 */
using UnityEngine;
using System.Collections.Generic;

public class GolfEngineParams : MonoBehaviour
{	
	#region editor param
	
	// 風力係数
	[SerializeField]
	private float windForceRatio;
	// 地面傾斜の反映率
	[SerializeField]
	private float groundTiltRatio;
	// グッドショットの威力比
	[SerializeField]
	private float niceShotPowerRatio;
	// ミスショットの威力比
	[SerializeField]
	private float normalShotPowerRatio;
	[SerializeField]
	private float defaultNormalShotAngleMin;
	[SerializeField]
	private float defaultNormalShotAngleMax;
	// 曲がり球の際のスピン量
	[SerializeField]
	private float defaultCurveShotTorque;
	// 曲がり球の際の威力比
	[SerializeField]
	private float curveShotPowerRatio;
	// 曲がり球の最大曲がり量
	[SerializeField]
	private float curveParamMax;
	
	#endregion
	



	private Dictionary<GroundType, GolfCourseGroundParam> groundParams;
	private GolfCourseGroundParam bunkerSkillGroundParam;
	// スキル用一時避難場所
	private float initialNormalShotPowerRatio;
	private float initialDefaultNormalShotAngleMin;
	private float initialDefaultNormalShotAngleMax;


	/// <summary>
	/// Captures the inspector values before any skill can change them; RevertSkillParam restores
	/// this baseline.
	/// </summary>
	private void Awake()
	{
		initialNormalShotPowerRatio = normalShotPowerRatio;
		initialDefaultNormalShotAngleMin = defaultNormalShotAngleMin;
		initialDefaultNormalShotAngleMax = defaultNormalShotAngleMax;
	}
	
	public void Initialize(int courseCode)
	{
		COURSE_GROUND_PARAM_DATA courseGroundParam = 
		  	MasterDataManager.Instance.Get<CourseGroundParamTable>().Get(courseCode);
		groundParams = courseGroundParam.GetGroundParams();
		bunkerSkillGroundParam = courseGroundParam.GetBunkerSkillGroundParam();
	}
	
	#region shot param calculator
		
	// ゴルフ場の地面関連のパラメータに追加値を加算して返す
	public GolfCourseGroundParam CalculateGroundParam(GolfCourseGroundParam groundParam,
	                                                  float additionalPowerTorque,
	                                                  float additionalNiceShotRange)
	{
		// Both minimums rise by the same bonus but never past their maximums, which stay fixed: a
		// min of 0.8, max of 1.0 and bonus of 0.3 give 1.0. The nice-shot range is added without a
		// cap here.
		GolfCourseGroundParam additionalParam = new GolfCourseGroundParam(groundParam);
		
		float additionalPower = additionalParam.shotPowerRatioMin + additionalPowerTorque;
		additionalParam.shotPowerRatioMin = Mathf.Min(additionalPower, additionalParam.shotPowerRatioMax);
		
		float additionalTorque = additionalParam.shotTorqueRatioMin + additionalPowerTorque;
		additionalParam.shotTorqueRatioMin = Mathf.Min(additionalTorque, additionalParam.shotTorqueRatioMax);
		
		additionalParam.niceShotRange += additionalNiceShotRange;
		
		return additionalParam;
	}
	
	
	// 現在のプレイヤーの状態から判定し使用すべき地面関連のパラメータを取得する
	public GolfCourseGroundParam GetGroundParam(GolfPlayer player)
	{
		GolfCourseGroundParam param = GetDefaultGroundParam(player);
		return CalculateGroundParam(param, player.AdditionalPowerTorque, player.AdditionalNiceShotRange);
	}

	public GolfCourseGroundParam GetDefaultGroundParam(GolfPlayer player)
	{
		GroundType type = player.GolfBall.GroundType;
		// Starts from the None entry, which must exist or the lookup throws. On a bunker, a
		// bunker-advantage club takes the skill parameters ahead of any bunker entry. Ground types
		// with no entry keep the None values.
		GolfCourseGroundParam param = groundParams[GroundType.None];
		if (GroundTypeHelper.IsBunkerGround(type) && player.IsBunkerAdvantageClub)
		{
			param = bunkerSkillGroundParam;
		}
		else if (groundParams.ContainsKey(type))
		{
			param = groundParams[type];
		}
		return param;
	}
	
	public Vector3 GetWindForce(Vector3 direction, float velocity)
	{
		return direction * (velocity * windForceRatio);
	}
	
	public float GetCurveShotAdditive(SHOT_CURVE_DATA curveType, GolfClub club)
	{
		if (curveType.IsHCurve())
		{
			return curveType.additive * club.SideCurveReflectionRatio;
		}
		return 0f;
	}
	
	public float GetCurvePowerRatio(SHOT_CURVE_DATA curveType)
	{
		if (curveType.IsHCurve())
		{
			return curveShotPowerRatio;
		}
		return 1f;
	}
	
	
	/// <summary>
	/// A side curve uses the side ratio, because that branch is tested before the high and low
	/// ones.
	/// </summary>
	public float GetLoft(SHOT_CURVE_DATA curveType, GolfClub club)
	{
		float loft = club.Loft;
		if (curveType.IsHCurve())
		{
			loft += curveType.loft * club.SideCurveReflectionRatio;	
		}
		else if (curveType.IsHigh())
		{
			loft += curveType.loft * club.HighCurveReflectionRatio;
		}
		else if (curveType.IsLow())
		{
			loft += curveType.loft * club.LowCurveReflectionRatio;
		}
		return loft;
	}
	
	public float GetCurveParam(SHOT_CURVE_DATA curveType, GolfClub club)
	{
		if (curveType.IsHCurve())
		{
			float paramAbs = curveParamMax * curveType.additive * club.SideCurveReflectionRatio;
			// Slices and hooks get the same size of value; slices are positive and hooks negative.
			return curveType.IsSlice() ? paramAbs : -paramAbs;	
		}
		return 0f;
	}
	
	/// <summary>
	/// Rotations apply right to left. The forward vector is lifted by loft about the left axis,
	/// turned into the ball's shot frame, yawed about world up by the miss and curve angles, then
	/// tilted toward the slope by groundTiltRatio. For a normal shot with impact 0.5, min 2 and max
	/// 10, the miss is 2 + 0.5 × 8 = 6 degrees, turned against the impact's sign.
	/// </summary>
	public Vector3 CalcShotDirection(BallBehaviour ball, GolfClub club, float impactPoint, ShotImpactType impactType, 
	                                 SHOT_CURVE_DATA curveType, bool tiltEnable)
	{
		Vector3 shotDirection = new Vector3(0f, 0f, 1f);
		
		float loft = GetLoft(curveType, club);
		Quaternion rotationLoft = Quaternion.AngleAxis(loft, Vector3.left);
		
		float angle = 0f;
		if (impactType == ShotImpactType.NormalShot)
		{
			float minMax = this.defaultNormalShotAngleMin + Mathf.Abs(impactPoint) * (defaultNormalShotAngleMax - defaultNormalShotAngleMin);
			angle -= Mathf.Sign(impactPoint) * minMax;
		}
		
		if (curveType.IsSlice())
		{
			angle -= curveType.angle;
		}
		else if (curveType.IsHook())
		{
			angle += curveType.angle;
		}
		
		Quaternion rotationDir = Quaternion.AngleAxis(angle, Vector3.up);
		
		Quaternion rotationTilt = Quaternion.identity;
		if (tiltEnable)
		{
			rotationTilt = Quaternion.Lerp(Quaternion.identity, ball.GetGroundTilt(), groundTiltRatio);
		}
		
		shotDirection = (rotationTilt * rotationDir) * ball.ShotRotation * rotationLoft * shotDirection;
		
		return shotDirection;
	}
	
	public float GetGroundTypePowerRatio(GolfPlayer player)
	{
		GolfCourseGroundParam param = GetGroundParam(player);
		float powerMin = param.shotPowerRatioMin;
		float powerMax = param.shotPowerRatioMax;
		// Unity's float Random.Range includes both ends, so every shot draws a fresh ratio inside
		// the ground's range.
		return Random.Range(powerMin, powerMax);
	}
	
	public float GetGroundTypeTorqueRatio(GolfPlayer player)
	{
		GolfCourseGroundParam param = GetGroundParam(player);
		float torqueMin = param.shotTorqueRatioMin;
		float torqueMax = param.shotTorqueRatioMax;
		return Random.Range(torqueMin, torqueMax);
	}

	public Vector3 CalcShotTorque(BallBehaviour ball, GolfClub club, ShotImpactType impactType, float curve, SHOT_CURVE_DATA curveType)
	{
		// Backspin comes from the club's spin. The curve term goes into the vector's y component,
		// so once rotated into the shot frame it spins the ball about its vertical axis, with
		// opposite signs for slice and hook.
		float x = club.Spin;
		float z = 0f;
		if (curveType.IsSlice())
		{
			z += defaultCurveShotTorque * curve; 
		}
		else if (curveType.IsHook())
		{
			z -= defaultCurveShotTorque * curve;
		}
		
		Vector3 shotTorque = new Vector3(x, z, 0f);
		shotTorque = ball.ShotRotation * shotTorque;

		return shotTorque;
	}
	
	public float GetShotImpactPowerRatio(ShotImpactType type)
	{
		// Impact types other than nice and normal give 0.
		float ratio = 0f;
		switch (type)
		{
			case ShotImpactType.NiceShot:
				ratio = niceShotPowerRatio;
				break;
			case ShotImpactType.NormalShot:	
				ratio = normalShotPowerRatio;
				break;
		}
		return ratio;
	}

	/// <summary>
	/// Replaces the miss-shot power ratio with a percent from the skill and scales the miss angles
	/// from their saved baselines, so repeated calls don't compound. A null skill, or one without
	/// PowerUpShot, changes nothing.
	/// </summary>
	public void SetSkillParam(SkillInfo skill)
	{
		if (skill == null) { return; }

		SkillInfo.SkillSet miss = skill.GetSkillSet(SkillKind.PowerUpShot);
		if (miss != null)
		{
			normalShotPowerRatio = miss.GetParam2AsFloat(1) * 0.01f;
			float rate = miss.GetParam2AsFloat(0) * 0.01f;
			defaultNormalShotAngleMin = initialDefaultNormalShotAngleMin * rate;
			defaultNormalShotAngleMax = initialDefaultNormalShotAngleMax * rate;
		}
	}
	
	public void RevertSkillParam()
	{
		normalShotPowerRatio = initialNormalShotPowerRatio;
		defaultNormalShotAngleMin = initialDefaultNormalShotAngleMin;
		defaultNormalShotAngleMax = initialDefaultNormalShotAngleMax;
	}
	
	#endregion
}
