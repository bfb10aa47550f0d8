/*
 * Button for one nightmare stage, with its stage code set in the inspector. On Awake it passes the
 * code to its ranking button and disables its own collider when no event is current or the event
 * is finished or announced. A tap raises onClickButton with the button itself, and the reward
 * button opens a reward dialog for this stage.
 */
using System;
using UnityEngine;

public class NightmareStageButton : MonoBehaviour
{
    [SerializeField] int stageCode;
    [SerializeField] NightmareRankingPopupButton rankingPopupButton;
    [SerializeField] GameObject rewardDialogPrefab;

    public event Action<NightmareStageButton> onClickButton;

    public int StageCode { get { return this.stageCode; } }

    private void Awake()
    {
        this.rankingPopupButton.StageCode = this.StageCode;
        CheckEventFinished();
        // The announced check runs second and can only disable the collider, so it never undoes a
        // disable from the finished check.
        CheckEventAnnounced();
    }

    void CheckEventFinished()
    {
        var ev = NightmareEventTable.CurrentEvent;
        var isFinished = ev == null || ev.IsFinished;
        this.collider.enabled = !isFinished;

        Debug.Log("DEBUG: This indicates that Event End detected");
    }

    void CheckEventAnnounced()
    {
        var ev = NightmareEventTable.CurrentEvent;
        if (ev != null && ev.IsAnnounced)
        {
            this.collider.enabled = false;
        }
    }

    private void OnClick()
    {
        if (this.onClickButton != null)
        {
            this.onClickButton(this);
        }
    }

    private void OnRewardDialogButton()
    {
        var anchor = NGUITools.FindInParents<UIAnchor>(this.gameObject);
        // The dialog is parented under the nearest UIAnchor above this button and opened right
        // after it is created.
        var rewardDialog = NGUITools.AddChild(anchor.gameObject, this.rewardDialogPrefab).GetComponent<NightmareRewardDialog>();
        rewardDialog.Open(this.stageCode);
    }
}
