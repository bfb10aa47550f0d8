/*
 * Rebuilds the reward list for one rank. UpdateInfo resets the scroll view, destroys the old
 * cards, sets the title from the rank's name, adds one card per reward and asks the table to lay
 * itself out. AddReward gives an equipment card to equipment that is not an avatar customize item
 * and an item card to everything else. Rewards without item data are skipped.
 */
using Solleren.Eagle.Network;
using System.Collections.Generic;
using UnityEngine;

public class RewardDetailRoot : MonoBehaviour
{
    [SerializeField]
    private UILabel title;
    [SerializeField]
    private UITable rewardTable;
    [SerializeField]
    private GameObject equipmentCardPrefab;
    [SerializeField]
    private GameObject itemCardPrefab;

    public void UpdateInfo(int rank)
    {
        UIScrollView uiScrollView = NGUITools.FindInParents<UIScrollView>(this.rewardTable.gameObject);
        if (uiScrollView != null)
            uiScrollView.ResetPosition();
        // Null children are skipped; every other existing card is destroyed before the new ones
        // are added.
        this.rewardTable.GetChildList().ForEach((System.Action<Transform>)(c =>
        {
            if (c == null)
                return;
            NGUITools.Destroy(c.gameObject);
        }));
        PLAYER_RANK_DATA rankData = PlayerRankTable.GetRankData(rank);
        List<REWARD_DATA> rewardData = rankData.GetRewardData();
        this.gameObject.SetActive(true);
        this.title.text = string.Format(TextManager.GetString("CLASS_REWARD_WINDOW_TITLE"), rankData.name);
        rewardData.ForEach((System.Action<REWARD_DATA>)(item => this.AddReward(item)));
        // The layout request is set after the new cards have been added, so the table arranges
        // them on its next update.
        this.rewardTable.repositionNow = true;
    }

    private void AddReward(REWARD_DATA reward)
    {
        ITEM_DATA itemData = reward.GetItemData();
        if (itemData == null)
            return;
        if (reward.reward_type == PRESENT_TYPE.EQUIPMENT && !itemData.IsAvatarCustomize)
        {
            // Reward equipment is always shown at level 1, together with the reward's initial
            // skill level and amount.
            int level = 1;
            NGUITools.AddChild(this.rewardTable.gameObject, this.equipmentCardPrefab).GetComponent<RewardEquipmentCard>().SetInfo(itemData, level, reward.initial_skill_level, reward.amount, false);
        }
        else
            NGUITools.AddChild(this.rewardTable.gameObject, this.itemCardPrefab).GetComponent<RewardItemCard>().SetInfo(itemData, reward.amount);
    }
}
