/*
 * Renders one card of a rank ladder from a PLAYER_RANK_DATA row and the signed-in character's
 * rank, and reports clicks with that row's code. SetCardInfo stores the callback and the row, then
 * sets the icon, colors, connecting bar pieces and reward slot in that order. Each of these steps
 * reads rankData, so rankData must be assigned first. The button's collider is switched on only
 * when the card shows a reward.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

public class ClassRewardCard : MonoBehaviour {
	[SerializeField]
	private List<CardColorInfo> colorInfoList;
	[SerializeField]
	private UISprite classIcon;
	[SerializeField]
	private GameObject classCardButton;
	[SerializeField]
	private UISprite bg;
	[SerializeField]
	private UISprite cardBg;
	[SerializeField]
	private UILabel cardLabel1;
	[SerializeField]
	private UILabel cardLabel2;
	[SerializeField]
	private GameObject barCommon;
	[SerializeField]
	private GameObject barLong;
	[SerializeField]
	private GameObject barFirst;
	[SerializeField]
	private GameObject barFirstLong;
	[SerializeField]
	private GameObject barLast;
	[SerializeField]
	private GameObject barFirstSpace;
	[SerializeField]
	private GameObject barLastSpace;
	[SerializeField]
	private UISprite itemBg;
	[SerializeField]
	private UISprite itemBgEmpty;
	[SerializeField]
	private UITexture itemIcon;
	[SerializeField]
	private UITexture itemGetIcon;
	[SerializeField]
	private UILabel itemAmountLabel;

	private PLAYER_RANK_DATA rankData;

	/// <summary>
	/// Although declared as an event, SetCardInfo assigns to it directly, so it holds only the last
	/// callback passed.
	/// </summary>
	public event Action<int> onClick;

	void OnClickButton() {
		if (onClick != null) {
			onClick(this.rankData.code);
		}
	}

	public void SetCardInfo(PLAYER_RANK_DATA data, Action<int> onClick) {
		this.onClick = onClick;
		this.rankData = data;
		UpdateIcon();
		UpdateColor();
		UpdateBar();
		UpdateReward();
	}

	private void UpdateIcon() {
		this.classIcon.spriteName = this.rankData.name;

		int nowRank = WebAPIManager.GetInstance().CharacterInfo.Rank;
		// Hides the icon on the current rank's card and the next rank's card, e.g. at rank 3 the
		// cards with codes 3 and 4 show no icon.
		if (nowRank == this.rankData.code || (nowRank + 1) == this.rankData.code) {
			classIcon.enabled = false;
		}
	}

	private void UpdateColor() {
		// Codes index colorInfoList directly, so a code at or beyond its count keeps the prefab's
		// colors.
		if (this.rankData.code >= this.colorInfoList.Count) {
			return;
		}
		CardColorInfo colorInfo = this.colorInfoList[this.rankData.code];
		this.bg.color = colorInfo.bg;
		this.cardBg.color = colorInfo.cardBg;
		this.cardLabel1.color = colorInfo.label;
		this.cardLabel2.color = colorInfo.label;
	}

	private void UpdateBar() {
		bool isNowRank = WebAPIManager.GetInstance().CharacterInfo.Rank == this.rankData.code;
		bool isLimitMinRank = PlayerRankTable.IsMinRank(this.rankData.code);
		bool isLimitMaxRank = PlayerRankTable.IsMaxRank(this.rankData.code);
		// For a rank that is not the maximum, exactly one of these four shapes is shown, chosen by
		// whether the rank is the minimum and whether it is the current rank; the maximum rank
		// shows only barLast.
		this.barCommon.SetActive(isLimitMinRank == false && isNowRank == false && isLimitMaxRank == false);
		this.barLong.SetActive(isLimitMinRank == false && isNowRank == true && isLimitMaxRank == false);
		this.barFirst.SetActive(isLimitMinRank == true && isNowRank == false && isLimitMaxRank == false);
		this.barFirstLong.SetActive(isLimitMinRank == true && isNowRank == true && isLimitMaxRank == false);
		this.barLast.SetActive(isLimitMaxRank == true);
		this.barFirstSpace.SetActive(isLimitMinRank == true);
		this.barLastSpace.SetActive(isLimitMaxRank == true);
	}

	private void UpdateReward() {
		List<REWARD_DATA> dataList = this.rankData.GetRewardData();
		bool isLimitMinRank = PlayerRankTable.IsMinRank(this.rankData.code);
		// The minimum rank never shows a reward, even if its row lists some, and only the first
		// reward entry is ever displayed.
		bool isReward = dataList.Count > 0 && !isLimitMinRank;
		this.itemGetIcon.enabled = false;
		this.itemBgEmpty.enabled = !isReward;
		this.itemBg.enabled = isReward;
		this.itemIcon.enabled = isReward;
		this.cardLabel1.enabled = isReward;
		this.cardLabel2.enabled = isReward;
		this.itemAmountLabel.enabled = isReward;
		this.classCardButton.GetComponent<Collider>().enabled = isReward;
		if (isReward) {
			var itemData = dataList[0].GetItemData ();
			if (itemData != null) {
				ImageLoader.LoadItemIcon (itemData.iconPath, itemIcon);
				itemBg.spriteName = Solleren.Eagle.Network.CharacterItemInfo.GetIconBackgroundSpriteName (itemData, false);
			}
			this.itemAmountLabel.text = "×" + dataList [0].amount;

			var charaInfo = WebAPIManager.GetInstance ().CharacterInfo;
			// Marks the reward as obtained when this rank is at or below RankMax, e.g. with
			// RankMax 5, ranks up to 5 are marked.
			this.itemGetIcon.enabled = (rankData.code <= charaInfo.RankMax);
		}
	}


	[System.Serializable]
	private class CardColorInfo {
		public Color32 bg = new Color32();
		public Color32 cardBg = new Color32();
		public Color32 label = new Color32();
	}
}
