/*
 * Shows the rewards earned by a replay battle and steps through the follow-up dialogs before
 * leaving the scene. SetInfo fills the labels, adds gold and gacha points to the local user info,
 * and keeps the present items and rank data. When the result animation ends, or a click skips it,
 * a rank promotion dialog lists the presents if there are any. After that dialog, or straight away
 * if there are none, an event reward NPC window may open. A click after that loads the next scene,
 * chosen by event mode.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Solleren.Eagle.Network;
using Eagle;
using UnityEngine;

public class ReplayBattlePrize : MonoBehaviour
{
    [SerializeField]
    private UILabel playerPlayPointLabel;
    [SerializeField]
    private UILabel playerGoldLabel;
    [SerializeField]
    private UILabel playerGachaPointLabel;

    /// <summary>
    /// Switches the click from skipping the animation to leaving the scene, and stops the reward
    /// dialogs from opening twice.
    /// </summary>
    private bool isResultAnimationFinished = false;
    private List<PresentItemInfo> presentItems;
    private PLAYER_RANK_DATA rankData;
    [SerializeField]
    private UILabel PlayerExperienceLabel;
    void Awake()
    {
        GameObject pps = transform.Find("Anchor - Bottom/Prize Result Panel/Prize Result").gameObject;
        GameObject pp = pps.transform.Find("pp").gameObject;
        pp.SetActive(true);
    }

    /// <summary>
    /// The first click during the animation only skips it; clicks after it has finished change the
    /// scene.
    /// </summary>
    void OnClick()
    {
        if (isResultAnimationFinished)
        {
            SceneChange();
        }
        else
        {
            SkipResultAnimation();
        }
    }

    /// <summary>
    /// Tournament play returns to the event ranking, encounter battles go to the main menu, and any
    /// other replay battle goes to hole set selection.
    /// </summary>
    void SceneChange()
    {
        if (EventMode.IsTournament)
        {
            SceneSelector.LoadEventRankingScene();
        }
        else if(EventMode.IsEncountBattle)
        {
            SceneSelector.LoadMainMenu();
        }
        else
        {
            SceneSelector.LoadReplayHoleSetSelect();
        }
    }

    public void SetInfo(ReplayBattleRewardInfo info, PLAYER_RANK_DATA rankData)
    {
        playerPlayPointLabel.text = info.PlayerPp.ToString();
        playerGoldLabel.text = info.PlayerGold.ToString();
        playerGachaPointLabel.text = info.PlayerGachaPoint.ToString();
        PlayerExperienceLabel.text = info.PlayerExperience.ToString();
        var userInfo = WebAPIManager.GetInstance().UserInfo;
        // Each call adds the rewards to the local totals once more.
        userInfo.Gold += info.PlayerGold;
        userInfo.GachaPoints += info.PlayerGachaPoint;
        // presentItems is only set here, and RankPromotionRewardShow reads its Count, so SetInfo
        // has to run before the animation finishes or is skipped.
        presentItems = new List<PresentItemInfo>(info.PresentItems);
        this.rankData = rankData;
    }

    void OnResultAnimationFinished()
    {
        // 二重で呼ばれても大丈夫なようにフラグをチェックしてアニメーションを一回だけ呼ぶ
        if (isResultAnimationFinished)
        {
            return;
        }
        isResultAnimationFinished = true;
        RankPromotionRewardShow();
    }

    /// <summary>
    /// イベント報酬の表示
    /// </summary>
    private void EventRewardShow()
    {
        // 対象イベントがなければ何もしない
        EVENT_DATA eventData = EventTable.CurrentEvent;
        // Nothing is shown outside a running event, or when no win count was stored before play.
        if (eventData == null || !eventData.IsInSession)
        {
            return;
        }

        // 今プレイに入る前の勝利回数
        object obj = SharedObjectManager.Get("TournamentWinCount");
        if (obj == null)
        {
            return;
        }
        int winCount = (int)obj;

        // 勝ち回数の報酬イベントの次の報酬を取得
        EVENT_REWARD_DATA eventRewardData =
            EventRewardTable.GetNextReward(eventData.code, TOURNAMENT_POINT_TYPE.BATTLE_WIN_COUNT, winCount);
        // A win-count reward is shown only after a win; when none is defined, a play-count reward
        // is looked up instead, still keyed by the stored win count, and shown whatever the
        // outcome.
        if (eventRewardData == null)
        {
            // 勝ち数報酬表示条件に該当するイベント報酬情報がなかったら、プレイ数で再検索し存在すれば、その情報を適用する
            eventRewardData = EventRewardTable.GetNextReward(eventData.code, TOURNAMENT_POINT_TYPE.BATTLE_COUNT, winCount);

            if (eventRewardData == null)
            {
                return;
            }
        }
        else
        {
            if (!HoleResultInfo.Total().IsPlayerWin)
            {
                // 今プレイが負けの場合はイベント報酬表示はなし
                return;
            }
        }

        // 今回のプレイで報酬の条件値に到達した場合に、NPCウィンドウを表示する
        CharacterHoleInfo characterHoleInfo = SharedObjectManager.Get<CharacterHoleInfo>();
        // The window opens when the threshold lies above the stored count and within the count
        // plus this set's hole count: with winCount 4, 3 holes and a point_value of 6, 4 < 6 and 6
        // <= 7, so it opens, while a point_value of 4 or 8 does not.
        if (winCount < eventRewardData.point_value && eventRewardData.point_value <= winCount + characterHoleInfo.GetHoleCount())
        {            
            CommonNPCWindow.Open(eventRewardData.npc_window_code);
        }
    }

    private void RankPromotionRewardShow()
    {
        // Without presents, the promotion dialog is skipped and the event reward check runs at
        // once.
        if (presentItems.Count <= 0)
        {
            EventRewardShow();
            return;
        }

        string presents = string.Empty;

        // Each present adds one localized line; present types not listed here add nothing to the
        // text.
        presentItems.ForEach(item =>
                             {
                                 switch (item.PresentType)
                                 {
                                     // Items need MasterItemCode to have a value; the item's
                                     // master name and the amount fill the line.
                                     case (int)PRESENT_TYPE.EQUIPMENT:
                                     case (int)PRESENT_TYPE.CONSUMABLE:
                                         var itemData = MasterDataManager.Instance.GetItemData(item.MasterItemCode.Value);
                                         presents += string.Format(TextManager.GetString("PRESENT_TYPE_ITEM_AMOUNT") + "\n", itemData.name, item.Amount);
                                         break;
                                     case (int)PRESENT_TYPE.CP:
                                         presents += string.Format(TextManager.GetString("PRESENT_TYPE_CP") + "\n", item.Amount);
                                         break;
                                     case (int)PRESENT_TYPE.GOLD:
                                         presents += string.Format(TextManager.GetString("PRESENT_TYPE_GOLD") + "\n", item.Amount);
                                         break;
                                     case (int)PRESENT_TYPE.GACHA_POINT:
                                         presents += string.Format(TextManager.GetString("PRESENT_TYPE_GACHA_POINT") + "\n", item.Amount);
                                         break;
                                     case (int)PRESENT_TYPE.GACHA_TICKET:
                                         presents += string.Format(TextManager.GetString("PRESENT_TYPE_GACHA_TICKET") + "\n", item.Amount);
                                         break;
                                     case (int)PRESENT_TYPE.BOX_GACHA_TICKET:
                                         presents += string.Format(TextManager.GetString("PRESENT_TYPE_BOX_GACHA_TICKET") + "\n", item.Amount);
                                         break;
                                     case (int)PRESENT_TYPE.EP:
                                         presents += string.Format(TextManager.GetString("PRESENT_TYPE_EP") + "\n", item.Amount);
                                         break;
                                     case (int)PRESENT_TYPE.RARE_EP:
                                         presents += string.Format(TextManager.GetString("PRESENT_TYPE_RARE_EP") + "\n", item.Amount);
                                         break;
                                     case (int)PRESENT_TYPE.NIGHTMARE_KEY:
                                         presents += string.Format(TextManager.GetString("PRESENT_TYPE_NIGHTMARE_KEY") + "\n", item.Amount);
                                         break;
                                 }
                             });

        var dialogPanel =
            YesNoDialogPanel.CreateDialog(transform,
                TextManager.Format("BATTLE_RANK_PROMOTION_REWARD_MESSAGE", rankData.name, presents),
                TextManager.GetString("BATTLE_RANK_PROMOTION_REWARD_TITLE"), YesNoDialogPanel.DIALOG_TYPE.YES_ONLY);
        // The event reward check runs only after Yes is clicked on the promotion dialog.
        dialogPanel.onYesClick += () =>
        {
            EventRewardShow();
        };
    }

    private void SkipResultAnimation()
    {
        // Stopping the tween and placing its object at the tween's end position shows the final
        // layout at once; the parent of each label must carry a TweenPosition.
        Action<Transform> skip = (Transform tf) =>
        {
            TweenPosition tw = tf.GetComponent<TweenPosition>();
            tw.enabled = false;
            tw.gameObject.transform.localPosition = tw.to;
        };

        skip(playerGoldLabel.transform.parent);
        skip(playerGachaPointLabel.transform.parent);

        // Skipping counts as the animation ending, so the reward dialogs still follow.
        OnResultAnimationFinished();
    }
}
