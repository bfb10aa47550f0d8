/*
 * Runs a two-page window whose class page and reward-detail page are never active together, with a
 * shared root shown alongside either page. Open shows the class page, restarts the tweens on the
 * window's direct children and raises onOpen. ShowRewardDetail swaps to the detail page for a
 * given rank. Close steps back one page: from detail to the class page, or from the class page to
 * fully closed, raising onClose. The Android back button takes the same Close path.
 */
using System;
using UnityEngine;

public class ClassRewardWindow : MonoBehaviour
{
    [SerializeField]
    private ClassSetRoot classSetRoot;
    [SerializeField]
    private RewardDetailRoot rewardDetailRoot;
    [SerializeField]
    private GameObject sharedRoot;

    public event Action onOpen;

    public event Action onClose;

    public bool IsOpen
    {
        get
        {
            // The window counts as open while either page is active, so a caller's back handling
            // can route to Close instead of leaving the screen.
            return this.classRoot.activeInHierarchy || this.rewardRoot.activeInHierarchy;
        }
    }

    private GameObject classRoot
    {
        get
        {
            return this.classSetRoot.gameObject;
        }
    }

    private GameObject rewardRoot
    {
        get
        {
            return this.rewardDetailRoot.gameObject;
        }
    }

    private void Awake()
    {
        // All three roots start hidden, whatever state the prefab was saved in, so the window only
        // appears through Open.
        this.classRoot.SetActive(false);
        this.rewardRoot.SetActive(false);
        this.sharedRoot.SetActive(false);
    }

    private void OnCloseButton()
    {
        this.Close();
    }

    public void Open()
    {
        this.classRoot.SetActive(true);
        this.rewardRoot.SetActive(false);
        this.sharedRoot.SetActive(true);
        this.ResetTweener();
        if (this.onOpen == null)
            return;
        this.onOpen();
    }

    public void ShowRewardDetail(int rank)
    {
        this.classRoot.SetActive(false);
        this.rewardRoot.SetActive(true);
        this.sharedRoot.SetActive(true);
        this.rewardDetailRoot.UpdateInfo(rank);
    }

    public void Close()
    {
        // Closing the detail page returns to the class page without raising onClose; only closing
        // from the class page hides the shared root and notifies listeners.
        if (this.rewardRoot.activeInHierarchy)
        {
            this.classRoot.SetActive(true);
            this.rewardRoot.SetActive(false);
        }
        else
        {
            this.classRoot.SetActive(false);
            this.sharedRoot.SetActive(false);
            if (this.onClose == null)
                return;
            this.onClose();
        }
    }

    private void ResetTweener()
    {
        // Only direct children are visited, and each of their tweeners is rewound and then played
        // forward, so the intro animation replays on every Open.
        foreach (Component component1 in this.transform)
        {
            foreach (UITweener component2 in component1.GetComponents<UITweener>())
            {
                component2.ResetToBeginning();
                component2.Play(true);
            }
        }
    }

    public void OnAndroidBackButton(AndroidBackListener listener)
    {
        // Marks the back event as handled before closing.
        listener.EventReceived = true;
        this.OnCloseButton();
    }
}
