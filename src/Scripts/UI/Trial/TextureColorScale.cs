/*
 * Fades every child UI widget in from transparent to white, holds for wait seconds, then fades
 * them out and sends an OnTweenFinished message to the parents. With the default values a full
 * cycle lasts about 2.5 seconds: 1 second in, 0.5 seconds of hold and 1 second out.
 */
using UnityEngine;

public class TextureColorScale : MonoBehaviour {

    [SerializeField]
    private float duration = 1.0f;
    [SerializeField]
    private float wait = 0.5f;
    public UIWidget[] tweenTargets;
    private Color originalColor = Color.white;

    void Awake()
    {
        // Replaces any targets assigned in the inspector with all the widgets found under this
        // object.
        tweenTargets = GetComponentsInChildren<UIWidget>();
    }

    //alphaを0->1
    public void FadeIn()
    {
        if (this.enabled == false) return;
        for (int i = 0; i < tweenTargets.Length; i++)
        {
            // Each widget starts fully transparent, so the tween always runs up from alpha 0.
            tweenTargets[i].color = Color.clear;
            GameObject c = tweenTargets[i].gameObject;
            TweenColor tweenColor = TweenColor.Begin(c, duration, originalColor);
            tweenColor.method = UITweener.Method.EaseIn;
            // Only the first widget's tween schedules the fade-out; all the tweens share one
            // duration, so they end together.
            if (i == 0)
            {
                // Set replaces earlier handlers, so repeated FadeIn calls do not pile up
                // fade-outs.
                EventDelegate.Set(
                    tweenColor.onFinished,
                    () =>
                    {
                        Invoke("FadeOutTween", wait);
                    });
            }
        }
    }

    //alphaを1->0
    void FadeOutTween()
    {
        // If the component is disabled, the sequence stops here and no OnTweenFinished is sent.
        if (this.enabled == false) return;
        for (int i = 0; i < tweenTargets.Length; i++)
        {
            GameObject c = tweenTargets[i].gameObject;

            TweenColor tweenColor = TweenColor.Begin(c, duration, Color.clear);
            tweenColor.method = UITweener.Method.EaseOut;
            if (i == 0)
            {
                EventDelegate.Set(
                    tweenColor.onFinished,
                    () =>
                    {
                        // Parents receive OnTweenFinished once, when the first widget has faded
                        // out; a parent without a receiver does not cause an error.
                        SendMessageUpwards("OnTweenFinished", SendMessageOptions.DontRequireReceiver);
                    });
            }
        }
    }


}
