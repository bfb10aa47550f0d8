/*
 * Dialog holding the stage and cup member rankings. Open feeds both the same member data, shows
 * the dialog and replays its scale tween. While the dialog is enabled it listens for either
 * ranking reloading, and after the frame ends it refreshes the member scroll view.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TrialTeamRankingDialog : MonoBehaviour
{
    [SerializeField]
    private TrialStageMemberRanking stageRanking;

    [SerializeField]
    private TrialStageMemberRanking cupRanking;

    [SerializeField]
    private TweenScale panelTween;

    [SerializeField]
    private UIScrollView memberRankingScrollView;

    private void OnEnable()
    {
        // The subscriptions are paired with OnDisable, so a hidden dialog ignores reloads and
        // reopening does not add a second handler.
        this.stageRanking.OnReloadRanking += OnReloadRankingTable;
        this.cupRanking.OnReloadRanking += OnReloadRankingTable;
    }

    private void OnDisable()
    {
        this.stageRanking.OnReloadRanking -= OnReloadRankingTable;
        this.cupRanking.OnReloadRanking -= OnReloadRankingTable;
    }

    public void Open(List<TrialMemberStageInfo> memberStages)
    {
        this.stageRanking.SetMemberStages(memberStages);
        this.cupRanking.SetMemberStages(memberStages);

        this.gameObject.SetActive(true);

        ResetTweenScale();
    }

    void ResetTweenScale()
    {
        panelTween.ResetToBeginning();
        panelTween.enabled = true;
    }

    private void OnCloseButton()
    {
        this.gameObject.SetActive(false);
    }

    public void OnAndroidBackButton(AndroidBackListener listener)
    {
        // Marks the back press as handled before closing.
        listener.EventReceived = true;
        OnCloseButton();
    }

    void OnReloadRankingTable()
    {
        StartCoroutine( WaitForUpdatePosition() );
    }

    IEnumerator WaitForUpdatePosition()
    {
        // Waiting until the end of the frame lets the reloaded table's layout changes apply before
        // the scroll view recalculates its position and resets.
        yield return new WaitForEndOfFrame();
        memberRankingScrollView.UpdatePosition();
        memberRankingScrollView.ResetPosition();
    }
}
