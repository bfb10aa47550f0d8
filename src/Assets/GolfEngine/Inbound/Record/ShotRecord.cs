using Solleren.Eagle.Network;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Manages the results of a shot.
/// </summary>
public class ShotRecord {
    /// <summary>
    /// The list is created here so GetPlayPoints, SumPlayPoins and DebugLogShotRecord can walk it
    /// without a null check. The public setter and FromInfo can still replace it, and those calls
    /// need whatever list is assigned to be non-null.
    /// </summary>
    public ShotRecord() { PlayPointList = new List<PlayPoint>(); }

    /// <summary>
    /// Gets or sets the stroke number.
    /// </summary>
    /// <value>The number of the stroke.</value>
    public int StrokeNumber { get; set; }

    /// <summary>
    /// Gets or sets whether the shot was hit by a player or NPC.
    /// </summary>
    /// <value>Such as the case of a penalty and execution.</value>
    public bool IsPlayerShot { get; set; }

    /// <summary>
    /// Gets or sets the hit position of the shot.
    /// </summary>
    public UnityEngine.Vector3 ShotPosition { get; set; }

    /// <summary>
    /// Gets or sets the angle of the shot.
    /// </summary>
    public float ShotAngle { get; set; }

    /// <summary>
    /// Gets or sets the power of the shot.
    /// </summary>
    public float ShotPower { get; set; }

    /// <summary>
    /// Gets or sets the impact position of the shot.
    /// </summary>
    public float ShotImpactPoint { get; set; }

    /// <summary>
    /// Get or sets the impact value of the shot.
    /// </summary>
    public float ShotImpactRate { get; set; }

    /// <summary>
    /// Gets or sets the type of impact value.
    /// </summary>
    public ShotImpactType ShotImpactType { get; set; }
    /// <summary>
    /// Gets or set the golf club type of the shot.
    /// </summary>
    public GolfClubEnum GolfClub { get; set; }

    /// <summary>
    /// Gets or sets the curve type of the shot.
    /// </summary>
    public ShotCurveTypeEnum ShotCurveType { get; set; }

    /// <summary>
    /// Gets or sets the curve level of the shot.
    /// </summary>
    public int ShotCurveLevel { get; set; }

    /// <summary>
    /// Gets or sets the skill of the shot.
    /// </summary>
    public SkillInfo SkillInfo { get; set; }

    /// <summary>
    /// Gets or sets the spin angle.
    /// </summary>
    public Vector2 SpinDirection { get; set; }

    /// <summary>
    /// Gets or sets the spin power.
    /// </summary>
    public int SpinPower { get; set; }

    /// <summary>
    /// Gets or sets the ball tracking data with a shot.
    /// </summary>
    public RecordedShot PathData { get; set; }

    /// <summary>
    /// Gets or sets the distance of the shot.
    /// </summary>
    public float ShotDistance { get; set; }

    /// <summary>
    /// to the destination of the shot, or gets or sets the remaining distance of the shot after landing.
    /// </summary>
    public float RemainDistance { get; set; }

    /// <summary>
    /// Gets or sets the list of play points
    /// </summary>
    public List<PlayPoint> PlayPointList { get; set; }

    /// <summary>
    /// Gets or sets the ground type at the shot position.
    /// </summary>
    public GroundType GroundType { get; set; }

    /// <summary>
    /// Gets or sets the ground effect.
    /// </summary>
    public GolfEngine.GroundEffect GroundEffect { get; set; }

    /// <summary>
    /// Gets or sets the power the player have had with this shot.
    /// </summary>
    public int PlayerPower { get; set; }

    /// <summary>
    /// Gets or sets the control the player have had with this shot.
    /// </summary>
    public int PlayerControl { get; set; }

    /// <summary>
    /// Gets or sets the spin the player have had with this shot.
    /// </summary>
    public int PlayerSpin { get; set; }

    /// <summary>
    /// Gets or sets the stability the player have had with this shot.
    /// </summary>
    public int PlayerStability { get; set; }

    /// <summary>
    /// Gets or sets the skill power the player have had with this shot.
    /// </summary>
    public int PlayerSkillPower { get; set; }

    /// <summary>
    /// Gets or sets the enchant level with this shot.
    /// </summary>
    public int? EnchantLevel { get; set; }

    /// <summary>
    /// Gets or sets the wind force vector.
    /// </summary>
    public UnityEngine.Vector3 WindForceVector { get; set; }

