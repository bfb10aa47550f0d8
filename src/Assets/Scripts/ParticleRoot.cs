using System.Linq;

using UnityEngine;

public class ParticleRoot:MonoBehaviour {
    [SerializeField]
    private float duration;

    public float Duration { get { return duration; } }

    public bool IsLoop { get; private set; }

    UnityEngine.ParticleSystem[] particles;

    void Awake()
    {
        particles = GetComponentsInChildren<UnityEngine.ParticleSystem>();

        // One looping child system is enough to mark the whole effect as looping.
        IsLoop = particles.Any(p => p.loop);
        
        // A looping effect without a positive duration is never destroyed here; any other effect
        // is destroyed after duration seconds.
        if(!IsLoop||duration>0) {
            Destroy(gameObject, duration);
        }

        // This case was still destroyed above, so the log only reports the setting.
        if( !IsLoop && duration<=0 ) {
            Debug.LogError(name + ": Particle duration is 0");
        }
    }
}
