/*
 * Fills an item detail dialog from a character item: icon and detail images, name, level, rarity,
 * cost, experience progress, parameters and skill panel. The second parameter row shows the sub
 * parameter, or the enchant parameter when the item is enchanted. Closing by button or Android
 * back destroys the dialog object.
 */
using System;
using Solleren.Eagle.Network;
using UnityEngine;

public class ItemDetailDialog : MonoBehaviour
{
	public void SetItemDetailInfo(CharacterItemInfo info)
	{
		ITEM_DATA item_data = info.GetItemData();
		ImageLoader.LoadItemIcon(item_data.iconPath, this.itemIconTexture);
		ImageLoader.LoadItemDetailImage(item_data.detailImagePath, this.detailImageTexture);
		this.itemIconBackgroundSprite.spriteName = info.GetIconBackgroundSpriteName();
		this.itemNameLabel.text = item_data.name;
		// The Lv MAX marker replaces the level label only for items whose level can grow and that
		// sit at the cap. Fixed-level items always show their level number.
		if (!info.IsFixedLevelItem() && info.IsMaxLevel())
		{
			this.itemLvMaxObj.SetActive(true);
			this.itemLevelLabel.gameObject.SetActive(false);
		}
		else
		{
			this.itemLvMaxObj.SetActive(false);
			this.itemLevelLabel.gameObject.SetActive(true);
			this.itemLevelLabel.text = "Lv" + info.Level.ToString();
		}
		this.itemLevelMaxLabel.text = info.LevelCap().ToString();
		this.itemCostLabel.text = item_data.cost.ToString();
		this.itemRaritySprite.spriteName = info.GetRaritySpriteName();
		this.itemRaritySprite.MakePixelPerfect();
		int nextLevelExp = CompositionCalculator.GetNextLevelExp(item_data.rarity, info.Level);
		this.experienceLabel.text = info.Experience.ToString();
		// Example: `Experience` 120 with `nextLevelExp` 200 shows 80 remaining and a gauge fill of
		// 0.6. A `nextLevelExp` of 0 yields infinity or NaN here rather than an exception, because
		// the division is floating point.
		this.remainExperienceLabel.text = (nextLevelExp - info.Experience).ToString();
		this.experienceGauge.fillAmount = (float)info.Experience / (float)nextLevelExp;
		this.param1NameLabel.text = info.GetMainParamName();
		this.param1IconSprite.spriteName = info.GetMainParamIconName();
		this.param1IconSprite.MakePixelPerfect();
		this.param1Label.text = info.GetMainParam().ToString();
		// Hidden first, so an item with neither a sub parameter nor an enchantment shows no second
		// row.
		this.param2Root.SetActive(false);
		if (info.HasSubParam)
		{
			this.param2NameLabel.text = info.GetSubParamName();
			this.param2IconSprite.spriteName = info.GetSubParamIconName();
			this.param2IconSprite.MakePixelPerfect();
			this.param2Label.text = info.GetSubParam().ToString();
			this.enchantIcon.SetActive(false);
			this.param2Root.SetActive(true);
		}
		// Checked after the sub parameter, so on an enchanted item the enchant values overwrite
		// those fields and the enchant icon is shown.
		if (info.Enchanted())
		{
			this.param2NameLabel.text = info.GetEnchantParamName();
			this.param2IconSprite.spriteName = info.GetEnchantParamIconName();
			this.param2IconSprite.MakePixelPerfect();
			this.param2Label.text = info.GetEnchantParam().ToString();
			this.enchantIcon.SetActive(true);
			this.param2Root.SetActive(true);
		}
		// With no skill, `skillRoot` is hidden. Nothing here shows it again, so a later call with
		// a skill fills labels inside a hidden root.
		SkillInfo skillInfo = info.GetSkillInfo();
		if (skillInfo != null)
		{
			ImageLoader.LoadSkillIcon(skillInfo.GetIconName(), this.skillIconTexture);
			this.skillNameLabel.text = skillInfo.Name;
			this.skillLevelLabel.text = skillInfo.Level.ToString();
			this.skillCostLabel.text = skillInfo.GetCost().ToString();
			this.skillDiscriptionLabel.text = skillInfo.GetDescription();
		}
		else
		{
			this.skillRoot.SetActive(false);
		}
	}

	private void OnCloseButton()
	{
		UnityEngine.Object.Destroy(base.gameObject);
	}

	public void OnAndroidBackButton(AndroidBackListener listener)
	{
		// Marks the back event as handled before closing, so the listener knows this dialog
		// consumed it.
		listener.EventReceived = true;
		this.OnCloseButton();
	}

	[SerializeField]
	private UITexture detailImageTexture;

	[SerializeField]
	private UITexture itemIconTexture;

	[SerializeField]
	private UISprite itemIconBackgroundSprite;

	[SerializeField]
	private UILabel itemNameLabel;

	[SerializeField]
	private UILabel itemLevelMaxLabel;

	[SerializeField]
	private GameObject itemLvMaxObj;

	[SerializeField]
	private UILabel itemLevelLabel;

	[SerializeField]
	private UILabel itemCostLabel;

	[SerializeField]
	private UISprite itemRaritySprite;

	[SerializeField]
	private UILabel experienceLabel;

	[SerializeField]
	private UILabel remainExperienceLabel;

	[SerializeField]
	private UISprite experienceGauge;

	[SerializeField]
	private UISprite param1IconSprite;

	[SerializeField]
	private UILabel param1NameLabel;

	[SerializeField]
	private UILabel param1Label;

	[SerializeField]
	private GameObject param2Root;

	[SerializeField]
	private UISprite param2IconSprite;

	[SerializeField]
	private UILabel param2NameLabel;

	[SerializeField]
	private UILabel param2Label;

	[SerializeField]
	private GameObject skillRoot;

	[SerializeField]
	private UITexture skillIconTexture;

	[SerializeField]
	private UILabel skillNameLabel;

	[SerializeField]
	private UILabel skillLevelLabel;

	[SerializeField]
	private UILabel skillCostLabel;

	[SerializeField]
	private UILabel skillDiscriptionLabel;

	[SerializeField]
	private GameObject enchantIcon;
}
