/*
 * Fills one reward row: the stage balloon from the stage code, the stroke range that earns the
 * reward, and the item's background, icon, name and amount.
 */
using UnityEngine;
using System.Collections.Generic;
using Solleren.Eagle.Network;

public class NightmareResultRewardItem : MonoBehaviour {
	[SerializeField]
	private UILabel scoreLabel;

	[SerializeField]
	private UISprite stageBalloon;

	[SerializeField]
	private UITexture rewardItemIcon;

	[SerializeField]
	private UISprite rewardItemBg;

	[SerializeField]
	private UILabel rewardItemNameLabel;

	[SerializeField]
	private UILabel rewardItemNumberLabel;

	[SerializeField]
	private UISprite xdaikaIcon;

	/// <summary>
	/// Only stage codes 1 and 2 are mapped; any other code makes the lookup in SetInfo throw
	/// KeyNotFoundException.
	/// </summary>
	private static readonly Dictionary<int, string> stageBalloonSpriteName = new Dictionary<int, string>() {
		{ 1, "Balloon1" },
		{ 2, "Balloon2" }
	};

	public void SetInfo(NIGHTMARE_REWARD_DATA nightmareReward, REWARD_DATA rewardData) {
		stageBalloon.spriteName = stageBalloonSpriteName[nightmareReward.stageCode];

		// A lower bound of 0 shows only the upper stroke count with the extra icon. Otherwise the
		// range shows, e.g. 3 and 5 as "3～5".
		if (nightmareReward.strokeLower == 0) {
			scoreLabel.text = nightmareReward.strokeUpper.ToString();
			xdaikaIcon.gameObject.SetActive(true);
		} else {
			scoreLabel.text = nightmareReward.strokeLower + "～" + nightmareReward.strokeUpper;
			xdaikaIcon.gameObject.SetActive(false);
		}

		ITEM_DATA itemData = rewardData.GetItemData();

		rewardItemBg.spriteName = CharacterItemInfo.GetIconBackgroundSpriteName(itemData, false);
		ImageLoader.LoadItemIcon(itemData.iconPath, rewardItemIcon);
		rewardItemNameLabel.text = itemData.name;
		// e.g. an amount of 2 shows as "×2".
		rewardItemNumberLabel.text = "×" + rewardData.amount;
	}
}
