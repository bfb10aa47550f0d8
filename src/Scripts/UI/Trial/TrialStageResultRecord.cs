// トライアルステージ成績を表示するクラス。

using System.Collections;
using UnityEngine;

/// <summary>
/// Shows this attempt's score next to the stored best, using whichever measure the stage uses for
/// trophies, and shows a new-record mark after a short delay.
/// </summary>
public class TrialStageResultRecord : MonoBehaviour
{
    /// <summary>
    /// 現在スコア
    /// </summary>
    [SerializeField]
    private UILabel currentRecordScoreLabel;

    /// <summary>
    /// 現在スコアテキスト
    /// （打数、PPなど）
    /// </summary>
    [SerializeField]
    private UILabel currentRecordUnitLabel;

    /// <summary>
    /// ベストスコア
    /// </summary>
    [SerializeField]
    private UILabel bestRecordScoreLabel;

    /// <summary>
    /// ベストスコアテキスト
    /// </summary>
    [SerializeField]
    private UILabel bestRecordUnitLabel;

    /// <summary>
    /// ニュー！のオブジェクト。最高スコア更新時に使用。
    /// </summary>
    [SerializeField]
    private GameObject newRecordRoot;

    /// <summary>
    /// ベスト記録なしの際の表示
    /// </summary>
    [SerializeField]
    private string noRecordText;

    /// <summary>
    /// ニュー！を表示するまで待つ間隔
    /// </summary>
    private static readonly float showNewRecordWait = 0.3f;

    /// <summary>
    /// スコア記録を表示する
    /// </summary>
    public void Show(TrialStageResultData resultData)
    {
        // These are reset on every call so that an earlier new-record mark or best text does not
        // carry over.
        newRecordRoot.SetActive(false);
        // noRecordText stays in place when there is no stored best.
        bestRecordScoreLabel.text = noRecordText;

        if (resultData.stageData.IsTrophyConditionPlayPoint)
        {
            currentRecordUnitLabel.text = bestRecordUnitLabel.text = TextManager.GetString("TRIAL_STAGE_TROPHY_CONDITION_UNIT_PLAY_POINT");
            currentRecordScoreLabel.text = resultData.playPoint.ToString();
            if (resultData.PlayPointRecord != null)
            {
                bestRecordScoreLabel.text = resultData.PlayPointRecord.ToString();
            }

            // Higher play points beat the record, and with no record any result counts as new; for
            // example, 320 against 300 shows the mark, but 300 against 300 does not.
            if (resultData.PlayPointRecord == null || resultData.playPoint > resultData.PlayPointRecord.Value)
            {
                StartCoroutine(ShowNewRecord());
            }
        }

        if (resultData.stageData.IsTrophyConditionClearTime)
        {
            currentRecordUnitLabel.text = bestRecordUnitLabel.text = TextManager.GetString("TRIAL_STAGE_TROPHY_CONDITION_UNIT_CLEAR_TIME");
            currentRecordScoreLabel.text = TRIAL_STAGE_DATA.GetClearTimeScoreText(resultData.clearTime);
            if (resultData.ClearTimeRecord != null)
            {
                bestRecordScoreLabel.text = TRIAL_STAGE_DATA.GetClearTimeScoreText(resultData.ClearTimeRecord.Value);
            }

            // For time the lower value wins, with both values in milliseconds; for example, 41000
            // against 42500 shows the mark.
            if (resultData.ClearTimeRecord == null || resultData.clearTime < resultData.ClearTimeRecord.Value)
            {
                StartCoroutine(ShowNewRecord());
            }
        }
    }

    /// <summary>
    /// ニュー！を表示する
    /// </summary>
    private IEnumerator ShowNewRecord()
    {
        // The mark appears 0.3 s after Show.
        yield return new WaitForSeconds(showNewRecordWait);
        newRecordRoot.SetActive(true);
    }
}
