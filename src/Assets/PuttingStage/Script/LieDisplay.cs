/*
 * Drives the lie panel shown before a shot. Awake caches fixed child paths under "Panel",
 * registers one display object per ground type and hides them all. UpdateGroundStatus then reads
 * the player's ball and ground parameters and calls, in order, the methods that show the matching
 * lie object, rotate the tilt root, and fill the power-ratio label, gauge, ribbon and balloon
 * labels. OnClickOpenBalloon and OnFinishBalloonTween toggle the balloon and reveal its contents
 * in two steps.
 */
using UnityEngine;
using System.Collections.Generic;

public class LieDisplay : MonoBehaviour {

  /// <summary>
  /// One child object per ground type, filled by AddLieObject. Only the entry held in currentLie is
  /// active at a time.
  /// </summary>
  Dictionary<GroundType, GameObject> lieObjects;
  // tilt表現のTransform
  Transform tiltTransform;
  // particle親
  GameObject particles;
  // 現在アクティブにしている
  GameObject currentLie;

  UILabel shotPowerRatioLabel; 

  GameObject balloon;
  //吹き出し出し入れ用
  TweenScale balloonTweenScale;
  //吹き出しの後に出すやつ
  GameObject balloonAfterSet;
  TweenRotation balloonButtonTweenRotation;

  UILabel lieLabel;
  UILabel stabilityLabel;

  UISprite maxRibbon;
  UISlider lieGauge;

  /// <summary>
  /// NGUI colour codes placed in "[RRGGBB]...[-]" label markup. Advantage is used when the best
  /// power ratio is reached and change when stability has raised the minimum.
  /// </summary>
  readonly string defaultColor = "FFFFFF";
  readonly string advantageColor = "70FDFF";
  readonly string changeColor = "FFFF00";

  void Awake() {
    tiltTransform = transform.FindChild("Panel/Root");
    particles = transform.FindChild("Panel/Root/ParticlesOnLie").gameObject;

    shotPowerRatioLabel = transform.FindChild("Panel/ShotPowerRatio").GetComponent<UILabel>();

    balloon = transform.FindChild("Panel/Lie Balloon").gameObject;
    //吹き出し出し入れ用
    balloonTweenScale = balloon.transform.FindChild("BG").GetComponent<TweenScale>();
    //吹き出しの後に出すやつ
    balloonAfterSet = balloon.transform.FindChild("After Set").gameObject;
    balloonButtonTweenRotation = transform.FindChild("Panel/Open Balloon Button").GetComponent<TweenRotation>();
    // Kept disabled so the button does not rotate until the balloon is first opened.
    balloonButtonTweenRotation.enabled = false;

    lieLabel = balloon.transform.FindChild("After Set/Lie Label").GetComponent<UILabel>();
    stabilityLabel = balloon.transform.FindChild("After Set/Stability Label").GetComponent<UILabel>();

    maxRibbon = transform.FindChild("Panel/Lie Main/Lie Max Ribbon").GetComponent<UISprite>();
    lieGauge = transform.FindChild("Panel/Lie Main/Progress Bar").GetComponent<UISlider>();

    // Lieのオブジェクト群を取得
    lieObjects = new Dictionary<GroundType, GameObject>();
    AddLieObject(GroundType.Tee, "Panel/Root/Tee");
    AddLieObject(GroundType.Fairway, "Panel/Root/Fairway");
    AddLieObject(GroundType.Bunker, "Panel/Root/Bunker");
    AddLieObject(GroundType.Rough, "Panel/Root/Rough");
    AddLieObject(GroundType.SemiRough, "Panel/Root/SemiRough");
    AddLieObject(GroundType.HeavyRough, "Panel/Root/HeavyRough");
    AddLieObject(GroundType.Collar, "Panel/Root/Collar");
    AddLieObject(GroundType.Green, "Panel/Root/Green");
    AddLieObject(GroundType.WaterBunker, "Panel/Root/WaterBunker");
    AddLieObject(GroundType.BareGround, "Panel/Root/BareGround");
    AddLieObject(GroundType.Ice, "Panel/Root/Ice");
    AddLieObject(GroundType.Wood, "Panel/Root/Wood");
    AddLieObject(GroundType.Iron, "Panel/Root/Iron");
    AddLieObject(GroundType.Stone, "Panel/Root/Stone");
    AddLieObject(GroundType.Bounce, "Panel/Root/Bounce");

    // Runs while every lie object is still registered, so each LieObject found under them gets the
    // current course's material before all of them are hidden.
    SetCurrentCourseNum();

    DisableAllLieObjects();
  }

