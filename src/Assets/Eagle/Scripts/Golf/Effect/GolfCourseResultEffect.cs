/*
 * Shows result effects under a given transform, either Win/Draw/Lose or a hole score from
 * hole-in-one to Plus9. Sources are indexed by ID in Awake. CreateEffect builds the prefab hidden
 * and shows it after CreateDelay, and RemoveEffect destroys it after RemoveDelay. effectObjects
 * holds the live object for each ID between those two calls. CreateScoreEffect chains them: it
 * maps the score to an ID, creates the effect, plays the jingle and schedules removal at once.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class GolfCourseResultEffectSource
{
    [SerializeField] GolfCourseResultID id;
    [SerializeField] GameObject visualEffect;
    [SerializeField] float createDelay;
    [SerializeField] float removeDelay;

    // エディターでセットできません。
    public Vector3 Position { get; set; }
    public Transform Parent { get; set; }

    /*  アクセサ  */

    public GolfCourseResultID Id { get { return id; } }
    public GameObject VisualEffect { get { return visualEffect; } }
    public float CreateDelay { get { return createDelay; } }
    public float RemoveDelay { get { return removeDelay; } }
}

public class GolfCourseResultEffect : MonoBehaviour
{
    public GolfCourseResultEffectSource[] effectSources;

    Dictionary<GolfCourseResultID, GolfCourseResultEffectSource> effects;
    Dictionary<GolfCourseResultID, GameObject> effectObjects;

    void Awake()
    {
        effects = new Dictionary<GolfCourseResultID, GolfCourseResultEffectSource>(effectSources.Length);
        for (int i = 0; i < effectSources.Length; ++i)
        {
            // A repeated Id throws here, so each ID may appear once in effectSources.
            effects.Add(effectSources[i].Id, effectSources[i]);
        }

        effectObjects = new Dictionary<GolfCourseResultID, GameObject>();
    }

    public void CreateEffect(GolfCourseResultID id, Transform parent)
    {
        // Runs as a coroutine so CreateDelay does not block the caller.
        StartCoroutine(WaitCreateEffect(id, parent));
    }

    IEnumerator WaitCreateEffect(GolfCourseResultID id, Transform parent)
    {
        // An ID with no source throws KeyNotFoundException inside the coroutine.
        var effect = effects[id];

        GameObject effectObj = Instantiate(effect.VisualEffect, parent.localPosition, Quaternion.identity) as GameObject;
        effectObj.transform.parent = parent;
        // Setting parent keeps the world position, so the prefab's own local offset is reapplied,
        // now relative to the parent.
        effectObj.transform.localPosition = effect.VisualEffect.transform.localPosition;

        if (id != GolfCourseResultID.Win && id != GolfCourseResultID.Draw && id != GolfCourseResultID.Lose) {
            // Score effects take the prefab's scale under the parent, while Win, Draw and Lose
            // keep the scale left after reparenting.
            effectObj.transform.localScale = effect.VisualEffect.transform.localScale;
        }

        // A second create for the same ID replaces the entry, so RemoveEffect then destroys only
        // the newest object.
        effectObjects[id] = effectObj;
        effectObj.SetActive(false);

        if (effect.CreateDelay > 0f)
        {
            yield return new WaitForSeconds(effect.CreateDelay);
        }

        // Unity's == null is true after Destroy, so if the removal fired during CreateDelay the
        // object is not switched on.
        if (effectObj != null) {
            effectObj.SetActive(true);
        }
    }

    public void RemoveEffect(GolfCourseResultID id)
    {
        StopCoroutine("WaitRemoveEffect");
        // Removal waits RemoveDelay counted from this call.
        StartCoroutine(WaitRemoveEffect(id));
    }

    IEnumerator WaitRemoveEffect(GolfCourseResultID id)
    {
        var effect = effects[id];

        if (effect.RemoveDelay > 0f)
        {
            yield return new WaitForSeconds(effect.RemoveDelay);
        }

        // Does nothing if the ID was never created or has already been removed.
        if (effectObjects.ContainsKey(id))
        {
            Destroy(effectObjects[id]);
            effectObjects.Remove(id);
        }
    }

    /// <summary>
    /// Any state other than Win or Draw maps to Lose.
    /// </summary>
    public GolfCourseResultID ConvertStateID(AnimationStateID stateID)
    {
        GolfCourseResultID result;

        if (stateID == AnimationStateID.Win)
        {
            result = GolfCourseResultID.Win;
        }
        else if (stateID == AnimationStateID.Draw)
        {
            result = GolfCourseResultID.Draw;
        }
        else
        {
            result = GolfCourseResultID.Lose;
        }

        return result;
    }

    public GolfCourseResultID GetScoreEffectID(int stroke, int score)
    {
        // One stroke always counts as a hole-in-one whatever the score; for example, one stroke
        // with score -2 gives HoleInOne, not Eagle.
        if (stroke == 1) {
            return GolfCourseResultID.HoleInOne;
        }

        // Any score without a case, including 9 or more and below -4, falls through to Plus9.
        switch (score)
        {
            case -4: return GolfCourseResultID.Condor;
            case -3: return GolfCourseResultID.Albatross;
            case -2: return GolfCourseResultID.Eagle;
            case -1: return GolfCourseResultID.Birdie;
            case 0:  return GolfCourseResultID.Par;
            case 1:  return GolfCourseResultID.Bogey;
            case 2:  return GolfCourseResultID.DoubleBogey;
            case 3:  return GolfCourseResultID.TripleBogey;
            case 4:  return GolfCourseResultID.Puls4;
            case 5:  return GolfCourseResultID.Plus5;
            case 6:  return GolfCourseResultID.Plus6;
            case 7:  return GolfCourseResultID.Plus7;
            case 8:  return GolfCourseResultID.Plus8;
        }

        return GolfCourseResultID.Plus9;
    }

    /// <summary>
    /// Jingles come in coarser tiers than the effects: score -3 plays ResultEagle and score 2 plays
    /// ResultBogey.
    /// </summary>
    public void JingleResult(int stroke, int score)
    {
        if (stroke == 1)
        {
            Sounds.Jingle.ResultHIO.Play();
        }
        else if (score >= 1)
        {
            Sounds.Jingle.ResultBogey.Play();
        }
        else if (score == 0)
        {
            Sounds.Jingle.ResultPar.Play();
        }
        else if (score == -1)
        {
            Sounds.Jingle.ResultBirdie.Play();
        }
        else
        {
            Sounds.Jingle.ResultEagle.Play();
        }
    }

    public void CreateScoreEffect(int score, int strokeCount, Transform uiCameraTransform)
    {
        // Note the argument order: GetScoreEffectID takes strokes first, then score.
        GolfCourseResultID scoreID = GetScoreEffectID(strokeCount, score);
        CreateEffect(scoreID, uiCameraTransform);
        JingleResult(strokeCount, score);
        // Creation and removal are both scheduled now, so with CreateDelay 0.5 and RemoveDelay 3
        // the effect shows from 0.5 s to 3 s.
        RemoveEffect(scoreID);
    }

    public void RemoveScoreEffect(int score, int strokeCount)
    {
        GolfCourseResultID scoreID = GetScoreEffectID(strokeCount, score);
        RemoveEffect(scoreID);
    }
}
