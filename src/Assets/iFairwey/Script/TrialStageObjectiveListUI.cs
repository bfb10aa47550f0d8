/*
 * Builds a trial-stage objective list by placing one objective element per Add call under the next
 * free anchor. UpdateObjective then reads the hole record and pushes every result to every
 * element. Each element reacts only to the objective it was set up for, so the calls can be
 * broadcast without checking types.
 */
using UnityEngine;
using System.Collections.Generic;

public class TrialStageObjectiveListUI : MonoBehaviour {

  /// <summary>
  /// Index of the next unused anchor. It only grows, so each anchor receives at most one element.
  /// </summary>
  int currentIndex = 0;
  [SerializeField]
  List<GameObject> anchors;
  [SerializeField]
  GameObject prefab;
  List<TrialStageObjectiveUI> elements = new List<TrialStageObjectiveUI>();

  public void UpdateObjective(HoleRecord holeRecord, bool isShotFinished) {
    var playPoint = holeRecord.GetPlayPoints();
    // Fairway keep counts as achieved only at a 100 ratio. The flags below are inverted where the
    // element expects a failure value.
    var hasFairwayKeep = holeRecord.GetFairwayKeepRatio() == 100;
    var hasBunkerShot = holeRecord.HasBunkerShot();
    var holeYard = (int)PlayPoint.RoundAsStringF1( holeRecord.GetMaxShotYards());
    var isAllNiceShot = holeRecord.IsAllNiceShot();

    foreach (var element in elements) {
      // ショット完了後に判定を行う
      if (isShotFinished) {
        element.UpdateNoBunker(hasBunkerShot);
        element.UpdateFairwayKeep(!hasFairwayKeep);
        element.UpdateShotDistance(holeYard);
      }
      element.UpdatePlayPoint(playPoint);
      element.UpdateAllNiceShot(!isAllNiceShot);
    }
  }

  public void AddPlayPoint(int targetPlayPoint) {
    var element = CreateElement();
    // When all anchors are used, Add calls create nothing and return silently. The same applies to
    // every Add method below.
    if (element == null) {
      return;
    }
    element.SetupPlayPoint(targetPlayPoint);
  }

  public void AddTimeLimit(CountDownTimer timer, float timeLimit) {
    var element = CreateElement();
    if (element == null) {
      return;
    }
    element.SetupTimer(timer, timeLimit);
  }

  public void AddHoleRing(HoleRingRoot holeRingRoot) {
    var element = CreateElement();
    if (element == null) {
      return;
    }
    element.SetupHoleRing(holeRingRoot);
  }

  public void AddShotDistance(int targetYard) {
    var element = CreateElement();
    if (element == null) {
      return;
    }
    element.SetupShotDistance(targetYard);
  }

  public void AddNoBunker() {
    var element = CreateElement();
    if (element == null) {
      return;
    }
    element.SetupNoBunker();
  }

  public void AddFairwayKeep() {
    var element = CreateElement();
    if (element == null) {
      return;
    }
    element.SetupFairwayKeep();
  }

  public void AddAllNiceShot() {
    var element = CreateElement();
    if (element == null) {
      return;
    }
    element.SetupAllNiceShot();
  }

  TrialStageObjectiveUI CreateElement() {
    if (anchors.Count <= currentIndex) {
      return null;
    }
    // Instantiates the prefab as a child of the current anchor and links it back to this list.
    var el = NGUITools.AddChild(anchors[currentIndex], prefab).GetComponent<TrialStageObjectiveUI>();
    el.Root = this;
    elements.Add(el);
    ++currentIndex;

    return el;
  }

  public void SetBattleMode() {
    // Only the anchors are hidden. The created elements remain in the list and still receive
    // UpdateObjective calls.
    foreach (var anchor in anchors) {
      anchor.SetActive(false);
    }
  }
}
