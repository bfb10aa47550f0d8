/*
 * Relays events fired by clips on the required Animation component to callbacks that other UI code
 * assigns. Each handler invokes its delegate only when one is set, so an unassigned callback turns
 * that event into a no-op. The finish handler stops the clip before it notifies, and the jingle
 * methods play sounds through the shared Sounds player.
 */
using UnityEngine;

[RequireComponent(typeof(Animation))]
public class EnchantAnimationEventReciever : MonoBehaviour
{
    public System.Action onStartRandomAnimation;
    
    public System.Action onStopNumberAnimation;

    public System.Action onStopIconAnimation;
    
    public System.Action onFinishAnimation;

    public System.Action onSkipPoint;

    Animation animation;

    public void Awake()
    {
        animation = GetComponent<Animation>();
    }
    
    public void OnStartRandomAnimaiton()
    {
        if (onStartRandomAnimation != null) onStartRandomAnimation();
    }

    public void OnStopNumberTextAnimation()
    {
        if (onStopNumberAnimation != null)
            onStopNumberAnimation();
    }

    public void OnStopIconAnimation()
    {
        if (onStopIconAnimation != null) onStopIconAnimation();
    }

    public void OnFinishAnimation()
    {
        // Stopping first means that a listener which starts another clip from the callback is not
        // stopped right after it starts.
        animation.Stop();

        if (onFinishAnimation != null)
            onFinishAnimation();
    }

    public void OnSkipPoint()
    {
        if (onSkipPoint != null)
            onSkipPoint();
    }

    /// <summary>
    /// ◇エンチャント開始ジングル（アニメーターから呼び出し）
    /// </summary>
    public void PlayEnchantStartJingle()
    {
        Sounds.Jingle.EnchantStart.Play(1f);
    }

    /// <summary>
    /// ◇エンチャント終了ジングル
    /// </summary>
    private void PlayEnchantFinishJingle()
    {
        // Stops the jingle that is playing so the finish jingle does not overlap it.
        Sounds.Jingle.Stop();
        Sounds.Jingle.EnchantFinish.Play(1f);
    }
}
