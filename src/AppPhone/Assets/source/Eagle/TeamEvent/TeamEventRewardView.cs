/*
 * Shows the next reward milestone for one score track, either the individual PP or the team TEP,
 * using the current event held by the enclosing TeamEventHUD. UpdateInfo asks NextReward for the
 * lowest threshold still above the current score and shows how far away it is. When nothing is
 * left, it shows the completion stamp with the highest-threshold reward and hides the design
 * objects. SetRewardIcon looks up the reward's item in the master reward table, then SetItem draws
 * it. Awake must run before UpdateInfo, because the parent HUD is found there.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Solleren.Eagle.Network;
using System.Linq;

public class TeamEventRewardView : MonoBehaviour
{
	[SerializeField] private UILabel nextRewardLabel;
	[SerializeField] private UISprite itemBg;
	[SerializeField] private UITexture itemIcon;
	[SerializeField] private GameObject rewardCompleteStamp;
	[SerializeField] private GameObject longPress;
	[SerializeField] private BoxCollider itemIconCollider;

	[SerializeField] private List<GameObject> designObjects;
	[SerializeField] TEAM_EVENT_REWARD_TARGET_TYPE rewardTarget;

	TeamEventHUD parent;

	/// <summary>
	/// The event's rewards are filtered again on every enumeration, so later changes to the HUD's
	/// current event are picked up.
	/// </summary>
	IEnumerable<TEAM_EVENT_REWARD_DATA> Rewards { get { return parent.CurrentEvent.Rewards.Where(r => r.targetType == (int)rewardTarget); } }

	/// <summary>
	/// Any target other than INDIVIDUAL_PP reads the team's TotalTep.
	/// </summary>
	int CurrentValue { get { return rewardTarget == TEAM_EVENT_REWARD_TARGET_TYPE.INDIVIDUAL_PP ? parent.IndividualScore.TotalPp : parent.TeamScore.TotalTep;}}

	void Awake()
	{
		parent = NGUITools.FindInParents<TeamEventHUD>(gameObject);
	}

	public void UpdateInfo()
	{
		TEAM_EVENT_REWARD_DATA reward = NextReward();

		if (reward == null)
		{
			nextRewardLabel.gameObject.SetActive(false);
			rewardCompleteStamp.SetActive(true);
			// This branch runs only when no reward exceeds the current value, and Max needs at
			// least one reward for this target.
			int maxTargetPp = Rewards.Select(r => r.targetValue).Max();
			TEAM_EVENT_REWARD_DATA maxReward = Rewards.Where(r => r.targetValue == maxTargetPp).FirstOrDefault();
			SetRewardIcon(maxReward);
			foreach (GameObject designObject in designObjects)
			{
				designObject.SetActive(false);
			}
		}
		else
		{
			nextRewardLabel.gameObject.SetActive(true);
			rewardCompleteStamp.SetActive(false);
			// The label gets the remaining distance: with a threshold of 500 and a current value
			// of 320, it gets 180.
			nextRewardLabel.text = TextManager.Format("TEAM_EVENT_NEXT_REWARD", reward.targetValue - CurrentValue);
			SetRewardIcon(reward);
		}
	}

	public void SetRewardIcon(TEAM_EVENT_REWARD_DATA reward)
	{
		REWARD_DATA rewardData = MasterDataManager.Instance.Get<RewardTable>().Get(reward.masterRewardName);
		ITEM_DATA itemData = rewardData.GetItemData();

		// Only equipment gets the long-press detail dialog and an enabled collider. Other items
		// turn both off, so a previous equipment icon's state does not carry over.
		if (itemData.IsEquipment)
		{
			itemIcon.GetComponent<InstantiateItemDetailDialog>().SetItemData(itemData, rewardData.initial_skill_level);
			longPress.SetActive(true);
			itemIconCollider.enabled = true;
		}
		else
		{
			longPress.SetActive(false);
			itemIconCollider.enabled = false;
		}
		SetItem(itemData, rewardData.amount);
	}

	void SetItem(ITEM_DATA item, int amount)
	{
		itemBg.spriteName = CharacterItemInfo.GetIconBackgroundSpriteName(item, false);
		ImageLoader.LoadItemIcon(item.iconPath, itemIcon);
	}

	private TEAM_EVENT_REWARD_DATA NextReward()
	{
		// With thresholds 100, 300 and 500 and a current value of 320, only 500 remains. When two
		// rewards share the minimum threshold, the first one in list order is returned.
		var nextRewards = Rewards.Where(r => r.targetValue > CurrentValue);
		if (nextRewards == null || !nextRewards.Any())
			return null;
		int minPp = nextRewards.Select(r => r.targetValue).Min();
		TEAM_EVENT_REWARD_DATA nextReward = nextRewards.Where(r => r.targetValue == minPp).FirstOrDefault();

		return nextReward;
	}
}