  void SetCurrentCourseNum()
  {
    HOLE_DATA hole_data = Eagle.SharedObjectManager.Get<Solleren.Eagle.Network.CharacterHoleInfo>().GetHoleData();
    int current_course_num = hole_data.master_course_code;
    foreach(var lieObject_Value in lieObjects.Values)
    {
      // Lie objects without a LieObject component are skipped rather than treated as an error.
      LieObject lieObject_value_Component = lieObject_Value.GetComponentInChildren<LieObject>();
      if(lieObject_value_Component == null){
        continue;
      }
      lieObject_value_Component.UpdateGroundMaterial(current_course_num);
    }
  }

  void UpdateGroundStatus(GolfPlayer player) {
    GroundType type = player.GolfBall.FixedGroundType;
    SetGroundType(type);
    SetGroundTilt(player.GolfBall.GroundTilt);
    var param = GolfEngine.GetGroundParam(player);
    var defaultParam = GolfEngine.GetDefaultGroundParam(player);
    // プレイヤーの保有スタビリティから計算された、
    // 追加できるパワートルク
    float maxAdditional = player.MaxAdditionalPowerTorque;
    // プレイヤー保有スタビリティで影響が最大時のパワー値を制限する
    if (maxAdditional > defaultParam.shotPowerRatioMax - defaultParam.shotPowerRatioMin) {
      maxAdditional = defaultParam.shotPowerRatioMax - defaultParam.shotPowerRatioMin;
    }
    // Only bunker lies with a bunker-advantage club count as advantage, which colours the whole
    // range label.
    var isAdvantage = GroundTypeHelper.IsBunkerGround(type) &&
      player.IsBunkerAdvantageClub;
    // This is the fraction of the available bonus already gained. Continuing the example, param
    // minimum 0.9 gives (0.9 − 0.8) / 0.2 = 0.5. It feeds both the gauge and the colour choices.
    var stability = (param.shotPowerRatioMin - defaultParam.shotPowerRatioMin) / maxAdditional;
    SetShotPowerRatio(new Vector2(param.shotPowerRatioMin, param.shotPowerRatioMax), isAdvantage, stability);
    // The second value is the best reachable minimum, default minimum plus the capped bonus, so
    // the lie label reads "90% / 100%" in the example.
    SetStabilityInfo(
      new Vector2(
        param.shotPowerRatioMin,
        defaultParam.shotPowerRatioMin + maxAdditional
      ),
      player.Stability, player.NecessaryStabilityToAddShotPowerTorque(maxAdditional), stability
    );
  }
  
  void SetGroundType(GroundType type) {
    // The previous lie is always hidden first. For a type with no registered object, nothing is
    // shown and the particles are turned off.
    if (currentLie != null) {
      currentLie.SetActive(false);
    }
    if (lieObjects.ContainsKey(type)) {
      currentLie = lieObjects[type];
      currentLie.SetActive(true);
      particles.SetActive(true);
    }
    else {
      particles.SetActive(false);
    }
  }

  void SetGroundTilt(Quaternion tilt) {
    // Keeps only the rotation that carries world up onto the tilted up axis, so any twist about
    // that axis is dropped before it reaches the tilt root and the particles.
    tilt = Quaternion.FromToRotation(Vector3.up, tilt * Vector3.up);
    tiltTransform.localRotation = tilt;
    if (particles.activeInHierarchy) {
      particles.SendMessage("UpdateGroundTilt", tilt);
    }
  }

