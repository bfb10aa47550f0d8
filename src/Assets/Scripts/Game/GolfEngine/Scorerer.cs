using UnityEngine;

/// <summary>
/// ホールの撃球を記録し、スコアとプレイポイントをつける
/// </summary>
public class Scorerer
{
	// これ以上のスコア（パーとの差）でホールを打ち切る
	public static readonly int LimitScore = 5;

	public HoleRecord HoleRecord { get; private set; }

	private ShotRecord currentRecord;
	private float shotTime;

	public Scorerer(HoleRecord holeRecord)
	{
		HoleRecord = holeRecord;
	}

	public int GetHoleScore()
	{
		return HoleRecord.GetScore();
	}

	/// <summary>
	/// ショット開始時の記録
	/// </summary>
	public ShotRecord SetShotRecord(GolfPlayer player, float power, float impactPoint, float impactRate,
	                                ShotImpactType impactType, SHOT_CURVE_DATA curveType, SkillInfo skill,
	                                GolfEngine.GroundEffect groundEffect)
	{
		BallBehaviour ball = player.GolfBall;
		var record = new ShotRecord();
		record.ShotPosition = ball.ShotPosition;
		record.ShotAngle = ball.ShotAngle;
		record.ShotPower = power;
		record.ShotImpactPoint = impactPoint;
		record.ShotImpactRate = impactRate;
		record.ShotImpactType = impactType;
		record.GolfClub = player.CurrentClub.Club;
		record.ShotCurveType = curveType.shotType;
		record.ShotCurveLevel = curveType.level;
		record.SkillInfo = skill;
		record.GroundType = ball.GroundType;
		record.GroundEffect = groundEffect;
		record.WindForceVector = ball.WindForce;
		record.SetPlayerParams(player);
		record.EnchantLevel = player.EnchantLevel;
		record.PathData = new RecordedShot();
		record.PathData.AddPoint(0f, ball.ShotPosition);

		HoleRecord.AddShotRecord(record);
		HoleRecord.SetShotRecord(record);
		currentRecord = record;
		shotTime = Time.realtimeSinceStartup;
		return record;
	}

	/// <summary>
	/// 着地したボールに掛かったスピン
	/// </summary>
	public void SetBallSpinPower(Vector2 spinDir, int spinPower)
	{
		if (currentRecord == null) { return; }
		currentRecord.SpinDirection = spinDir;
		currentRecord.SpinPower = spinPower;
	}

	/// <summary>
	/// ボールが止まった時の記録
	/// </summary>
	public ShotRecord SetShotResult(BallBehaviour ball)
	{
		ShotRecord record = currentRecord ?? HoleRecord.GetLatestShotRecord();
		float time = Time.realtimeSinceStartup - shotTime;
		record.GroundType = ball.GroundType;
		record.ShotDistance = ball.ShotDistance;
		record.RemainDistance = ball.RemainDistance;
		record.PathData.TimeToLanding = time;
		record.PathData.AddPoint(time, ball.transform.position);

		HoleRecord.SetShotResult(record);
		currentRecord = null;
		return record;
	}

	/// <summary>
	/// OB・ウォーターハザードによる1打罰
	/// </summary>
	public void AddPenaltyRecord(GroundType groundType)
	{
		HoleRecord.AddPenaltyRecord(new ShotRecord());
	}
}
