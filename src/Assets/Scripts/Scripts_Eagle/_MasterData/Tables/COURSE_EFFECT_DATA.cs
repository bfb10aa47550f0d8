/*
 * Holds one course-and-category row with a landing-effect name per ground type, three effect
 * magnitudes and a wind effect resource path. Callers can get a fresh dictionary from ground type
 * to effect name. They can also get a magnitude chosen by ground type, or a newly instantiated
 * wind effect.
 */
using UnityEngine;
using System.Collections.Generic;
using Solleren.Eagle.Network;

[System.Serializable]
public class COURSE_EFFECT_DATA : DATA {

  public int masterCourseId;

  public HOLE_CATEGORY category;

  public string cup;

  public string bareGround;

  public string tee;

  public string collar;

  public string fairway;

  public string semirough;

  public string green;

  public string onGreen;

  public string rough;

  public string outOfBound;

  public string leaf;

  public string bunker;

  public string bunkerOb;

  public string ice;

  public string iron;

  public string ironOb;

  public string stone;

  public string stoneOb;

  public string wood;

  public string woodOb;

  public string water;

  public string waterBunker;

  public string waterHazard;

  public float groundMagnitude;

  public float leafMagnitude;

  public float waterMagnitude;

  public string windEffectPath;

  /// <summary>
  /// Builds a new dictionary on each call with 22 entries. onGreen is not among them, and Waterfall
  /// and WaterSphere have no entry here, although GetLandingEffectMagnitude handles them.
  /// </summary>
  public Dictionary<GroundType, string> GetLandingEffectNameDictionary() {
    return new Dictionary<GroundType, string> {
      {GroundType.Cup, this.cup},
      {GroundType.BareGround, this.bareGround},
      {GroundType.Tee, this.tee},
      {GroundType.Collar, this.collar},
      {GroundType.Fairway, this.fairway},
      {GroundType.SemiRough, this.semirough},
      {GroundType.Green, this.green},
      {GroundType.Rough, this.rough},
      {GroundType.OutOfBound, this.outOfBound},
      {GroundType.Leaf, this.leaf},
      {GroundType.Bunker, this.bunker},
      {GroundType.Bunker_OB, this.bunkerOb},
      {GroundType.Ice, this.ice},
      {GroundType.Iron, this.iron},
      {GroundType.Iron_OB, this.ironOb},
      {GroundType.Stone, this.stone},
      {GroundType.Stone_OB, this.stoneOb},
      {GroundType.Wood, this.wood},
      {GroundType.Wood_OB, this.woodOb},
      {GroundType.Water, this.water},
      {GroundType.WaterBunker, this.waterBunker},
      {GroundType.WaterHazard, this.waterHazard}
    };
  }

  /// <summary>
  /// Leaf, Waterfall and WaterSphere share leafMagnitude. Water, WaterBunker and WaterHazard share
  /// waterMagnitude. Every other type, for example Bunker or Green, gets groundMagnitude.
  /// </summary>
  public float GetLandingEffectMagnitude(GroundType groundType) {
    if (groundType == GroundType.Leaf ||
        groundType == GroundType.Waterfall ||
        groundType == GroundType.WaterSphere) {
      return leafMagnitude;
    }

    if (groundType == GroundType.Water ||
      groundType == GroundType.WaterBunker ||
        groundType == GroundType.WaterHazard) {
      return waterMagnitude;
    }

    return groundMagnitude;
  }

  /// <summary>
  /// Each call loads the resource at windEffectPath and instantiates a new copy in the scene. It
  /// returns null when the path is null or empty, when nothing loads, or when the loaded object is
  /// not a GameObject.
  /// </summary>
  public CourseWindEffect GetCourseWindEffect() {
    UnityEngine.Object prefab = string.IsNullOrEmpty(this.windEffectPath) ? null : Resources.Load(this.windEffectPath);
    GameObject obj = prefab == null ? null : GameObject.Instantiate(prefab) as GameObject;
    if (obj == null) {
      return null;
    }
    return obj.GetComponent<CourseWindEffect>();
  }
}
