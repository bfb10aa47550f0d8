/*
 * Switches between the two stage hole sets and gates the start of a stage. Awake maps stage codes
 * 1 and 2 to the serialized sets, writes each code into its set and hides them all.
 * ShowStageHoleSet records the current stage, shows only its set and loads its score table.
 * OnStartButton later uses that stage code to start directly, ask for confirmation or report a
 * lack of keys, reading the key count from the shared UserInfo that NightmareHUD refreshes.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// ステージにごとホールの内容を報知する管制塔
/// </summary>
public class NightmareHoleSetRoot: MonoBehaviour
{
    /// <summary>
    /// ステージ1のホールセット
    /// </summary>
    [SerializeField]
    private NightmareHoleSet Stage1HoleSet;

    /// <summary>
    /// ステージ2のホールセット
    /// </summary>
    [SerializeField]
    private NightmareHoleSet Stage2HoleSet;

    /// <summary>
    /// 鍵のroot
    /// </summary>
    [SerializeField]
    private GameObject KeySet;

    /// <summary>
    /// ステージコードごとのホールセット
    /// </summary>
    private Dictionary<int, NightmareHoleSet> stageHoleSets;

    /// <summary>
    /// いま選択されているコース
    /// </summary>
    private int currentStageCode;

    /// <summary>
    /// ロード時の処理
    /// </summary>
    private void Awake()
    {
        //列ごとの設定
        this.stageHoleSets = new Dictionary<int, NightmareHoleSet>()
        {
            { 1, this.Stage1HoleSet },
            { 2, this.Stage2HoleSet },
        };

        //各ホールセットにステージコードを設定する
        foreach (var stageHoleSetPair in this.stageHoleSets)
        {
            // The dictionary key is the only source of each set's StageCode, so Stage1HoleSet gets
            // 1 and Stage2HoleSet gets 2.
            stageHoleSetPair.Value.StageCode = stageHoleSetPair.Key;
        }

        //全ホールセットの非表示
        this.HideHoleSet();
    }

    /// <summary>
    /// スタートボタンを押したときの処理
    /// </summary>
    private void OnStartButton()
    {
        // Starting is delegated by SendMessage on the transform root, where a component with an
        // OnStartButton(int) method, such as NightmareHUD's, receives the current stage code.
        System.Action executeStart = () =>
        {
            //NightmareHUDで該当ステージのスタートボタンの処理
            base.transform.root.SendMessage("OnStartButton", this.currentStageCode);
        };

        //前回プレイ分ありの時は確認なしで開始する
        if (NightmareResumeData.ExistsResumeData(this.currentStageCode) == true)
        {
            // A saved run for this stage starts with no key check or confirmation. Otherwise, at
            // least one key leads to a confirmation dialog that names the stage, and zero keys
            // leads to a notice dialog given no start callback.
            executeStart();
            return;
        }

        //所持鍵数が１つ以上の時
        if (WebAPIManager.GetInstance().UserInfo.NightmareKey >= 1)
        {

            //プレイするコースの取得
            var stageData = NightmareStageTable.GetStageData(this.currentStageCode);

            //確認ダイアログを出す
            YesNoDialogPanel.Open(
                TextManager.GetString("NIGHTMARE_PLAY_CONFIRM_TITLE"),  //コースにスタートしてもいいかの確認
                TextManager.Format("NIGHTMARE_PLAY_CONFIRM_MESSAGE", stageData.name),   //どのコースで鍵を消費すを貰う
                executeStart
            );
        }
        else
        {
            //鍵がない場合
            YesNoDialogPanel.Open(
                TextManager.GetString("NIGHTMARE_NOT_ENOUGH_KEY_TITLE"),     //鍵をもらい次第ご参加しよう
                TextManager.GetString("NIGHTMARE_NOT_ENOUGH_KEY_MESSAGE")
            );
        }
    }
        
    /// <summary>
    /// コースのホールセットの非表示
    /// </summary>
    private void HideHoleSet()
    {
        foreach (NightmareHoleSet holeSet in this.stageHoleSets.Values)
        {
            holeSet.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 該当コースのみ表示し、スコア表の登録
    /// </summary>
    /// <param name="stageCode"></param>
    public void ShowStageHoleSet(int stageCode)
    {
        //全ホールセットの非表示
        this.HideHoleSet();

        //このホールセットが管轄しているステージにする
        this.currentStageCode = stageCode;

        // Every set is hidden first, so at most one hole set is visible after this call.
        var holeSet = this.stageHoleSets[stageCode];

        //該当ステージのホールセットの表示
        holeSet.gameObject.SetActive(true);

        //スコア表の登録
        holeSet.SetupScoreTable();
    }

    /// <summary>
    /// 鍵のセットを非表示
    /// </summary>
    public void HideKeySet()
    {
        KeySet.SetActive(false);
    }
}
