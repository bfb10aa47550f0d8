/*
 * Holds one stage's hole set. NightmareHoleSetRoot assigns StageCode and calls SetupScoreTable,
 * which fetches the stage record, builds a NightmareStageResultData, merges in any records saved
 * for resume and hands it to the NightmareScoreTable on the same object. The reward and detail
 * buttons open their dialogs for this stage; the detail dialog receives stageData, which stays
 * null until the record callback has run.
 */
using UnityEngine;

/// <summary>
/// ステージ内のホールのセット
/// </summary>
public class NightmareHoleSet: MonoBehaviour
{
    /// <summary>
    /// 報酬ダイアログ
    /// </summary>
    [SerializeField]
    private NightmareRewardDialog rewardDialog;

    /// <summary>
    /// 各ホールの内容ダイアログ
    /// </summary>
    [SerializeField]
    private NightmareHoleDetailDialog holeDetailDialog;

    /// <summary>
    /// ステージのデータ
    /// </summary>
    private NightmareStageResultData stageData;

    /// <summary>
    /// ステージコード
    /// </summary>
    public int StageCode { get; set; }

    /// <summary>
    /// 報酬ボタンを押したときの処理
    /// </summary>
    private void OnRewardDialogButton()
    {
        this.rewardDialog.Open(this.StageCode);
    }

    /// <summary>
    /// ホールの内容を詳細ボタンを押したときの開け処理
    /// </summary>
    private void OnHoleDetailButton()
    {
        this.holeDetailDialog.Open(this.stageData);
    }

    /// <summary>
    /// スコア表の登録
    /// </summary>
    public void SetupScoreTable()
    {
        //コースの構成と各ステージのホールのデータを取得する
        NightmareStageTable.GetNightmareStageRecord(this.StageCode, (record) =>
        {
            //プレイするステージの各ホールの記録情報が登録される
            this.stageData = new NightmareStageResultData();
            this.stageData.InitializeStageHoleRecords(this.StageCode, record);

            //Resumeで記録されている途中の記録を読み込んで保存する
            NightmareResumeData.LoadStageRecords(this.stageData);

            //スコア表の登録
            NightmareScoreTable scoreTable = this.GetComponent<NightmareScoreTable>();
            // Tapping the score table opens the detail dialog with this stage's data.
            scoreTable.SetupScoreTable(this.stageData, () =>
            {
                //タップ時のメソッド登録
                this.OnHoleDetailButton();
            });
        });
    }
}
