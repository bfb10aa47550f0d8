/*
 * Shows a progress bar for the AssetLoaders in the scene. SetActive(true) waits activateDelay
 * seconds, gathers the loaders and shows the bar only if loading is unfinished. After that, the
 * slider eases toward their average progress each frame until it reaches 1 and the finished sprite
 * appears.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

public class LoadingProgressBar : MonoBehaviour
{
    [SerializeField]
    UISprite finishedSprite;

    UISlider slider;

    List<AssetLoader> loaders;

    readonly float activateDelay = 1.0f;
    readonly float maxProgressSpeed = 0.03f;

    void Start()
    {
        slider = GetComponentInChildren<UISlider>();
        gameObject.SetActive(false);
        finishedSprite.enabled = false;
    }

    void Update()
    {
        UpdateSliderValue();
    }

    void UpdateSliderValue()
    {
        if (finishedSprite.enabled)
            return;

        if (loaders == null || loaders.Count == 0)
            return;

        float progress = GetProgress();

        if (progress < 1.0f)
        {
            // Moves at most maxProgressSpeed per frame and never backwards: progress 0.5 with
            // slider 0.4 gives 0.1, which is clamped to 0.03, so the slider becomes 0.43.
            float dec = Mathf.Clamp01(progress - slider.sliderValue);
            float decClamped = Mathf.Min(dec, maxProgressSpeed);
            slider.sliderValue += decClamped;
        }
        else
            slider.sliderValue = 1.0f;

        // Once the finished sprite is shown, UpdateSliderValue stops changing the slider.
        finishedSprite.enabled = slider.sliderValue >= 1.0f;
    }

    float GetProgress()
    {
        if (loaders.Count == 0)
            return 1.0f;

        float progress = 0.0f;
        loaders.ForEach(l =>
        {
            // Destroyed or null loaders count as done.
            progress += l != null ? l.Progress : 1.0f;
        });

        progress /= loaders.Count;

        return progress;
    }


    void Activate()
    {
        loaders = new List<AssetLoader>(FindObjectsOfType<AssetLoader>());
        if (GetProgress() >= 1.0f)
            return;

        gameObject.SetActive(true);
    }
    public void SetActive(bool active)
    {
        if (active)
        {
            Invoke("Activate", activateDelay);
            return;
        }

        gameObject.SetActive(false);
    }
}