  void SetShotPowerRatio(Vector2 ratioMinMax, bool isAdvantage, float stabilityGauge) {

    // Ratios are shown as whole percentages. For example, 0.854 becomes 85.
    int ratioMin = Mathf.RoundToInt(ratioMinMax.x * 100);
    int ratioMax = Mathf.RoundToInt(ratioMinMax.y * 100);
    
    maxRibbon.enabled = false;
    
    // Branches are checked in order. A single-value range wins and shows the max ribbon, advantage
    // colours both ends, and otherwise only the minimum is coloured, yellow once the gauge is
    // above zero.
    if (ratioMin == ratioMax) {
      shotPowerRatioLabel.text = string.Format("[{0}]{1}%[-]", advantageColor, ratioMax);
      maxRibbon.enabled = true;
    } else if (isAdvantage) {
      shotPowerRatioLabel.text = string.Format("[{0}]{1}% - {2}%[-]", advantageColor, ratioMin, ratioMax);
    } else if (stabilityGauge > 0f) {
      shotPowerRatioLabel.text = string.Format("[{0}]{1}%[-] - {2}%", changeColor, ratioMin, ratioMax);
    }else {
      shotPowerRatioLabel.text = string.Format("[{0}]{1}%[-] - {2}%", defaultColor, ratioMin, ratioMax);
    }    

    // A full gauge also shows the ribbon, even when the range still has two values.
    if (stabilityGauge >= 1f) {
      maxRibbon.enabled = true;   
    }

    lieGauge.sliderValue = stabilityGauge;
  }

  void SetStabilityInfo(Vector2 ratioMinMax, int currentStability, int necessaryStabilityToBestLie, float stabilityGauge) {
    int ratioMin = Mathf.RoundToInt(ratioMinMax.x * 100);
    int ratioMax = Mathf.RoundToInt(ratioMinMax.y * 100);
    string color = defaultColor;
    // The colour reaches the advantage colour once the current minimum meets the best reachable
    // minimum. The same colour is applied to both the lie label and the stability label.
    if (ratioMin >= ratioMax) {
      color = advantageColor;
    }else if (stabilityGauge > 0){
      color = changeColor;
    }
    lieLabel.text = string.Format("[{0}]{1}%[-] / {2}%", color, ratioMin, ratioMax);
    stabilityLabel.text = string.Format("[{0}]{1}[-] / {2}", color, currentStability, necessaryStabilityToBestLie);
  }

  void AddLieObject(GroundType type, string name) {
    var t = transform.FindChild(name);
    if (!t) {
      // A missing child stops Awake, so every path listed there must exist in the prefab.
      throw new System.ArgumentException("Lie object not found [" + name + "]");
    }
    lieObjects[type] = t.gameObject;
  }

  void DisableAllLieObjects() {
    foreach (var lieObject in lieObjects.Values) {
      lieObject.SetActive(false);
    }
    currentLie = null;
    particles.SetActive(false);
  }

  public void OnClickOpenBalloon() {
    // The balloon's active state is the toggle flag. Closing plays the button rotation in reverse,
    // hides both parts and rewinds the scale tween so the next opening starts from its first
    // frame.
    if( balloon.activeInHierarchy) {
      balloonButtonTweenRotation.Play(false);
      balloon.SetActive(false);
      balloonAfterSet.SetActive(false);
      //TweenScale中断してtweenposition,scaleを0にして
      balloonTweenScale.ResetToBeginning();
    }
    else {
      // Opening enables the rotation tween, shows the balloon and plays the scale tween forward.
      // The "After Set" contents stay hidden until that tween finishes.
      balloonButtonTweenRotation.enabled = true;
      balloonButtonTweenRotation.Play(true);
      balloon.SetActive(true);
      balloonTweenScale.Play(true);
    }
  }

  //TweenScale終わったら起動
  public void OnFinishBalloonTween() {
    balloonAfterSet.SetActive(true);
  }

}
