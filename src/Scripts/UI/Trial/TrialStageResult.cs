// トライアルステージのリザルト。

using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Plays the result screen as a timed sequence. The rewards are written at once, then a coroutine
/// lays out the condition labels and reveals each label's achieved state. It then shows the clear
/// or lose root, shows the score record on a clear, and calls onFinished for either outcome.
/// </summary>
public class TrialStageResult : MonoBehaviour {

    /// <summary>
    /// リザルト画面の条件一致情報を表示する間隔
    /// </summary>
    private static readonly float showConditionsWait = 2.0f;

    /// <summary>
    /// リザルト画面の条件一致情報（結果）を表示する間隔
    /// </summary>
    private static readonly float showAchievedWait = 0.3f;

    /// <summary>
    /// スコア記録を表示するまでの待ち時間
    /// </summary>
    private static readonly float showRecordWait = 0.5f;

    /// <summary>
    /// クリア時のルートオブジェクト
    /// </summary>
    [SerializeField]
    private GameObject clearRoot;

    /// <summary>
    /// 失敗時のルートオブジェクト
    /// </summary>
    [SerializeField]
    private GameObject loseRoot;

    /// <summary>
    /// ゴールド報酬
    /// </summary>
    [SerializeField]
    private UILabel rewardGoldLabel;

    /// <summary>
    /// ガチャポイント報酬
    /// </summary>
    [SerializeField]
    private UILabel rewardGachaPointLabel;

    /// <summary>
    /// クリア条件の結果を表示するオブジェクトのリスト
    /// </summary>
    [SerializeField]
    private List<TrialStageClearConditionResultLabel> clearConditionList;

    /// <summary>
    /// スコア記録
    /// </summary>
    [SerializeField]
    private TrialStageResultRecord resultRecord;

    private void Awake()
    {
        // Every part starts hidden, so the coroutine decides when each one appears.
        clearConditionList.ForEach(c => c.gameObject.SetActive(false));
        clearRoot.SetActive(false);
        loseRoot.SetActive(false);
        resultRecord.gameObject.SetActive(false);
    }

    /// <summary>
    /// トライアルステージリザルトを表示する
    /// </summary>
    /// <param name="resultData">リザルトデータ</param>
    /// <param name="onFinished">リザルト表示終了時のコールバック</param>
    public void Show(TrialStageResultData resultData, Action onFinished)
    {
        rewardGoldLabel.text = resultData.rewardGold.ToString();
        rewardGachaPointLabel.text = resultData.rewardGachaPoint.ToString();
        StartCoroutine(ShowResult(resultData, onFinished));
    }

    /// <summary>
    /// リザルトを順番に表示するのに待つ
    /// </summary>
    /// <returns></returns>
    private IEnumerator ShowResult(TrialStageResultData resultData, Action onFinished)
    {
        var conditionResults = resultData.conditionResults;
        // Labels beyond the number of results stay hidden, and results beyond the number of labels
        // are not shown.
        for (int i = 0; i < conditionResults.Count && i < clearConditionList.Count; i++)
        {
            var condition = clearConditionList[i];
            condition.gameObject.SetActive(true);
            condition.SetResult(conditionResults[i]);
        }
        // Timing example with 3 labels and a clear: 2 s before the first reveal, 3 × 0.3 s for the
        // reveals, then 0.5 s before the record, which makes about 3.4 s before onFinished.
        yield return new WaitForSeconds(showConditionsWait);
        foreach (var condition in clearConditionList)
        {
            condition.ShowAchieved();
            yield return new WaitForSeconds(showAchievedWait);
        }
        clearRoot.SetActive(resultData.IsStageClear);
        loseRoot.SetActive(!resultData.IsStageClear);

        if (resultData.IsStageClear)
        {
            yield return new WaitForSeconds(showRecordWait);
            resultRecord.gameObject.SetActive(true);
            resultRecord.Show(resultData);
        }

        // On a clear, onFinished runs right after the record appears; on a failure, it runs right
        // after the lose root is shown.
        if (onFinished != null)
        {
            onFinished();
        }
    }
}
