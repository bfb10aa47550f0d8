/*
 * Shows per-hole details for one nightmare stage. Open stores the stage result data, replays the
 * scale tween, hides hole buttons beyond the stage's hole count and fills the panel for hole 1.
 * Start, which Unity runs once on first activation, numbers the buttons from 1 and subscribes
 * OnHoleButton, so a later button click redraws the labels, map and best score for that hole. The
 * best-score part reads the player's record from the stored NightmareStageResultData and the
 * hole's par from NightmareStageHoleTable.
 */
using System.Collections.Generic;
using Eagle;
using Solleren.Eagle.Network;
using UnityEngine;
using System.Linq;

/// <summary>
/// ナイトメアモードのイベントで詳細ボタンを押したときの処理
/// </summary>
public class NightmareHoleDetailDialog: MonoBehaviour
{
    /// <summary>
    /// ホールボタンのリスト
    /// </summary>
    [SerializeField]
    private List<NightmareHoleButton> holeButtonList;

    /// <summary>
    /// ホール番号
    /// </summary>
    [SerializeField]
    private UILabel holeNumberLabel;

    /// <summary>
    /// ホールのパー
    /// </summary>
    [SerializeField]
    private UILabel holeParLabel;

    /// <summary>
    /// ホールの距離数
    /// </summary>
    [SerializeField]
    private UILabel holeDistanceLabel;

    /// <summary>
    /// ホールの攻略のヒントを文章化したもの
    /// </summary>
    [SerializeField]
    private UILabel holeHintLabel;

    /// <summary>
    /// 詳細説明ページのホールマップ
    /// </summary>
    [SerializeField]
    private UITexture holeMapTexture;

    /// <summary>
    /// プレイヤーのベストスコアのスプライト
    /// </summary>
    [SerializeField]
    private UISprite bestScoreSprite;

    /// <summary>
    /// プレイヤーのベストスコアのラベル
    /// </summary>
    [SerializeField]
    private UILabel bestScoreLabel;

    /// <summary>
    /// プレイヤーのベストのプレイポイントのラベル
    /// </summary>
    [SerializeField]
    private UILabel bestPlayPointLabel;

    /// <summary>
    /// ペインのTweenScaleによるトランション
    /// </summary>
    [SerializeField]
    private TweenScale panelTween;

    /// <summary>
    /// ホールの記録のデータ
    /// </summary>
    private NightmareStageResultData stageData;

    /// <summary>
    /// ホールボタンを全部のアクティブの処理とホールボタンを押したときにホールマップの更新処理
    /// </summary>
    private void Start()
    {
        //ホールボタンを全部のアクティブの処理
        for (int index = 0; index < this.holeButtonList.Count; index++)
        {
            //ホールボタンを各列ごとで取得する
            var button = this.holeButtonList[index];

            //ボタンのホールの管理を入れる
            button.HoleNumber = index + 1;

            //ボタンを押したときにOnHoleButtonを呼ばせる
            button.onClickButton += this.OnHoleButton;
        }
    }

    /// <summary>
    /// ホールの記録のデータでダイアログを開く
    /// </summary>
    /// <param name="data"></param>
    public void Open(NightmareStageResultData data)
    {
        //TweenScalerの位置情報を初期化を行う
        this.ResetTweenScale();
        
        //アクティブにする
        this.gameObject.SetActive(true);

        //ホールの記録のデータの反映
        this.stageData = data;

        //ステージボタンの決める処理
        this.UpdateStageButton();

        //ホール情報を反映する
        this.UpdateHoleData(1);
    }

    /// <summary>
    /// TweenScalerの再配置
    /// </summary>
    private void ResetTweenScale()
    {
        //ペインのTweenScaleによるトランション
        this.panelTween.ResetToBeginning();

        //ペインのTweenScaleをアクティブさせる
        this.panelTween.enabled = true;
    }

