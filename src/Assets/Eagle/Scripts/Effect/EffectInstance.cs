/*
 * Plays one configured effect. It takes its settings from EffectSource, which OneShotEffect.Ignite
 * assigns right after AddComponent and so before Start runs. Start builds the visual as a hidden
 * child and schedules the object's own destruction unless the visual loops. It then runs two
 * independent coroutines: one plays the sound and one reveals the visual, each after its own
 * delay.
 */
using UnityEngine;
using System.Collections;
using Eagle;

public class EffectInstance : MonoBehaviour
{
    public EffectSource EffectSource { get; set; }

    private ParticleRoot visualEffect;

	void Start()
    {
        // SetupVisualEffect also stores the field itself, so IsLoopEffect and GetDestroyTime below
        // already see it.
        this.visualEffect = this.SetupVisualEffect();

        if (!this.IsLoopEffect())
        {
            // Example: AudioDelay 0.5 plus a 1.2 s clip gives 1.7, and VisualDelay 0.2 plus
            // Duration 2 gives 2.2, so the object is destroyed after 2.2 s.
            Destroy(base.gameObject, this.GetDestroyTime());
        }

        StartCoroutine("StartSoundEffect");
        StartCoroutine("StartVisualEffect");
    }

    private ParticleRoot SetupVisualEffect()
    {
        if (this.EffectSource.VisualEffect == null) return null;

        GameObject effectObject = Instantiate(this.EffectSource.VisualEffect) as GameObject;
        if (effectObject == null) return null;

        // If the prefab has no ParticleRoot this is null, the instance is never activated, and it
        // counts as non-looping.
        this.visualEffect = effectObject.GetComponent<ParticleRoot>();

        effectObject.transform.SetParentInitialize(base.transform);
        // Kept inactive until StartVisualEffect switches it on after VisualDelay.
        effectObject.SetActive(false);

        return this.visualEffect;
    }

    private bool IsLoopEffect()
    {
        return this.visualEffect != null && this.visualEffect.IsLoop;
    }

    private float GetDestroyTime()
    {
        float maxTime = this.EffectSource.AudioDelay;
        if (this.EffectSource.AudioClip != null) maxTime += this.EffectSource.AudioClip.length;

        float maxVisualTime = this.EffectSource.VisualDelay;
        if (this.visualEffect != null) maxVisualTime += this.visualEffect.Duration;

        return Mathf.Max(maxTime, maxVisualTime);
    }

    IEnumerator StartSoundEffect()
    {
        if (this.EffectSource.AudioClip == null) yield break;

        if (this.EffectSource.AudioDelay > 0f)
        {
            yield return new WaitForSeconds(this.EffectSource.AudioDelay);
        }

        // The AudioSource lives on this object, so it is removed along with it by the timed
        // Destroy.
        AudioSource audioSource = base.gameObject.AddComponent<AudioSource>();
        audioSource.PlayOneShot(this.EffectSource.AudioClip);
    }

    IEnumerator StartVisualEffect()
    {
        if (this.visualEffect == null) yield break;

        if (this.EffectSource.VisualDelay > 0f)
        {
            yield return new WaitForSeconds(this.EffectSource.VisualDelay);
        }

        this.visualEffect.gameObject.SetActive(true);
    }
}
