/*
 * Drives each shot as a static service. Initialize loads the engine prefab once, SetShotParam
 * stores the player's input, and Shoot(player) combines ground, club, skill and impact factors
 * into a launch direction, speed and torque for the ball, then hands a record to Scorerer and
 * raises onShoot. Ball events wired by SetEventListner apply landing spin and report results
 * through onShotFinished. A shot guide repeatedly fires a ghost ball without wind or miss effects.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class GolfEngine : MonoBehaviour
{
	#region singleton

	public static GolfEngine Instance{ get; private set; }

	public static bool IsGolfBallGhostExists { get { return golfBallGhost != null; } }

	#endregion


	#region EventHandler

	public static event Action<ShotRecord> onShoot;
	public static event Action<ShotRecord> onShotFinished;

	#endregion



	#region define
	
	public struct GroundEffect
	{
		public float powerRatio;
		public float torqueRatio;
		public bool tiltEnable;
	}
	
	private static readonly float approachShotDistance = 30f;

	#endregion
	
	

	#region temp

	
	public static Vector3 WindDirection{get; set;}
	public static float WindVelocity{get; set;}
	public static IBallSpin BallSpin{get; set;}
	public static GolfPlayer Player{get; set;}
	public static Scorerer Scorerer{get; set;}


	
	#endregion
	



	#region member

	private static int groundLayer = LayerMask.NameToLayer("Ground");
	private static int ghostLayer = LayerMask.NameToLayer("GolfBallGhost");
	private static GolfEngineParams engineParams;
	private static BallBehaviour golfBallGhost;
		
	
	public struct ShotParam
	{
		public float power;
		public SHOT_CURVE_DATA curveType;
		public float impactPoint;
		/// <summary>
		/// When set, this one value replaces both the ground power ratio and the torque ratio,
		/// instead of random draws.
		/// </summary>
		public float? impactRate;
	}
	
	/// <summary>
	/// Written by SetShotParam and read by Shoot(player), so it must be set before each shot.
	/// </summary>
	private static ShotParam shotParam;

	#endregion


	


	
	
	
	#region eventListner
	
	
	/// <summary>
	/// Acts only on the first ground contact. With the TomahawkShot skill the ball stops at the
	/// contact point and no spin is applied. Otherwise spin is added as an instant velocity change
	/// rotated into the shot's frame, but only when spin power, spin direction and horizontal speed
	/// are all nonzero. The spin is reported to Scorerer whether or not it was applied.
	/// </summary>
	private static void OnTouchGround(BallBehaviour ball, Collision coll, bool firstTouch)
	{
		if (!firstTouch) { return; }

		if (Player.GetSkillSet(SkillKind.TomahawkShot) != null)
		{
			ball.StopBallOnGround(coll.contacts[0].point);
			return;
		}

		if (BallSpin != null)
		{
			Vector2 spinDir = BallSpin.SpinDir;
			int spinPower = BallSpin.SpinPower;
			Rigidbody rigidbody = ball.rigidbody;
			Vector3 velocity = rigidbody.velocity;
			velocity.y = 0f;
			if (spinPower > 0 && spinDir.sqrMagnitude > 0f && velocity.sqrMagnitude > 0f)
			{
				Vector3 spin = new Vector3(spinDir.x, 0f, spinDir.y);
				spin *= spinPower;
				spin = ball.ShotRotation * spin;
				rigidbody.AddForce(spin, ForceMode.VelocityChange);
			}
			Scorerer.SetBallSpinPower(spinDir, spinPower);
		}
	}
	
	
	private static void OnShotFinished(BallBehaviour ball)
	{
		ShotRecord record = Scorerer.SetShotResult(ball);
		if (onShotFinished != null)
		{
			onShotFinished(record);
		}
	}
	
	
	public static void SetEventListner(BallBehaviour ball)
	{
		ball.onTouchGround += OnTouchGround;
		ball.onShotFinished += OnShotFinished;
	}


	#endregion




	#region initialize
	
	/// <summary>
	/// Later calls return early while Instance is set. Subscribers from earlier use are cleared,
	/// and collisions between the ground and ghost layers are switched back on.
	/// </summary>
	public static void Initialize(int courseCode)
	{
		if (Instance != null) { return; }
		
		GameObject engineObject = Instantiate(Resources.Load("GolfCourseObjects/GolfEngine")) as GameObject;
		Instance = engineObject.GetComponent<GolfEngine>();
		engineParams = engineObject.GetComponent<GolfEngineParams>();
		
		engineParams.Initialize(courseCode);
		onShoot = null;
		onShotFinished = null;
		Physics.IgnoreLayerCollision(groundLayer, ghostLayer, false);
	}
	
	#endregion	
	
	
	
	#region public method
	
	public static Vector3 AdjustToGround(Vector3 point)
	{
		// Casts straight down from a height of 10000, hitting the ground layer only; if nothing is
		// hit, the input point is returned unchanged.
		Vector3 origin = new Vector3(point.x, 10000f, point.z);
		int groundLayerMask = 1 << groundLayer;
		RaycastHit hit;
		if (Physics.Raycast(origin, Vector3.down, out hit, float.MaxValue, groundLayerMask))
		{
			point = hit.point;
		}
		return point;
	}

	public static void SetShotParam(float power, SHOT_CURVE_DATA curveType, 
	                                float impactPoint)
	{
		SetShotParam(power, curveType, impactPoint, null);
	}

	public static void SetShotParam(float power, SHOT_CURVE_DATA curveType, 
	                                float impactPoint, float? impactRate)
	{
		shotParam.power = power;
		shotParam.curveType = curveType;
		shotParam.impactPoint = impactPoint;
		shotParam.impactRate = impactRate;
	}
	
	/// <summary>
	/// Power is first scaled by the curve, impact and ground ratios. Launch speed then grows with
	/// its square root, while torque grows linearly. For example, a scaled power of 0.81 gives a
	/// speed of 0.9 times the club's Power, but torque of 0.81 times its base value. The putter
	/// uses Putt instead of Shoot.
	/// </summary>
	public static void Shoot(GolfClub club, BallBehaviour ball, float power, SHOT_CURVE_DATA curveType, 
	                        float impactPoint, ShotImpactType impactType, GroundEffect groundEffect)
	{
		Vector3 shotDirection = 
			engineParams.CalcShotDirection(ball, club, impactPoint, impactType, curveType, groundEffect.tiltEnable);
		
		float curveRatio = engineParams.GetCurvePowerRatio(curveType);
		float impactRatio = engineParams.GetShotImpactPowerRatio(impactType);
		power *= curveRatio * impactRatio * groundEffect.powerRatio;

        float ballPower =  Mathf.Sqrt(power) * club.Power;

		float curveAdditive = engineParams.GetCurveShotAdditive(curveType, club);
		Vector3 torque = engineParams.CalcShotTorque(ball, club, impactType, curveAdditive, curveType);
		torque *= power * groundEffect.torqueRatio;
		ball.CurveParam = engineParams.GetCurveParam(curveType, club);
		if (club.IsPutter())
		{
			ball.Putt(shotDirection, ballPower, torque);
		}
		else
		{
			ball.Shoot(shotDirection, ballPower, torque);	
		}
	}
	
	public static void Shoot(GolfPlayer player)
	{
		player.GolfBall.WindForce = engineParams.GetWindForce(WindDirection, WindVelocity);
		
		float power = shotParam.power;
		SHOT_CURVE_DATA curveType = shotParam.curveType;		
		float impactPoint = shotParam.impactPoint;
		// Impact type is judged on the raw impact point. The ball is launched with the rescaled
		// point, while the record keeps the raw value.
		ShotImpactType impactType = GetShotImpactType(player, impactPoint);

		GroundEffect groundEffect;
		if (shotParam.impactRate != null)
		{
			groundEffect.powerRatio = groundEffect.torqueRatio = shotParam.impactRate.Value;
		}
		else
		{
			groundEffect.powerRatio = engineParams.GetGroundTypePowerRatio(player);
			groundEffect.torqueRatio = engineParams.GetGroundTypeTorqueRatio(player);
		}
		groundEffect.tiltEnable = true;

		// Skill changes to the engine parameters last for this one shot only, and are undone
		// before the record is built.
		engineParams.SetSkillParam(player.UseSkill);
		float scaledImpactPoint = CalcScaledShotImpactPoint(player, impactPoint);
		Shoot(player.CurrentClub, player.GolfBall, power, curveType, scaledImpactPoint, impactType, groundEffect);
		engineParams.RevertSkillParam();
		
		ShotRecord record = Scorerer.SetShotRecord(player, power, impactPoint, groundEffect.powerRatio, impactType, curveType, player.UseSkill, groundEffect);

		if (onShoot != null)
		{
			onShoot(record);
		}
	}

	
	/// <summary>
	/// A guide shot: no wind, full ground ratios and a nice-shot impact, so the ghost shows the
	/// intended path. Ground tilt is used only for putts.
	/// </summary>
	public static void ShootGhost(GolfClub club, BallBehaviour ball, float power, SHOT_CURVE_DATA curveType)
	{
		ball.WindForce = Vector3.zero;

		GroundEffect groundEffect;
		groundEffect.powerRatio = 1f;
		groundEffect.torqueRatio = 1f;
		groundEffect.tiltEnable = club.IsPutter();
		Shoot(club, ball, power, curveType, 0f, ShotImpactType.NiceShot, groundEffect);
	}
	
	
	public static void AutoPut(GolfPlayer player)
	{
		if (!player.GolfBall.IsOnGreen() || !player.CurrentClub.IsPutter())
		{
			throw new System.Exception("Auto putting should use putter on green.");
		}
		SetShotParam(player.AssistedShotPower, SHOT_CURVE_DATA.Straight, 0f);
		Shoot(player);
		player.GolfBall.ForceCupInMode = true;
	}
	
	public static bool IsApproachShot(BallBehaviour ball)
	{
		if (ball.RemainDistance > approachShotDistance)
		{
			return false;
		}
		
		if (ball.IsOnGreen())
		{
			return false;
		}
		
		return true;
	}
	
	
	public static GolfCourseGroundParam GetGroundParam(GolfPlayer player)
	{
		return engineParams.GetGroundParam(player);
	}
	
	public static GolfCourseGroundParam GetDefaultGroundParam(GolfPlayer player)
	{
		return engineParams.GetDefaultGroundParam(player);
	}
		
	

	#region shot guide
	
	public void SetShotGuideEnable(bool enable, GolfPlayer player)
	{
		StopCoroutine("DrawShotGuide");
		
		DestroyGolfBallGhost();
		
		if (enable)
		{
			StartCoroutine("DrawShotGuide", player);
		}
	}
	
	public void DestroyGolfBallGhost()
	{
		if (!IsGolfBallGhostExists) { return; }
				
		Destroy(golfBallGhost.gameObject);
		golfBallGhost = null;
	}
	
	/// <summary>
	/// Each pass shoots a new ghost at the player's assisted power, clamped to 0..1 and scaled by
	/// the ground's highest power ratio. The ghost flies for the render time and is then destroyed.
	/// For a putt, the ghost finishing its roll restarts the guide at once.
	/// </summary>
	private IEnumerator DrawShotGuide(GolfPlayer player)
	{
		while (true)
		{
			GolfCourseGroundParam param = GetGroundParam(player);
			float power = Mathf.Clamp01(player.AssistedShotPower) * param.shotPowerRatioMax;
			float renderTime = player.ShotLineRenderTime;
			
			golfBallGhost = player.GolfBall.CreateGhost(renderTime);
			ShootGhost(player.CurrentClub, golfBallGhost, power, player.ShotCurveType);
			
			if (player.CurrentClub.IsPutter())
			{
				golfBallGhost.onShotFinished += delegate(BallBehaviour _ball) { SetShotGuideEnable(true, player); }; 
			}
			yield return new WaitForSeconds(renderTime);
			
			DestroyGolfBallGhost();
		}
	}

	#endregion
	
	

	public static void CheckPenalty(BallBehaviour ball)
	{
		if (ball.IsPenalty)
		{
			RevertWithPenalty(ball);
		}	
	}

	private static void RevertWithPenalty(BallBehaviour ball)
	{
		Scorerer.AddPenaltyRecord(ball.GroundType);
		ball.RevertShotPosition();	
	}
	

	/// <summary>
	/// Auto-putting applies only on the green, only when the hole score is not negative, and only
	/// with the ball within 1 unit of the cup.
	/// </summary>
	public static bool NextShotIsAutoPutting(BallBehaviour ball)
	{
		if (!ball.IsOnGreen()) 
		{ 
			return false; 
		}
		
		if (Scorerer.GetHoleScore() < 0)
		{
			return false;
		}
		
		float differenceFromCup = (ball.CupPosition - ball.transform.position).magnitude;
		if (differenceFromCup > 1f)
		{
			return false;
		}
		
		return true;
	}
	
	
	/// <summary>
	/// Ground and club ranges are summed and clamped to 0..1, and a PowerUpShot skill then narrows
	/// the result by a percent. For example, 0.1 + 0.15 gives 0.25, and a skill value of 20 turns
	/// that into 0.25 × 0.8 = 0.2. The club's bunker range is used on any bunker ground.
	/// </summary>
	public static float GetNiceShotRange(GolfPlayer player)
	{
		GolfCourseGroundParam param = GetGroundParam(player);
		
		float groundNiceShotRange = param.niceShotRange;
		bool isOnBunker = GroundTypeHelper.IsBunkerGround(player.GolfBall.GroundType);
		float clubNiceShotRange = isOnBunker ? player.CurrentClub.NiceShotRangeOnBunker : player.CurrentClub.NiceShotRange;
		
		float niceShotRange = Mathf.Clamp01(groundNiceShotRange + clubNiceShotRange);
		
		SkillInfo.SkillSet skillSet = player.GetSkillSet(SkillKind.PowerUpShot);
		if (skillSet != null)
		{
			niceShotRange *= (1f - (skillSet.GetParam2AsFloat(2) * 0.01f));
		}
		
		return niceShotRange;
	}
	
	public static ShotImpactType GetShotImpactType(GolfPlayer player, float impactPosition)
	{
		float niceShotRange = GetNiceShotRange(player);
		ShotImpactType type =
			(Mathf.Abs(impactPosition) <= niceShotRange) ? ShotImpactType.NiceShot : ShotImpactType.NormalShot;
		return type;
	}
	
	/// <summary>
	/// Maps the miss zone onto 0..1 and keeps the side. Anything inside the nice range gives 0.
	/// With a range of 0.2, an impact of -0.6 gives -(0.6 - 0.2) / 0.8 = -0.5, and an impact of ±1
	/// gives ±1.
	/// </summary>
	public static float CalcScaledShotImpactPoint(GolfPlayer player, float impactPosition)
	{
		float niceShotRange = GetNiceShotRange(player);
		float absImpactPos = Mathf.Abs(impactPosition);
		if (absImpactPos <= niceShotRange)
		{
			return 0f;
		}
		return Mathf.Sign(impactPosition) * (absImpactPos - niceShotRange) / (1f - niceShotRange);
	}

	#endregion
}
