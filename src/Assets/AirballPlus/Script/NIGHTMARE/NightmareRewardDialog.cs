/*
 * Shows the reward table for one nightmare stage as a popup. Open fetches the obtained reward
 * codes through NightmareRewardTable. When the callback delivers them, it activates the dialog,
 * clears earlier cards, restarts the panel tween, shows the balloon for the stage and builds the
 * list. Cards are added as children of rewardTable, which is laid out again once all are in place.
 * Closing destroys the whole dialog.
 */
using System.Collections.Generic;
using UnityEngine;

public class NightmareRewardDialog : MonoBehaviour
{
    [SerializeField] private GameObject rewardItemCardPrefab;
    [SerializeField] private GameObject rewardEquipmentCardPrefab;
    [SerializeField] private GameObject rewardTitleFirstPrefab;
    [SerializeField] private GameObject rewardTitleNormalPrefab;
    [SerializeField] private UITweener panelTween;
    [SerializeField] private UITable rewardTable;
    [SerializeField] private GameObject stage1Balloon;
    [SerializeField] private GameObject stage2Balloon;

    public void Open(int stageCode)
    {
        // All the work runs inside the callback, so the dialog stays as it is until the logs
        // arrive. Only stage codes 1 and 2 have a balloon, and any other code hides both.
        NightmareRewardTable.GetNightmareRewardLogs((List<int> rewardCodes) =>
        {
            this.gameObject.SetActive(true);
            CleanupRewardTable();
            ResetTweenScale();
            this.stage1Balloon.SetActive(stageCode == 1);
            this.stage2Balloon.SetActive(stageCode == 2);
            SetupRewardList(stageCode, rewardCodes);
        });
    }

    private void ResetTweenScale()
    {
        // The tween is rewound before being enabled, so each open replays it from the start.
        this.panelTween.ResetToBeginning();
        this.panelTween.enabled = true;
    }

    private void CleanupRewardTable()
    {
        // Old cards are destroyed, and the table and the scroll view under the table's parent are
        // reset, so reopening neither stacks cards nor keeps a scrolled offset.
        rewardTable.GetChildList().ForEach(c => NGUITools.Destroy(c.gameObject));
        rewardTable.Reposition();
        rewardTable.transform.parent.GetComponentInChildren<UIScrollView>().ResetPosition();
    }

    private void SetupRewardList(int stageCode, List<int> obtainedRewards)
    {
        var rewardDataList = NightmareRewardTable.GetStageRewardDataList(stageCode);
        // isRibbonVisible starts true and turns false after the first normal reward, so only the
        // first normal title card shows the ribbon, while initial-reward titles always show it.
        // For example, initial A, then B and C sharing a stroke, then D with another stroke gives:
        // title and A, ribboned title and B, C, plain title and D.
        bool isRibbonVisible = true;
        string lastStroke = string.Empty;
        foreach (var reward in rewardDataList)
        {
            if (reward.IsInitialReward())
            {
                // Only initial rewards are checked against the obtained list, and normal rewards
                // are always drawn as not acquired.
                var isAccquired = obtainedRewards.Contains(reward.code);
                AddTitleCard(rewardTitleFirstPrefab, reward, isRibbonVisible: true);
                AddRewardCard(reward.GetReward(), isAccquired);
            }
            else
            {
                if (lastStroke != reward.Stroke())
                {
                    AddTitleCard(rewardTitleNormalPrefab, reward, isRibbonVisible);
                    lastStroke = reward.Stroke();
                }

                isRibbonVisible = false;
                AddRewardCard(reward.GetReward(), false);
            }
        }
        // Asks the table to lay out the new children on its next update.
        rewardTable.repositionNow = true;
    }

    private void AddRewardCard(REWARD_DATA reward, bool acquired)
    {
        // A stage reward with no reward data adds no card, although its title card may already
        // have been added.
        if (reward == null)
        {
            return;
        }

        var itemData = reward.GetItemData();
        // Equipment cards get level 1, the reward's initial skill level, the amount and the
        // acquired flag. Other item cards show only the item and the amount.
        if (itemData.IsEquipment)
        {
            var card = NGUITools.AddChild(rewardTable.gameObject, rewardEquipmentCardPrefab).GetComponent<RewardEquipmentCard>();
            var skillLevel = reward.initial_skill_level;
            card.SetInfo(itemData, 1, skillLevel, reward.amount, acquired);
        }
        else
        {
            var card = NGUITools.AddChild(rewardTable.gameObject, rewardItemCardPrefab).GetComponent<RewardItemCard>();
            card.SetInfo(itemData, reward.amount);
        }
    }

    private void AddTitleCard(GameObject prefab, NIGHTMARE_REWARD_DATA reward, bool isRibbonVisible)
    {
        var card = NGUITools.AddChild(rewardTable.gameObject, prefab).GetComponent<NightmareRewardTitleCard>();
        card.SetRewardInfo(reward, isRibbonVisible);
    }

    private void OnCloseButton()
    {
        GameObject.Destroy(this.gameObject);
    }
}
