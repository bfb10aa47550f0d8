/*
 * On Awake, collects every HoleRing on this object or below it. Each ring's hit message is passed
 * on as onHitHoleRing, and the class reports how many rings exist and how many are hit.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;

public class HoleRingRoot : MonoBehaviour {
    List<HoleRing> holeRings;

    public event Action<HoleRing> onHitHoleRing;

    void Awake() {
        SetupChallengeHoleRings();
    }

    /// <summary>
    /// Receives the message sent upwards from HoleRing.OnTriggerEnter.
    /// </summary>
    void OnHitRing(HoleRing ring) {
        if (onHitHoleRing != null) {
            onHitHoleRing(ring);
        }
    }

    public int GetRingNum() {
        return holeRings.Count;
    }

    void SetupChallengeHoleRings() {
        holeRings = new List<HoleRing>(GetComponentsInChildren<HoleRing>());
    }

    void HideHoleRings() {
        holeRings.ForEach(r => r.HideRing());
    }

    public void HideByScore(int score) {
        // Any score of zero or more hides all rings; a negative score leaves them shown.
        if (score >= 0) {
            HideHoleRings();
        }
    }

    public bool IsHitAllRings() {
        // Returns true when there are no rings.
        return holeRings.All(r => r.IsHit);
    }

    public int HitNum() {
        return holeRings.Count(r => r.IsHit);
    }
}