    /// <summary>
    /// ステージボタンの更新
    /// </summary>
    private void UpdateStageButton()
    {
        //ステージのホール数を取得する
        var countOfHole = NightmareStageHoleTable.GetStageHoleDataList(this.stageData.stageCode).Count();

        //ホールボタンの表示切替
        for (int index = 0; index < this.holeButtonList.Count; index++)
        {
            //ステージ数のホール数ならば
            if (index < countOfHole)
            {
                //ホールボタンを出す
                this.holeButtonList[index].gameObject.SetActive(true);
            }
            //ステージ数のホール数よりも多い場合
            else
            {
                //ホールボタンを出さない
                this.holeButtonList[index].gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// ホール情報を反映する
    /// </summary>
    /// <param name="holeNumber">Hole number.</param>
    private void UpdateHoleData(int holeNumber)
    {
        // Looks up the hole by stage code and 1-based hole number. Button index 0 was given
        // HoleNumber 1 in Start, so a stage with 3 holes uses buttons 0 to 2 and UpdateStageButton
        // hides the rest. The map image is loaded by path through Resources.Load and cast with as,
        // so a missing or non-texture asset leaves mainTexture null.
        NIGHTMARE_STAGE_HOLE_DATA stageHoleData = NightmareStageHoleTable.GetStageHoleData(this.stageData.stageCode, holeNumber);

        //ホール番号
        this.holeNumberLabel.text = stageHoleData.hole_number.ToString();

        //ホールのパー
        this.holeParLabel.text = stageHoleData.par.ToString();

        //ホールの距離
        this.holeDistanceLabel.text = stageHoleData.distance.ToString();

        //ホールの攻略のヒントを文章化したもの
        this.holeHintLabel.text = stageHoleData.hint_description;

        //ホールのマップ画像
        this.holeMapTexture.mainTexture = (Resources.Load(stageHoleData.hole_map_path) as Texture2D);

        //スコア表の更新
        this.UpdateScoreRecord(holeNumber);
    }

    /// <summary>
    /// スコア表の更新
    /// </summary>
    private void UpdateScoreRecord(int holeNumber)
    {
        //非表示
        this.bestScoreSprite.enabled = false;
        //ベストスコアを書かせない
        this.bestScoreLabel.text = string.Empty;
        //プレイPを書かせない
        this.bestPlayPointLabel.text = string.Empty;

        //プレイヤーの該当ホールの記録を取得する
        NightmareStageResultData.HoleScoreRecord record = this.stageData.GetHoleScoreRecord(holeNumber);
        // All three score widgets were cleared above, so a hole with no record, or an invalid one,
        // shows blank instead of the previously viewed hole's values.
        if (record == null || record.IsValid == false)
        {
            return;
        }

        //ホールのデータを取得する
        NIGHTMARE_STAGE_HOLE_DATA holeData = NightmareStageHoleTable.GetStageHoleData(this.stageData.stageCode, holeNumber);

        //打数からスコア用のスプライトを取得する
        string scoreSpriteName = CharacterHoleInfo.GetScoreSpriteName(record.strokeCount, holeData.par);

        //スプライト名が問題ない場合は更新する
        if (string.IsNullOrEmpty(scoreSpriteName) == false)
        {
            //スコアのスプライトを表示
            this.bestScoreSprite.enabled = true;

            //スプライト名の変更
            this.bestScoreSprite.spriteName = scoreSpriteName;
            //スプライトの大きさピッタリ
            this.bestScoreSprite.MakePixelPerfect();
        }

        //ベストスコアの表示
        int score = record.strokeCount - holeData.par;
        // The label shows strokes minus par in parentheses: 5 strokes on a par 4 gives (1), 3
        // gives (-1) and 4 gives (0). The sprite above appears only when GetScoreSpriteName
        // returns a non-empty name, while this label and the play points are written either way.
        this.bestScoreLabel.text = string.Format("({0})", score);

        //プレイポイントの表示
        this.bestPlayPointLabel.text = record.playPoints.ToString();
    }

    /// <summary>
    /// ホールボタンを押したときの反応
    /// </summary>
    /// <param name="holeNumber"></param>
    private void OnHoleButton(int holeNumber)
    {
        //ホール情報を反映する
        this.UpdateHoleData(holeNumber);
    }

    /// <summary>
    /// 閉じるボタンを押したときの処理
    /// </summary>
    private void OnCloseButton()
    {
        //全て非アクティブ
        this.gameObject.SetActive(false);
    }

    /// <summary>
    /// バックキーで閉じる処理
    /// </summary>
    /// <param name="listener"></param>
    private void OnAndroidBackButton(AndroidBackListener listener)
    {
        // The listener's EventReceived is set to true, then the dialog closes through the same
        // path as the on-screen close button.
        listener.EventReceived = true;

        //UI上の閉じるボタンを擬似的に押す
        this.OnCloseButton();
    }

}
