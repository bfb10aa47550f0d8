/*
 * Builds a runtime club from a GolfClubParam and the player's power stat. Raw inspector values are
 * copied and scaled, and the power stat adds extra club power through PlayerParamMaster. The same
 * stat chooses a distance table that answers distance and power queries. GetClubType maps each
 * club to a category, and the Is* predicates test categories starting from an instance, a category
 * or a club value.
 */
using UnityEngine;

public class GolfClub
{
	/// <summary>
	/// Order matters here. ReadParam sets Power and PowerReflectionRatio, which ApplyPowerParam
	/// then reads and adds to; calling ReadParam again afterwards would drop that bonus. The
	/// distance table is chosen last, from the stored power stat.
	/// </summary>
	public GolfClub(GolfClubParam param, int playerPowerParam)
	{
		playerParameter = PlayerParamMaster.Instance;
		powerParam = playerPowerParam;
		ReadParam(param);
		ApplyPowerParam();
		UpdateShotDistanceInfo();
	}

	public GolfClubEnum Club { get; set; }
	public GolfClubType Type { get; set; }
	public ShotDistanceClubInfo ShotDistanceClubInfo { get; set; }
	public float Power { get; set; }
	public float Loft { get; set; }
	public float Spin { get; set; }	
	public float NiceShotRange { get; set; }
	public float NiceShotRangeOnBunker { get; set; }
	public float PowerReflectionRatio { get; set; }
	public float HighCurveReflectionRatio { get; set; }
	public float LowCurveReflectionRatio { get; set; }
	public float SideCurveReflectionRatio { get; set; }

	public void ReadParam(GolfClubParam param)
	{
		Club = param.GetClubEnum();
		Type = GetClubType(Club);
		this.ShotDistanceClubInfo = param.shotDistanceClubInfo;
		// Inspector values are stored 100 and 10000 times larger than they are used: a power of
		// 250 becomes 2.5, and a spin of 5000 becomes 0.5.
		Power = param.power * powerParamRatio;
		Loft = param.loft;
		Spin = param.spin * spinParamRatio;
		NiceShotRange = param.niceShotRange;
		NiceShotRangeOnBunker = param.niceShotRangeOnBunker;
		PowerReflectionRatio = param.powerReflectionRatio;
		HighCurveReflectionRatio = param.highCurveReflectionRatio;
		LowCurveReflectionRatio = param.lowCurveReflectionRatio;
		SideCurveReflectionRatio = param.sideCurveReflectionRatio;
	}

	/// <summary>
	/// Woods 1 to 3 are woods. Irons 2 to 5 are long irons and irons 6 to 9 are short irons. Each
	/// wedge and the putter get their own category, and any other value throws.
	/// </summary>
	public static GolfClubType GetClubType(GolfClubEnum club)
	{
		switch (club)
		{
			case GolfClubEnum.Wood1:
				return GolfClubType.Wood;
			case GolfClubEnum.Wood2:
				return GolfClubType.Wood;
			case GolfClubEnum.Wood3:
				return GolfClubType.Wood;
			case GolfClubEnum.Iron2:
				return GolfClubType.LongIron;
			case GolfClubEnum.Iron3:
				return GolfClubType.LongIron;
			case GolfClubEnum.Iron4:
				return GolfClubType.LongIron;
			case GolfClubEnum.Iron5:
				return GolfClubType.LongIron;
			case GolfClubEnum.Iron6:
				return GolfClubType.ShortIron;
			case GolfClubEnum.Iron7:
				return GolfClubType.ShortIron;
			case GolfClubEnum.Iron8:
				return GolfClubType.ShortIron;
			case GolfClubEnum.Iron9:
				return GolfClubType.ShortIron;
			case GolfClubEnum.PitchingWedge:
				return GolfClubType.PitchingWedge;
			case GolfClubEnum.SandWedge:
				return GolfClubType.SandWedge;
			case GolfClubEnum.Putter:
				return GolfClubType.Putter;
			default:
				throw new System.Exception("Unexpected golf club enum");
		}
	}

	#region shotDistance

