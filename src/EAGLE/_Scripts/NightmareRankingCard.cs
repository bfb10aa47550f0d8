/*
 * Shows one entry of a nightmare stage ranking. SetupInfo stores the record, fills in time, stroke
 * count, name and rank, and resets the card to unselected. A click raises onClick with the card
 * itself, and SetCurrent toggles between the selected look and the plain button look.
 */
using System;
using Solleren.Eagle.Network;
using Eagle;
using UnityEngine;

/// <summary>
/// ナイトメアランキングのカード
/// </summary>
public class NightmareRankingCard: MonoBehaviour
{
    /// <summary>
    /// 記録日時のフォーマットスロット
    /// </summary>
    [SerializeField]
    private string dateTimeFormat;

    /// <summary>
    /// 記録日時ラベル
    /// </summary>
    [SerializeField]
    private UILabel timeLabel;

    /// <summary>
    /// スコアラベル
    /// </summary>
    [SerializeField]
    private UILabel scoreLabel;

    /// <summary>
    /// 選択中カード表示のルートオブジェクト
    /// </summary>
    [SerializeField]
    private GameObject currentRoot;

    /// <summary>
    /// 選択中表示のユーザ名表示ラベル
    /// </summary>
    [SerializeField]
    private UILabel currentNameLabel;

    /// <summary>
    /// 通常ボタン表示のルートオブジェクト
    /// </summary>
    [SerializeField]
    private GameObject buttonRoot;

    /// <summary>
    /// 通常ボタン表示のユーザ名表示ラベル
    /// </summary>
    [SerializeField]
    private UILabel buttonNameLabel;

    /// <summary>
    /// 上位三人表示用のアイコンスプライト
    /// </summary>
    [SerializeField]
    private UISprite topIcon;

    /// <summary>
    /// 順位のラベル
    /// </summary>
    [SerializeField]
    private UILabel rankLabel;

    /// <summary>
    /// 選択されたランキングカードの周りに出すスプライト
    /// </summary>
    [SerializeField]
    private UISprite currentSelect;

    /// <summary>
    /// ランキングの記録情報
    /// </summary>
    public NightmareStageRecordInfo RecordInfo { get; private set; }

    /// <summary>
    /// ランキングボタンを押したとき
    /// </summary>
    public event Action<NightmareRankingCard> onClick;

    /// <summary>
    /// ランキングボタンを押したとき
    /// </summary>
    private void OnClick()
    {
        if (this.onClick != null)
        {
            this.onClick(this);
        }
    }

    /// <summary>
    /// ランキングの記録情報のセットアップ
    /// </summary>
    public void SetupInfo(NightmareStageRecordInfo recordInfo, int rank)
    {
        this.RecordInfo = recordInfo;

        // Every card starts unselected; NightmareRankingWindow selects one afterwards through
        // SetCurrent(true).
        this.SetCurrent(false);

        // UpdatedAt is a string parsed by DateTime.Parse with the current culture, then formatted
        // with the serialized dateTimeFormat.
        this.timeLabel.text = DateTime.Parse(recordInfo.UpdatedAt).ToString(this.dateTimeFormat);
        this.scoreLabel.text = recordInfo.StrokeCount.ToString();
        // The name is written to both labels so it shows whichever root is active.
        this.currentNameLabel.text = this.buttonNameLabel.text = recordInfo.CharacterName;
        this.rankLabel.text = rank.ToString();

        // Ranks 1 to 3 get the sprite named Rank plus the number, so rank 2 uses Rank2; any other
        // rank hides the icon.
        if (rank <= 3)
        {
            this.topIcon.enabled = true;
            this.topIcon.spriteName = "Rank" + rank;
        }
        else
        {
            this.topIcon.enabled = false;
        }
    }

    /// <summary>
    /// ランキングカードが選ばれているか
    /// </summary>
    public void SetCurrent(bool enable)
    {
        // currentRoot and buttonRoot are always opposite, and the selection outline follows
        // currentRoot.
        this.currentRoot.SetActive(enable);
        this.buttonRoot.SetActive(!enable);
        this.currentSelect.enabled = enable;
    }
}
