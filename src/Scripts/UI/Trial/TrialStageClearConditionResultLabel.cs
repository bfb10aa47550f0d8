// クリア条件の判定結果を表示するラベル。

using UnityEngine;

public class TrialStageClearConditionResultLabel : MonoBehaviour {

    /// <summary>
    /// クリア条件テキスト
    /// </summary>
    [SerializeField]
    private UILabel termLabel;

    /// <summary>
    /// 実績値テキスト
    /// </summary>
    [SerializeField]
    private UILabel outcomeLabel;

    /// <summary>
    /// 実績値の背景
    /// </summary>
    [SerializeField]
    private UISprite outcomeBg;

    /// <summary>
    /// クリア条件達成時のマーク
    /// </summary>
    [SerializeField]
    private GameObject achievedMarkRoot;

    /// <summary>
    /// クリア条件未達成時のマーク
    /// </summary>
    [SerializeField]
    private GameObject failedMarkRoot;

    /// <summary>
    /// クリア条件を達成しているか
    /// </summary>
    private bool isAchieved;

    /// <summary>
    /// Colours for the term label of an achieved and of a failed condition, applied in
    /// ShowAchieved.
    /// </summary>
    private static readonly Color32 achievedLabelColor = new Color32(189, 55, 100, 255);
    private static readonly Color32 failedLabelColor = new Color32(26, 84, 180, 255);

    private void Awake()
    {
        // Both marks stay hidden until ShowAchieved is called, so the outcome appears only after
        // SetResult has filled in the text.
        achievedMarkRoot.SetActive(false);
        failedMarkRoot.SetActive(false);
    }

    /// <summary>
    /// 表示する結果を設定する
    /// </summary>
    public void SetResult(TrialStageResultData.ClearConditionData conditionData)
    {
        // Only the achieved flag is stored here; the colour and the marks change later in
        // ShowAchieved, which lets the caller reveal the results one at a time.
        isAchieved = conditionData.isAchieved;
        termLabel.text = conditionData.conditionText;
        outcomeLabel.text = conditionData.outcomeText;
        // The outcome background appears only when there is outcome text, so conditions that pass
        // an empty string show just their term.
        outcomeBg.enabled = !string.IsNullOrEmpty(outcomeLabel.text);
    }

    /// <summary>
    /// クリア条件の達成状態に応じた表示を行う
    /// </summary>
    public void ShowAchieved()
    {
        termLabel.color = isAchieved ? achievedLabelColor : failedLabelColor;
        achievedMarkRoot.SetActive(isAchieved);
        failedMarkRoot.SetActive(!isAchieved);
    }
}