	/// <summary>
	/// Length of a straight shot at power 1, which is the full-power carry the table gives for this
	/// club.
	/// </summary>
	public float Distance { get { return GetShotDistance(1f, SHOT_CURVE_DATA.Straight.code).magnitude; } }

	public Vector3 GetShotDistance(float power, int curveId)
	{
		return shotDistanceInfo.GetDistance(curveId, power);
	}

	/// <summary>
	/// Inverse of GetShotDistance for straight shots: it asks the table what power reaches the
	/// given distance.
	/// </summary>
	public float GetShotPower(float distance)
	{
		return shotDistanceInfo.GetPower(SHOT_CURVE_DATA.Straight.code, distance);
	}

	#endregion



	private int powerParam;
	public PlayerParamMaster playerParameter;
	private ShotDistancePowerInfo shotDistanceInfo;
	
	private static readonly float powerParamRatio = 0.01f;
	private static readonly float spinParamRatio = 0.0001f;

	/// <summary>
	/// Only the share of the power stat set by PowerReflectionRatio counts. A stat of 80 with a
	/// ratio of 0.5 passes 40 to PlayerParamMaster, and the returned bonus is scaled by 0.01, like
	/// the base power, before it is added.
	/// </summary>
	private void ApplyPowerParam()
	{
		int additionalEffectPowerParam = 
			Mathf.RoundToInt(powerParam * PowerReflectionRatio);
		float additionalParamPower = 
			playerParameter.GetAdditionalGolfClubPower(additionalEffectPowerParam);
		Power += additionalParamPower * powerParamRatio;
	}

	/// <summary>
	/// With no ShotDistanceClubInfo, the table is left unassigned.
	/// </summary>
	private void UpdateShotDistanceInfo()
	{
		if (this.ShotDistanceClubInfo == null)
		{
			return;
		}
		shotDistanceInfo = ShotDistanceClubInfo.GetShotDistancePowerInfo(powerParam);
	}
	
	public bool IsWood() { return IsWood(Type); }
	public static bool IsWood(GolfClubType type) { return type == GolfClubType.Wood; }
	public static bool IsWood(GolfClubEnum club) { return IsWood(GetClubType(club)); }
	public bool IsIron() { return IsIron(Type); }
	/// <summary>
	/// Irons span both the long and short categories, and wedges below likewise combine pitching
	/// and sand; woods and the putter are in neither group.
	/// </summary>
	public static bool IsIron(GolfClubType type) { return IsShortIron(type) || IsLongIron(type); }
	public static bool IsIron(GolfClubEnum club) { return IsIron(GetClubType(club)); }
	public bool IsWedge() { return IsWedge(Type); }
	public static bool IsWedge(GolfClubType type) { return IsPitchingWedge(type) || IsSandWedge(type); }
	public static bool IsWedge(GolfClubEnum club) { return IsWedge(GetClubType(club)); }
	public bool IsPutter() { return IsPutter(Type); }
	public static bool IsPutter(GolfClubType type) { return type == GolfClubType.Putter; }
	public static bool IsPutter(GolfClubEnum club) { return IsPutter(GetClubType(club)); }
	public bool IsShortIron() { return IsShortIron(Type); }
	public static bool IsShortIron(GolfClubType type) { return type == GolfClubType.ShortIron; }
	public static bool IsShortIron(GolfClubEnum club) { return IsShortIron(GetClubType(club)); }
	public bool IsLongIron() { return IsLongIron(Type); }
	public static bool IsLongIron(GolfClubType type) { return type == GolfClubType.LongIron; }
	public static bool IsLongIron(GolfClubEnum club) { return IsLongIron(GetClubType(club)); }
	public bool IsPitchingWedge() { return IsPitchingWedge(Type); }
	public static bool IsPitchingWedge(GolfClubType type) { return type == GolfClubType.PitchingWedge; }
	public static bool IsPitchingWedge(GolfClubEnum club) { return IsPitchingWedge(GetClubType(club)); }
	public bool IsSandWedge() { return IsSandWedge(Type); }
	public static bool IsSandWedge(GolfClubType type) { return type == GolfClubType.SandWedge; }
	public static bool IsSandWedge(GolfClubEnum club) { return IsSandWedge(GetClubType(club)); }
}
