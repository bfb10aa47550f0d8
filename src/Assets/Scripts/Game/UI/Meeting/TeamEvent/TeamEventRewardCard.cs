/*
 * Renders a reward card in one of two modes: an achievement reward for reaching a PP or TEP
 * target, or a rank band whose rewards are listed together. Both modes set the title and stamps,
 * list the item names and show one icon. Long-press details are enabled only for equipment.
 */
using System.Collections.Generic;
using System.Linq;
using Solleren.Eagle.Network;
using UnityEngine;

public class TeamEventRewardCard : MonoBehaviour
{
	[SerializeField]
	private UILabel titleLabel;

	[SerializeField]
	private GameObject rewardCompleteStamp;

	[SerializeField]
	private GameObject nextStamp;

	[SerializeField]
	private UILabel itemNameLabel;

	[SerializeField]
	private UISprite itemBg;

	[SerializeField]
	private UITexture itemIcon;

	// 設定していれば見えて、なければ見えない長押し表示
	[SerializeField]
	private GameObject longPress;

	/// <summary>
	/// 成果報酬用設定
	/// </summary>
	public void SetInfo(TEAM_EVENT_REWARD_DATA reward, bool completed, bool next)
	{
		// A targetType of 1 uses the PP title, and any other value uses the TEP title.
		string titleMasterKey = reward.targetType == 1 ? "TEAM_EVENT_PP_REWARD_TITLE" : "TEAM_EVENT_TEP_REWARD_TITLE";
		this.titleLabel.text = TextManager.Format(titleMasterKey, reward.targetValue);

		this.rewardCompleteStamp.SetActive(completed);

		if (this.nextStamp != null)
		{
			this.nextStamp.SetActive(next);
		}

		this.SetItemNames(new List<string>(){ reward.masterRewardName}, string.Empty, string.Empty);
		this.SetRewardIcon(reward.masterRewardName);
	}

	/// <summary>
	/// 順位報酬用設定
	/// </summary>
	public void SetInfo(List<RANKING_REWARD_DATA> rewards, int index)
	{
		// The band is read from the first reward. Equal upper and lower ranks, such as 3 to 3, use
		// the single-rank title.
		string titleMasterKey = rewards[0].upperRank == rewards[0].lowerRank ?
			"TEAM_EVENT_RANKING_REWARD_TITLE_ONE" : "TEAM_EVENT_RANKING_REWARD_TITLE";
		this.titleLabel.text = TextManager.Format(titleMasterKey, rewards[0].upperRank, rewards[0].lowerRank);

		this.rewardCompleteStamp.SetActive(false);

		if (this.nextStamp != null)
		{
			this.nextStamp.SetActive(false);
		}

		string header = string.Empty;
		string footer = string.Empty;
		// NGUI color markup tints the names red for the first band and orange for the second, and
		// later bands stay plain.
		if (index == 0)
		{
			header = "[c][ff0000]";
			footer = "[-][/c]";
		}
		else if (index == 1)
		{
			header = "[c][ff6600]";
			footer = "[-][/c]";
		}

		// Every name in the band is listed, but only the first reward's icon is shown.
		this.SetItemNames(rewards.Select(r => r.masterRewardName), header, footer);
		this.SetRewardIcon(rewards[0].masterRewardName);
	}

	// 報酬名文字列
	private void SetItemNames(IEnumerable<string> masterRewardNames, string header, string footer)
	{
		var rewards = masterRewardNames.Select(name => MasterDataManager.Instance.Get<RewardTable>().Get(name));
		var itemNames = new List<string>();
		foreach (REWARD_DATA reward in rewards)
		{
			ITEM_DATA item = reward.GetItemData();
			if (item.IsEquipment)
			{
				itemNames.Add(item.name);
			}
			else
			{
				// Non-equipment names get the amount prefixed, so amount 3 of item X reads "3X".
				itemNames.Add(string.Format("{0}{1}", reward.amount, item.name));
			}
		}

		// One name per line, with the header and footer wrapped around the whole block.
		this.itemNameLabel.text = header + string.Join("\n", itemNames.ToArray()) + footer;
	}

	// 報酬が設定したmasterRewardNameのアイテムが装備の場合に、
	// 長押しで見れるよう設定する
	private void SetRewardIcon(string masterRewardName)
	{
		REWARD_DATA reward = MasterDataManager.Instance.Get<RewardTable>().Get(masterRewardName);
		ITEM_DATA item = reward.GetItemData();

		// 装備は長押し設定する
		if (item.IsEquipment)
		{
			// Gives the long-press dialog component the item and its initial skill level.
			itemIcon.GetComponent<InstantiateItemDetailDialog>().SetItemData(item, reward.initial_skill_level);
			this.longPress.SetActive(true);
		}
		else
		{
			this.longPress.SetActive(false);
		}

		this.SetItem(item, reward.amount);
	}

	private void SetItem(ITEM_DATA item, int amount)
	{
		this.itemBg.spriteName = CharacterItemInfo.GetIconBackgroundSpriteName(item, false);
		ImageLoader.LoadItemIcon(item.iconPath, itemIcon);
	}
}
