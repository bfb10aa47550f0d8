// トライアルステージリザルトのアイテムリスト。

using System.Collections.Generic;
using System.Linq;
using Solleren.Eagle.Network;
using UnityEngine;

/// <summary>
/// Shows the trophies earned as filled and empty cups, together with the score threshold and the
/// reward item set for one trophy rank.
/// </summary>
public class TrialStageResultItem : MonoBehaviour {
    /// <summary>
    /// カップリスト
    /// </summary>
    [SerializeField]
    private List<UISprite> cupList;

    /// <summary>
    /// 記録スコア
    /// </summary>
    [SerializeField]
    private UILabel recordScoreLabel;

    /// <summary>
    /// 記録スコアの単位
    /// </summary>
    [SerializeField]
    private UILabel recordUnitLabel;

    /// <summary>
    /// 報酬アイテムの背景
    /// </summary>
    [SerializeField]
    private UISprite rewardItemBg;

    /// <summary>
    /// 報酬アイテムのアイコン
    /// </summary>
    [SerializeField]
    private UITexture rewardItemIcon;

    /// <summary>
    /// 報酬アイテムの名前と個数
    /// </summary>
    [SerializeField]
    private UILabel rewardItemLabel;

    /// <summary>
    /// カップの0個時のスプライト名
    /// </summary>
    private static readonly string emptyCupSpriteName = "Cups4";

    /// <summary>
    /// 獲得報酬記録を表示する
    /// </summary>
    public void Show(TrialStageResultData resultData, int trophyCount)
    {
        // Cups from position trophyCount onward get the empty sprite. trophyCount also selects the
        // threshold and the reward at index trophyCount - 1, so it must lie between 1 and the
        // length of those lists; for example, 2 keeps the first two cups and reads index 1.
        cupList.Skip(trophyCount).ToList().ForEach(c => c.spriteName = emptyCupSpriteName);
        
        TRIAL_STAGE_DATA stageData = resultData.stageData;

        // 獲得トロフィーに設定された数値
        int trophyScore = stageData.TrophyScoreList[trophyCount - 1];

        // プレイポイントを条件に適用しているとき
        if (stageData.IsTrophyConditionPlayPoint)
        {
            // Play point thresholds are shown as plain numbers.
            recordScoreLabel.text = trophyScore.ToString();
            recordUnitLabel.text = TextManager.GetString("TRIAL_STAGE_TROPHY_CONDITION_UNIT_PLAY_POINT");
        }

        // クリアタイムを条件に適用しているとき
        if (stageData.IsTrophyConditionClearTime)
        {
            // ミリ秒に戻して[秒:ミリ秒]に変換する
            recordScoreLabel.text = TRIAL_STAGE_DATA.GetClearTimeScoreText(trophyScore * 1000);
            // Time thresholds are stored in seconds and are converted to milliseconds just above,
            // before formatting.
            recordUnitLabel.text = TextManager.GetString("TRIAL_STAGE_TROPHY_CONDITION_UNIT_CLEAR_TIME");
        }

        // 報酬アイテム
        string rewardId = stageData.TrophyRewardList[trophyCount - 1];
        // The reward id at the same rank is resolved to its item through the master reward table.
        REWARD_DATA rewardData = MasterDataManager.Instance.Get<RewardTable>().Get(rewardId);
        var itemData = rewardData.GetItemData();
        rewardItemBg.spriteName = CharacterItemInfo.GetIconBackgroundSpriteName(itemData, false);
        ImageLoader.LoadItemIcon(itemData.iconPath, rewardItemIcon);
        // The label joins the item name and the amount with a multiplication sign, for example
        // name×3.
        rewardItemLabel.text = itemData.name + "×" + rewardData.amount;
    }
}
