/*
 * A single objective element whose prefab holds seven sub-objects, one per objective kind. Each
 * Setup method hides all of them and activates exactly one. Each Update method returns early
 * unless its own sub-object is active, so an element answers only the calls for its kind. Results
 * are reported by sending "ShowResult" with a bool to that sub-object, with no receiver required.
 */
using UnityEngine;

public class TrialStageObjectiveUI : MonoBehaviour {

  public TrialStageObjectiveListUI Root;

  [SerializeField]
  GameObject playPoint;
  [SerializeField]
  CountDownTimerUI time;
  [SerializeField]
  GameObject ring;
  [SerializeField]
  GameObject yard;
  [SerializeField]
  GameObject bunker;
  [SerializeField]
  GameObject fairway;
  [SerializeField]
  GameObject niceShot;

  [SerializeField]
  string playPointFormat;
  [SerializeField]
  string ringFormat;

  /// <summary>
  /// Also applied by CountDownTimerUI to the time label once the limit has passed.
  /// </summary>
  public static readonly Color GiveupColor = new Color32(0xFF, 0xB6, 0xEB, 0xFF);

  int targetPlayPoint = 0;
  HoleRingRoot holeRingRoot;
  [SerializeField]
  UILabel playPointLabel;
  [SerializeField]
  UILabel ringLabel;
  int targetYard = 0;
  [SerializeField]
  UILabel targetYardLabel;

  void OnDestroy() {
    // Removes the ring-hit handler added in SetupHoleRing, so the ring root does not call a
    // destroyed element.
    if (holeRingRoot) {
      holeRingRoot.onHitHoleRing -= OnHitRing;
    }
  }

  void DisableAll(){
    playPoint.SetActive(false);
    time.gameObject.SetActive(false);
    ring.SetActive(false);
    yard.SetActive(false);
    bunker.SetActive(false);
    fairway.SetActive(false);
    niceShot.SetActive(false);
  }

  public void SetupPlayPoint(int targetPlayPoint) {
    this.targetPlayPoint = targetPlayPoint;
    DisableAll();
    playPoint.SetActive(true);
    UpdatePlayPoint(0);
  }

  public void UpdatePlayPoint(int currentPlayPoint) {
    if (!playPoint.activeSelf) {
      return;
    }
    // Shows how many points remain. For a target of 500, 320 points shows 180, and 600 points
    // shows 0, which sends true.
    int clampedPoint = Mathf.Max(targetPlayPoint - currentPlayPoint, 0);
    playPointLabel.text = string.Format(playPointFormat, clampedPoint);
    playPoint.SendMessage("ShowResult", clampedPoint == 0, SendMessageOptions.DontRequireReceiver);
  }

  public void SetupTimer(CountDownTimer timer, float limit) {
    DisableAll();
    time.gameObject.SetActive(true);
    time.SetupTimer(timer, limit);
  }

  public void SetupHoleRing(HoleRingRoot holeRingRoot) {
    this.holeRingRoot = holeRingRoot;
    // The ring sub-object is activated before UpdateHoleRing runs, because that method returns
    // early while it is inactive.
    holeRingRoot.onHitHoleRing += OnHitRing;
    DisableAll();
    ring.SetActive(true);
    UpdateHoleRing();
  }

  public void SetupShotDistance(int targetYard) {
    this.targetYard = targetYard;
    DisableAll();
    yard.SetActive(true);
    // The label text is the target number followed by "y", for example "250y".
    targetYardLabel.text = targetYard + "y";
  }

  public void UpdateShotDistance(int shotYard) {
    if (!yard.activeSelf) {
      return;
    }
    // The result is true once the shot distance reaches or passes the target.
    yard.SendMessage("ShowResult", shotYard >= targetYard, SendMessageOptions.DontRequireReceiver);
  }

  public void SetupNoBunker() {
    DisableAll();
    bunker.SetActive(true);
  }

  public void UpdateNoBunker(bool failed) {
    if (!bunker.activeSelf) {
      return;
    }
    // Here the bool is a failure flag. This also holds for the fairway and nice-shot updates
    // below.
    bunker.SendMessage("ShowResult", failed, SendMessageOptions.DontRequireReceiver);
  }

  public void SetupFairwayKeep() {
    DisableAll();
    fairway.SetActive(true);
  }

  public void UpdateFairwayKeep(bool failed) {
    if (!fairway.activeSelf) {
      return;
    }
    fairway.SendMessage("ShowResult", failed, SendMessageOptions.DontRequireReceiver);
  }

  public void SetupAllNiceShot() {
    DisableAll();
    niceShot.SetActive(true);
  }

  public void UpdateAllNiceShot(bool failed) {
    if (!niceShot.activeSelf) {
      return;
    }
    niceShot.SendMessage("ShowResult", failed, SendMessageOptions.DontRequireReceiver);
  }

  void OnHitRing(HoleRing holeRing) {
    UpdateHoleRing();
  }

  void UpdateHoleRing() {
    if (!ring.activeSelf) {
      return;
    }
    // The label shows rings hit and total rings through the inspector format. It is refreshed at
    // setup and on each ring hit.
    ringLabel.text = string.Format(ringFormat, holeRingRoot.HitNum(), holeRingRoot.GetRingNum());
    ring.SendMessage("ShowResult", holeRingRoot.IsHitAllRings(), SendMessageOptions.DontRequireReceiver);
  }
}