    /// <summary>
    /// Copies the five player stats as they stand now, so later changes to the player do not alter
    /// this record. player must not be null. ToInfo and ToNightmareResumeData do not write these
    /// values.
    /// </summary>
    public void SetPlayerParams(GolfPlayer player)
    {
        PlayerPower = player.Power;
        PlayerControl = player.Control;
        PlayerSpin = player.Spin;
        PlayerStability = player.Stability;
        PlayerSkillPower = player.SkillPower;
    }

    /// <summary>
    /// Returns a new list of the entries of the given type, in list order. It is empty when none
    /// match, and changing it leaves PlayPointList as it was.
    /// </summary>
    public List<PlayPoint> GetPlayPoints(PlayPointType type)
    {
        return PlayPointList.Where(p => p.Type == type).ToList();
    }

    /// <summary>
    /// Adds Point over every entry whatever its type, and an empty list gives 0. For example,
    /// points 10, 25 and -5 give 30. The sum uses int arithmetic in the default unchecked context,
    /// so it wraps on overflow.
    /// </summary>
    public int SumPlayPoins()
    {
        int points = 0;
        PlayPointList.ForEach(p =>
        {
            points += p.Point;
        });

        return points;
    }

    public ShotRecordInfo ToInfo() { return ToInfo(this); }

    /// <summary>
    /// holePlayRecordId is always 0 from here. A null SkillInfo sends null for both skill and skill
    /// level. ShotPosition, the distances, the player stats, EnchantLevel, ShotImpactType and
    /// GroundEffect are not sent. IsPlayerShot is rebuilt from the lie type by FromInfo.
    /// WindForceVector goes out as Vector3.ToString text, and FromInfo does not read it back.
    /// </summary>
    public static ShotRecordInfo ToInfo(ShotRecord record)
    {
        return new ShotRecordInfo(
            holePlayRecordId: 0,
            shotNumber: record.StrokeNumber,
            shotDirection: record.ShotAngle,
            clubType: (int)record.GolfClub,
            curveType: (int)record.ShotCurveType,
            curveLevel: record.ShotCurveLevel,
            skill: record.SkillInfo == null ? null : (int?)record.SkillInfo.Code,
            skillLevel: record.SkillInfo == null ? null : (int?)record.SkillInfo.Level,
            shotPower: record.ShotPower,
            shotImpact: record.ShotImpactPoint,
            shotImpactRate: record.ShotImpactRate,
            spinPower: record.SpinPower,
            spinDirectionX: record.SpinDirection.x,
            spinDirectionY: record.SpinDirection.y,
            pathData: record.PathDataToString(),
            lieType: (int)record.GroundType,
            playPoint: PlayPoint.EncodePlayPointList(record.PlayPointList),
            windForceVector: record.WindForceVector.ToString()
        );
    }

    /// <summary>
    /// Enum fields are plain casts, so an unknown number becomes an enum value with no named member
    /// rather than an error. Fields that ShotRecordInfo does not carry keep their defaults.
    /// </summary>
    public static ShotRecord FromInfo(ShotRecordInfo info)
    {
        var record = new ShotRecord();
        record.StrokeNumber = info.ShotNumber;
        record.ShotAngle = (float)info.ShotDirection;
        record.GolfClub = (GolfClubEnum)info.ClubType;
        record.ShotCurveType = (ShotCurveTypeEnum)info.CurveType;
        record.ShotCurveLevel = info.CurveLevel;
        record.SkillInfo = SkillInfo.Create(info);
        record.ShotPower = (float)info.ShotPower;
        record.ShotImpactPoint = (float)info.ShotImpact;
        record.ShotImpactRate = (float)info.ShotImpactRate;
        record.SpinPower = info.SpinPower;
        record.SpinDirection = new UnityEngine.Vector2((float)info.SpinDirectionX, (float)info.SpinDirectionY);
        record.GroundType = (GroundType)info.LieType;
        record.PathData = info.GetRecordShot();
        record.PlayPointList = PlayPoint.DecodePlayPointList(info.PlayPoint);
        // A shot lying on penalty ground counts as not hit by the player, and every other lie
        // counts as a player shot.
        record.IsPlayerShot = GroundTypeHelper.IsPenaltyGround(record.GroundType) ? false : true;

        return record;
    }

