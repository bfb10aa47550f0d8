/*
 * Steps through the rewards a stage result earned, showing one reward item at a time. SetInfo must
 * run first: it stores the result and fetches the rewards for the result's stage and reward stroke
 * count. Each ShowNextReward call replaces the previous item, and IsFinished turns true once the
 * index reaches the end of the list.
 */
using System.Collections.Generic;
using UnityEngine;

public class NightmareStageReward : MonoBehaviour
{
    [SerializeField] GameObject resultRewardItemPrefab;

    NightmareResultRewardItem resultRewardItem;

    NightmareStageResultData stageResultData;
    NIGHTMARE_REWARD_DATA stageRewardData;
    List<NIGHTMARE_REWARD_DATA> stageRewards;
    int rewardIndex;

    public bool IsFinished
    {
        get { return this.stageRewards.Count == this.rewardIndex; }
    }

    void Awake()
    {
        this.rewardIndex = 0;
    }

    public void SetInfo(NightmareStageResultData resultData)
    {
        stageResultData = resultData;
        stageRewards = NightmareRewardTable.GetStageRewardDataList(resultData.stageCode, resultData.rewardStrokeCount);
    }

    public void ShowNextReward()
    {
        if (this.resultRewardItem != null)
        {
            NGUITools.Destroy(this.resultRewardItem.gameObject);
        }

        // Past the end of the list, the call only removes the last shown item.
        if (stageRewards.Count == rewardIndex)
        {
            return;
        }

        stageRewardData = stageRewards[rewardIndex];
        rewardIndex++;

        // Initial rewards are skipped by recursing when the result did not grant the initial
        // reward, so one call may advance past several entries or reach the end with nothing
        // shown.
        if (stageRewardData.IsInitialReward() && !stageResultData.initialReward)
        {
            ShowNextReward();
            return;
        }

        ShowRewardItem(stageRewardData, stageRewardData.GetReward());
    }

    private void ShowRewardItem(NIGHTMARE_REWARD_DATA nightmareReward, REWARD_DATA rewardData)
    {
        this.resultRewardItem = NGUITools.AddChild(this.gameObject, this.resultRewardItemPrefab).GetComponent<NightmareResultRewardItem>();
        this.resultRewardItem.SetInfo(nightmareReward, rewardData);
    }
}
