/*
 * Holds shot parameters per kind of ground: a nice-shot value plus a torque minimum and maximum,
 * along with a default set and a bunker-skill set. GetGroundParams packs them into
 * GolfCourseGroundParam objects keyed by GroundType, putting the default set under
 * GroundType.None. The bunker-skill set stays out of that dictionary and is returned on its own by
 * GetBunkerSkillGroundParam. Nothing in this class fills the fields; they are plain serializable
 * values.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class COURSE_GROUND_PARAM_DATA : DATA {

  /// <summary>
  /// The default trio, used for the GroundType.None entry. Every following trio has the same
  /// Niceshot, Min, Max layout.
  /// </summary>
  public float Default_Niceshot;

  public float Default_shotPowerTorque_Min;

  public float Default_shotPowerTorque_Max;

  /// <summary>
  /// The bunker-skill trio is not part of GetGroundParams and is read only by
  /// GetBunkerSkillGroundParam.
  /// </summary>
  public float BunkerSkill_Niceshot;

  public float BunkerSkill_shotPowerTorque_Min;

  public float BunkerSkill_shotPowerTorque_Max;

  public float Tee_Niceshot;

  public float Tee_shotPowerTorque_Min;

  public float Tee_shotPowerTorque_Max;

  public float Fairway_Niceshot;

  public float Fairway_shotPowerTorque_Min;

  public float Fairway_shotPowerTorque_Max;

  public float SemiRough_Niceshot;

  public float SemiRough_shotPowerTorque_Min;

  public float SemiRough_shotPowerTorque_Max;

  public float Rough_Niceshot;

  public float Rough_shotPowerTorque_Min;

  public float Rough_shotPowerTorque_Max;

  public float HeavyRough_Niceshot;

  public float HeavyRough_shotPowerTorque_Min;

  public float HeavyRough_shotPowerTorque_Max;

  public float Collar_Niceshot;

  public float Collar_shotPowerTorque_Min;

  public float Collar_shotPowerTorque_Max;

  public float Bunker_Niceshot;

  public float Bunker_shotPowerTorque_Min;

  public float Bunker_shotPowerTorque_Max;

  public float WaterBunker_Niceshot;

  public float WaterBunker_shotPowerTorque_Min;

  public float WaterBunker_shotPowerTorque_Max;

  public float Ice_Niceshot;

  public float Ice_shotPowerTorque_Min;

  public float Ice_shotPowerTorque_Max;

  public float Bareground_Niceshot;

  public float Bareground_shotPowerTorque_Min;

  public float Bareground_shotPowerTorque_Max;

  public float Wood_Niceshot;

  public float Wood_shotPowerTorque_Min;

  public float Wood_shotPowerTorque_Max;

  public float Stone_Niceshot;

  public float Stone_shotPowerTorque_Min;

  public float Stone_shotPowerTorque_Max;

  public float Iron_Niceshot;

  public float Iron_shotPowerTorque_Min;

  public float Iron_shotPowerTorque_Max;
  
  /// <summary>
  /// The bounce trio is mapped to GroundType.Bounce, which has no matching landing-effect entry in
  /// COURSE_EFFECT_DATA.
  /// </summary>
  public float Bounce_Niceshot;

  public float Bounce_shotPowerTorque_Min;

  public float Bounce_shotPowerTorque_Max;

  /// <summary>
  /// Returns a new dictionary of 15 entries on each call, so callers may change it without
  /// affecting later calls. Each GolfCourseGroundParam receives the minimum and maximum twice, as
  /// the second and third and again as the fourth and fifth arguments. For a Fairway minimum of 0.8
  /// and maximum of 1.2, the arguments are (Fairway_Niceshot, 0.8, 1.2, 0.8, 1.2). Types without a
  /// row, such as Green, Water, Leaf or OutOfBound, are absent, and the dictionary indexer throws
  /// KeyNotFoundException for them.
  /// </summary>
  public Dictionary<GroundType, GolfCourseGroundParam> GetGroundParams() {
    var dictionary = new Dictionary<GroundType, GolfCourseGroundParam> {
      {GroundType.None, new GolfCourseGroundParam(Default_Niceshot, Default_shotPowerTorque_Min, Default_shotPowerTorque_Max, Default_shotPowerTorque_Min, Default_shotPowerTorque_Max)},
      {GroundType.Tee, new GolfCourseGroundParam(Tee_Niceshot, Tee_shotPowerTorque_Min, Tee_shotPowerTorque_Max, Tee_shotPowerTorque_Min, Tee_shotPowerTorque_Max)},
      {GroundType.Fairway, new GolfCourseGroundParam(Fairway_Niceshot, Fairway_shotPowerTorque_Min, Fairway_shotPowerTorque_Max, Fairway_shotPowerTorque_Min, Fairway_shotPowerTorque_Max)},
      {GroundType.SemiRough, new GolfCourseGroundParam(SemiRough_Niceshot, SemiRough_shotPowerTorque_Min, SemiRough_shotPowerTorque_Max, SemiRough_shotPowerTorque_Min, SemiRough_shotPowerTorque_Max)},
      {GroundType.Rough, new GolfCourseGroundParam(Rough_Niceshot, Rough_shotPowerTorque_Min, Rough_shotPowerTorque_Max, Rough_shotPowerTorque_Min, Rough_shotPowerTorque_Max)},
      {GroundType.HeavyRough, new GolfCourseGroundParam(HeavyRough_Niceshot, HeavyRough_shotPowerTorque_Min, HeavyRough_shotPowerTorque_Max, HeavyRough_shotPowerTorque_Min, HeavyRough_shotPowerTorque_Max)},
      {GroundType.Collar, new GolfCourseGroundParam(Collar_Niceshot, Collar_shotPowerTorque_Min, Collar_shotPowerTorque_Max, Collar_shotPowerTorque_Min, Collar_shotPowerTorque_Max)},
      {GroundType.Bunker, new GolfCourseGroundParam(Bunker_Niceshot, Bunker_shotPowerTorque_Min, Bunker_shotPowerTorque_Max, Bunker_shotPowerTorque_Min, Bunker_shotPowerTorque_Max)},
      {GroundType.WaterBunker, new GolfCourseGroundParam(WaterBunker_Niceshot, WaterBunker_shotPowerTorque_Min, WaterBunker_shotPowerTorque_Max, WaterBunker_shotPowerTorque_Min, WaterBunker_shotPowerTorque_Max)},
      {GroundType.Ice, new GolfCourseGroundParam(Ice_Niceshot, Ice_shotPowerTorque_Min, Ice_shotPowerTorque_Max, Ice_shotPowerTorque_Min, Ice_shotPowerTorque_Max)},
      {GroundType.BareGround, new GolfCourseGroundParam(Bareground_Niceshot, Bareground_shotPowerTorque_Min, Bareground_shotPowerTorque_Max, Bareground_shotPowerTorque_Min, Bareground_shotPowerTorque_Max)},
      {GroundType.Wood, new GolfCourseGroundParam(Wood_Niceshot, Wood_shotPowerTorque_Min, Wood_shotPowerTorque_Max, Wood_shotPowerTorque_Min, Wood_shotPowerTorque_Max)},
      {GroundType.Stone, new GolfCourseGroundParam(Stone_Niceshot, Stone_shotPowerTorque_Min, Stone_shotPowerTorque_Max, Stone_shotPowerTorque_Min, Stone_shotPowerTorque_Max)},
      {GroundType.Iron, new GolfCourseGroundParam(Iron_Niceshot, Iron_shotPowerTorque_Min, Iron_shotPowerTorque_Max, Iron_shotPowerTorque_Min, Iron_shotPowerTorque_Max)},
      {GroundType.Bounce, new GolfCourseGroundParam(Bounce_Niceshot, Bounce_shotPowerTorque_Min, Bounce_shotPowerTorque_Max, Bounce_shotPowerTorque_Min, Bounce_shotPowerTorque_Max)}
    };
    return dictionary;
  }

  /// <summary>
  /// Uses the same argument layout as the dictionary rows, passing the bunker-skill minimum and
  /// maximum twice each. A new object is created on each call.
  /// </summary>
  public GolfCourseGroundParam GetBunkerSkillGroundParam() {
    return new GolfCourseGroundParam(BunkerSkill_Niceshot, BunkerSkill_shotPowerTorque_Min, BunkerSkill_shotPowerTorque_Max, BunkerSkill_shotPowerTorque_Min, BunkerSkill_shotPowerTorque_Max);
  }
}
