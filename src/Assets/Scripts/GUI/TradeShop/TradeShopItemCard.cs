/*
 * Fills one trade-shop lineup card from its lineup entry and the number of past trades of that
 * entry. SetLineupData stores both and sets the shared parts: name, price, remaining count, detail
 * dialog and icon. It then shows either the equipment block with parameters and skill, or a plain
 * description. A limit of 0 means unlimited. Otherwise the card shows what is left and, once used
 * up, the completed icon and no trade button.
 */
using UnityEngine;

public class TradeShopItemCard : MonoBehaviour {

	public TRADE_SHOP_LINEUP_DATA Data {get; private set;}

	public bool Tradeable {
		get {
			// Limit 3 with 2 trades is tradeable; limit 3 with 3 trades is not; limit 0 is
			// tradeable at any count.
			return this.Data.limit == 0 || this.Data.limit > this.tradeLogCount;
		}
	}

	// pattern1
	[SerializeField]
	GameObject descriptionRoot;

	// pattern2
	[SerializeField]
	GameObject equipmentItemRoot;

	[SerializeField]
	UILabel itemNameLabel;

	[SerializeField]
	TradeShopItemCardPrice itemCardPrice;

	[SerializeField]
	UILabel remainingLabel;
	/// <summary>
	/// Trades already made for this lineup code; Tradeable and the remaining label both compare
	/// limit against it.
	/// </summary>
	int tradeLogCount = 0;

	[SerializeField]
	GameObject completedIcon;

	[SerializeField]
	GameObject buttonRoot;

	[SerializeField]
	UITexture itemIcon;

	[SerializeField]
	UISprite itemIconBackground;

	[SerializeField]
	UISprite itemRankIcon;

	[SerializeField]
	GameObject longPressEffect;

	[SerializeField]
	InstantiateItemDetailDialog detailDialog;

	// description

	[SerializeField]
	UILabel descriptionLabel;

	// equipment

	[SerializeField]
	UISprite equipmentPrameterIcon1;

	[SerializeField]
	UILabel equipmentPrameterLabel1;

	[SerializeField]
	GameObject equipmentPrameterRoot;

	[SerializeField]
	UISprite equipmentPrameterIcon2;

	[SerializeField]
	UILabel equipmentPrameterLabel2;

	[SerializeField]
	GameObject equipmentSkillRoot;

	[SerializeField]
	UITexture equipmentSkillIcon;

	[SerializeField]
	UILabel equipmentSkillLevelLabel;

	public System.Action<TradeShopItemCard> onClick;

	public void SetLineupData(TRADE_SHOP_LINEUP_DATA lineupData, int tradeLogCount)
	{
		this.Data = lineupData;
		this.tradeLogCount = tradeLogCount;

		// The type-specific setters only turn their own root on, so the other root keeps the state
		// the prefab gave it.
		SetCommonItemData ();
		if (Data.ItemData.IsEquipment) {
			SetEquipmentItemData();
		} else {
			SetDescription ();
		}
	}

	void SetCommonItemData()
	{
		itemNameLabel.text = Data.name;
		itemCardPrice.SetPrice (Data);

		// Limit 3 with 3 trades shows remaining 0 and hides the button; limit 3 with 1 trade shows
		// remaining 2. Limit 0 leaves the remaining label as the prefab set it.
		if (Data.limit != 0 && Data.limit <= this.tradeLogCount) {
			completedIcon.SetActive(true);
			buttonRoot.SetActive(false);

			remainingLabel.gameObject.SetActive(true);
			remainingLabel.text = TextManager.Format("TRADE_SHOP_REMAINING_LABEL", 0);
		} else if (Data.limit != 0 && Data.limit > this.tradeLogCount) {
			buttonRoot.SetActive(true);

			remainingLabel.gameObject.SetActive (true);
			remainingLabel.text = TextManager.Format ("TRADE_SHOP_REMAINING_LABEL", Data.limit - this.tradeLogCount);
		} else {
			buttonRoot.SetActive(true);
		}
		detailDialog.SetItemData (Data.ItemData, Data.initial_skill_level);
		SetIcon ();
	}

	void SetIcon()
	{
		ImageLoader.LoadItemIcon (Data.ItemData.iconPath, itemIcon);
		itemIconBackground.spriteName = Solleren.Eagle.Network.CharacterItemInfo.GetIconBackgroundSpriteName (Data.ItemData, false);
		// The rank icon is only touched for equipment; for other items it keeps its prefab state.
		if (Data.ItemData.IsEquipment) {
			itemRankIcon.gameObject.SetActive(Data.ItemData.IsEquipment);
			itemRankIcon.spriteName = Solleren.Eagle.Network.CharacterItemInfo.GetRaritySpriteName (Data.ItemData);
		}
		longPressEffect.SetActive (Data.ItemData.IsEquipment);
	}

	void SetDescription()
	{
		descriptionRoot.SetActive (true);
		descriptionLabel.text = Data.description;
	}

	void SetEquipmentItemData()
	{
		equipmentItemRoot.SetActive (true);

		Solleren.Eagle.Network.ATTACH_POINT mainParamType = Data.ItemData.GetMainParamType ();
		equipmentPrameterIcon1.spriteName = Solleren.Eagle.Network.CharacterItemInfo.GetParamIconName (mainParamType);
		// The main value shows GetMaxParam, while the sub value below uses GetBaseParamValue.
		equipmentPrameterLabel1.text = Data.ItemData.GetMaxParam ().ToString ();

		// Without a sub parameter or skill, those blocks are not activated here.
		if (Data.ItemData.HasSubParam) {
			equipmentPrameterRoot.SetActive (true);
			Solleren.Eagle.Network.ATTACH_POINT subParamType = Data.ItemData.GetSubParamType ();
			equipmentPrameterIcon2.spriteName = Solleren.Eagle.Network.CharacterItemInfo.GetParamIconName (subParamType);
			equipmentPrameterLabel2.text = Data.ItemData.GetBaseParamValue (subParamType).ToString ();
		}

		if (Data.ItemData.HasSkill) {
			equipmentSkillRoot.SetActive (true);
			ImageLoader.LoadSkillIcon (Data.ItemData.GetSkillData ().SpriteName, equipmentSkillIcon);
			// The same initial_skill_level is passed to the detail dialog in SetCommonItemData.
			equipmentSkillLevelLabel.text = Data.initial_skill_level.ToString ();
		}
	}

	void OnTradeButtonClick()
	{
		if (onClick != null) {
			onClick (this);
		}
	}
}