    /// <summary>
    /// The layout is "TimeToLanding," followed by time,x,y,z for each point, all comma separated,
    /// with no comma after the last point. For example, TimeToLanding 2.5 with points (t 0; 0,0,0)
    /// and (t 0.5; 1,2,3) gives "2.5,0,0,0,0,0.5,1,2,3". With no points the result is "2.5,", and a
    /// null PathData gives an empty string.
    /// </summary>
    public string PathDataToString()
    {
        if(this.PathData == null)
        {
            return string.Empty;
        }

        // Invariant culture keeps '.' as the decimal mark. A culture that writes ',' for decimals
        // would clash with the field separator.
        var track = string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0},", this.PathData.TimeToLanding);

        for(int i=0; i<this.PathData.PointList.Count; i++)
        {
            float t = this.PathData.PointList[i].time;
            var p = this.PathData.PointList[i].point;
            track += string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0},{1},{2},{3}", t, p.x, p.y, p.z);
            if(i != this.PathData.PointList.Count-1)
            {
                track += ",";
            }
        }

        return track;
    }

    /// <summary>
    /// The curve is stored as the code of the ShotCurveTable row for ShotCurveType and
    /// ShotCurveLevel, so that pair must exist in the table. The skill fields keep their defaults
    /// when SkillInfo is null.
    /// </summary>
    public NightmareResumeData.ShotRecordData ToNightmareResumeData()
    {
        var data = new NightmareResumeData.ShotRecordData();
        data.shotAngle = this.ShotAngle;
        data.shotPower = this.ShotPower;
        data.shotImpactPoint = this.ShotImpactPoint;
        data.shotImpactRate = this.ShotImpactRate;
        data.clubType = (int)this.GolfClub;
        var curveRow = MasterDataManager.Instance.Get<ShotCurveTable>().FindByCurveTypeLevel(this.ShotCurveType, this.ShotCurveLevel);
        data.curveId = curveRow.code;

        if(this.SkillInfo != null)
        {
            data.skillCode = this.SkillInfo.Code;
            data.skillLevel = this.SkillInfo.Level;
        }

        return data;
    }

    /// <summary>
    /// Restores only the fields that ToNightmareResumeData writes, and everything else on this
    /// record stays as it was. data.curveId must be a code present in ShotCurveTable.
    /// </summary>
    public void FromNightmareResumeData(NightmareResumeData.ShotRecordData data)
    {
        this.ShotAngle = (float)data.shotAngle;
        this.ShotPower = (float)data.shotPower;
        this.ShotImpactPoint = (float)data.shotImpactPoint;
        this.ShotImpactRate = (float)data.shotImpactRate;
        this.GolfClub = (GolfClubEnum)data.clubType;
        var curveRow = MasterDataManager.Instance.Get<ShotCurveTable>().Get(data.curveId);
        this.ShotCurveType = curveRow.shotType;
        this.ShotCurveLevel = curveRow.level;
        this.SkillInfo = SkillInfo.Create(data.skillCode, data.skillLevel);
    }

    /// <summary>
    /// Conditional removes every call, argument evaluation included, unless EAGLE_DEBUG is defined
    /// where the call is compiled.
    /// </summary>
    [System.Diagnostics.Conditional("EAGLE_DEBUG")]
    public void DebugLogShotRecord()
    {
        Func<string> func = () =>
        {
            var log = string.Empty;

            PlayPointList.ForEach(pp => {
                log = log + pp.Name + ":" + pp.Point + ", ";
            });
            return log;
        };

        Debug.Log("ShotRecord[" + StrokeNumber
                  + "] , IsPlayerShot:" + IsPlayerShot
                  + ", ShotPosition:" + ShotPosition.ToString("F1")
                  + ", ShotAngle:" + ShotAngle.ToString("F1")
                  + ", ShotPower:" + ShotPower.ToString("F1")
                  + ", ShotImpactPoint:" + ShotImpactPoint.ToString("F1")
                  + ", ShotImpactRate:" + ShotImpactRate.ToString("F1")
                  + ", ShotImpactType:" + this.ShotImpactType
                  + ", GolfClub:" + this.GolfClub
                  + ", ShotCurveType:" + ShotCurveType
                  + ", ShotCurveLevel:" + ShotCurveLevel
                  + (this.SkillInfo != null ? ", SkillCode:" + this.SkillInfo.Name : string.Empty) 
                  + (this.SkillInfo != null ? ", SkillLevel:" + this.SkillInfo.Level : string.Empty)
                  + ", SpinDirection:" + SpinDirection.ToString("F1")
                  + ", SpinPower:" + SpinPower
                  + ", ShotDistance:" + ShotDistance.ToString("F1")
                  + ", RemainDistance:" + RemainDistance.ToString("F1")
                  + ", GroundType:" + this.GroundType
                  + ", PlayPoint:" + func()
            );
    }
}
