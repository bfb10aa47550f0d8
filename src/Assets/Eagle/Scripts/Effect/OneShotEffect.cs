/*
 * EffectSource is the serialized data for one effect: an ID, an optional audio clip with its
 * delay, and an optional visual prefab with its delay. OneShotEffect indexes its inspector array
 * by ID in Awake. Each Ignite overload then creates a fresh GameObject carrying an EffectInstance,
 * which plays that source when its Start runs.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class EffectSource
{
    [SerializeField] EffectID id;
    [SerializeField] AudioClip audioClip;
    [SerializeField] float audioDelay;
    [SerializeField] GameObject visualEffect;
    [SerializeField] float visualDelay;

    public EffectID Id { get { return id; } }
    public AudioClip AudioClip { get { return audioClip; } }
    public float AudioDelay { get { return audioDelay; } }
    public GameObject VisualEffect { get { return visualEffect; } }
    public float VisualDelay { get { return visualDelay; } }
}

public class OneShotEffect : MonoBehaviour
{
    public EffectSource[] effectSources;

    Dictionary<EffectID, EffectSource> effects;

    void Awake()
    {
        this.effects = new Dictionary<EffectID, EffectSource>(effectSources.Length);
        for (int i = 0; i < effectSources.Length; ++i) {
            // Dictionary.Add throws on a repeated ID, so each Id in effectSources must be unique.
            this.effects.Add(effectSources[i].Id, effectSources[i]);
        }
    }

    public EffectInstance Ignite(EffectID id, Vector3 positon, Transform parent)
    {
        EffectInstance instance = new GameObject(id.ToString() + " (Effect Instance)").AddComponent<EffectInstance>();
        // The indexer throws KeyNotFoundException for an ID with no source; the assignment happens
        // before the instance's Start reads it.
        instance.EffectSource = this.effects[id];
        instance.transform.SetParentInitialize(parent);
        // The position is applied as localPosition, so it is relative to the given parent.
        instance.transform.localPosition = positon;
        return instance;
    }

    public EffectInstance Ignite(EffectID id, Vector3 positon)
    {
        return this.Ignite(id, positon, null);
    }

    public EffectInstance Ignite(EffectID id, Transform parent)
    {
        return this.Ignite(id, Vector3.zero, parent);
    }

    public EffectInstance Ignite(EffectID id)
    {
        return this.Ignite(id, Vector3.zero);
    }
}
