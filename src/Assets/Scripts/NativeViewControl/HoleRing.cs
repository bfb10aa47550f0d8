/*
 * A ring target. Awake loads a ring model and an effect from Resources as children. When a
 * collider on the GolfBall layer enters the trigger, the ring marks itself hit, notifies its
 * ancestors with an "OnHitRing" message, hides itself and spawns a vanish effect at its position.
 * AddEffect separately attaches the hit effect to any given object.
 */
using UnityEngine;

public class HoleRing : MonoBehaviour {
    /// <summary>
    /// Pairs a model path with an effect path.
    /// </summary>
    private class RingObject {
        public RingObject(string modelPath, string effectPath) {
            ModelPath  = modelPath;
            EffectPath = effectPath;
        }

        public string ModelPath { get; set; }
        public string EffectPath { get; set; }
    }

    static readonly string ringModelPath = "GolfCourseObjects/HoleRing_01";
    static readonly string ringEffectPath = "EF_MP_004_003";
    static readonly string vanishEffectPath = "EF_MP_004_001";
    static readonly string hitEffectPath  = "EF_MP_004_002";
    
    GameObject model;
    GameObject effect;

    int golfBallLayer;

    /// <summary>
    /// Once set it stays true; nothing here resets it.
    /// </summary>
    public bool IsHit { get; private set; }

    void Awake() {
        golfBallLayer = LayerMask.NameToLayer("GolfBall");
        LoadObject();
    }

    void OnTriggerEnter(Collider coll) {
        if (coll.gameObject.layer == golfBallLayer) {
            IsHit = true;
            // Delivered to OnHitRing on this object and its ancestors, such as HoleRingRoot.
            SendMessageUpwards("OnHitRing", this);
            Vanish ();
        }
    }

    public void HideRing() {
        model.SetActive(false);
        effect.SetActive(false);
        // Disabling the collider stops the ring from being triggered again.
        this.collider.enabled = false;
    }

    void LoadObject() {
        var modelObj  = Resources.Load(ringModelPath);
        // A missing resource is skipped, leaving model or effect null.
        if (modelObj) {
            model = Instantiate(modelObj, transform.position, transform.rotation) as GameObject;
            model.transform.parent = transform;
            // Scale is set to one after parenting so the child takes the ring's scale.
            model.transform.localScale = Vector3.one;
        }

        var effectObj = Resources.Load(ringEffectPath);
        if (effectObj) {
            effect = Instantiate(effectObj, transform.position, transform.rotation) as GameObject;
            effect.transform.parent = transform;
            effect.transform.localScale = Vector3.one;
        }
    }
    
    void Vanish() {
        HideRing();
        // Not parented, so the vanish effect stays in the world after the ring hides.
        var vanish = Instantiate(Resources.Load(vanishEffectPath)) as GameObject;
        vanish.transform.position = transform.position;
    }

    public static void AddEffect(GameObject parent) {
        var effectObj = Resources.Load(hitEffectPath) as GameObject;
        var effect = Instantiate(effectObj, parent.transform.transform.position, parent.transform.rotation) as GameObject;
        effect.transform.parent = parent.transform;
        // Copies the prefab's local position and scale so the effect sits relative to the parent
        // as authored.
        effect.transform.localPosition = effectObj.transform.localPosition;
        effect.transform.localScale = effectObj.transform.localScale;
    }
}
