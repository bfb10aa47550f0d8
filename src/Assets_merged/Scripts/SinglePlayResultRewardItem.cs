/*
 * Presents a reward item after a single-play result. Assigning ItemInfo fills the name, cost,
 * icon, parameter and skill views, hides the info root and the rare message, and schedules
 * ActivateJewel one second later to spawn the jewel prefab. The panel animation then ends in one
 * of two ways. HideJewelCallback defers HideJewel to the next Update. SkipToRewardResult jumps the
 * clip to its end and calls HideJewel at once. HideJewel swaps the jewel for the item info and
 * shows the rare message for rarity 3 and above.
 */
using UnityEngine;
using Solleren.Eagle.Network;

public class SinglePlayResultRewardItem : MonoBehaviour
{
	const int	rarityMinLimitToNotice = 3; // 報酬ジュエルのレア度が規定以上ならシェアのメッセージが現れるようになる
	[SerializeField] GameObject	jewelPlace;
	[SerializeField] GameObject	itemInfoRoot;
	[SerializeField] UILabel	itemName;
	[SerializeField] UILabel	cost;
	[SerializeField] ParamView	mainParam;
	[SerializeField] ParamView	subParam;
	[SerializeField] ItemIconView	itemIcon;
	[SerializeField] GameObject	rareMessage;
	[SerializeField] SkillView	skill;
	[SerializeField] GameObject[] jewels;
	[SerializeField] Animation	itemPanelAnimation;
	[SerializeField] GameObject[]	jewelEffectObjects;

	bool hideJewelNextFrame;
	
	CharacterItemInfo itemInfo;
	public CharacterItemInfo ItemInfo {
		get {
			return itemInfo;
		}
		set {
			itemInfo = value;
			OnSetItemInfo();
		}
	}
	
	ITEM_DATA itemData { get { return itemInfo.GetItemData (); } }
	
	public bool IsAnimating { get { return itemPanelAnimation.isPlaying; } }
	
	public void SkipToRewardResult() {
		if (!itemPanelAnimation.isPlaying) {
			return;
		}
		
		foreach(var e in jewelEffectObjects) {
			e.SetActive(false);
		}
		// Setting the named state's time to the default clip's length jumps it to its final frame;
		// the skip does nothing once the animation has stopped.
		itemPanelAnimation["Getitemresult"].time = itemPanelAnimation.clip.length;
		HideJewel();
	}
	
	void OnSetItemInfo()
	{
		itemName.text = itemData.name;
		cost.text = itemData.cost.ToString();
		SetItemIcon();
		SetOrHideRareMessage();
		SetMainParam();
		SetOrHideSubParam();
		SetOrHideSkill();
		Invoke("ActivateJewel", 1.0f);
	}
	
	void ActivateJewel()
	{
		// jewel_type is used directly as an index into jewels, so every type value needs a prefab
		// slot.
		GameObject jewelPrefab = jewels[itemData.jewel_type];
		
		GameObject jewelObject = NGUITools.AddChild(jewelPlace, jewelPrefab);
		
		// The spawned jewel and its direct children take this panel's layer so they render with
		// it; deeper descendants keep their own layer.
		int layer = gameObject.layer;
		jewelObject.layer = layer;
		foreach (Transform child in jewelObject.transform) {
			child.gameObject.layer = layer;
		}
		
		jewelObject.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
	}
	
	void HideJewel()
	{
		hideJewelNextFrame = false;
		jewelPlace.SetActive(false);
		itemInfoRoot.SetActive(true);
		rareMessage.SetActive(itemData.rarity >= rarityMinLimitToNotice);
	}
	
	void HideJewelCallback()
	{
		// Only raises a flag; Update then calls HideJewel on the following frame.
		hideJewelNextFrame = true;
	}
	
	void Update()
	{
		if (hideJewelNextFrame) {
			HideJewel();
		}
	}
	
	void SetItemIcon()
	{
		itemIcon.iconBG.spriteName = itemInfo.GetIconBackgroundSpriteName();
		ImageLoader.LoadItemIcon(itemData.iconPath, itemIcon.icon);
	}
	
	void SetOrHideRareMessage()
	{
		string sp = GetRareMessageSpriteName(itemData.rarity);
		// Rarity below 3 gives an empty name and leaves the sprite as it is; either way the
		// message stays hidden until HideJewel decides.
		if (sp.Length > 0) {
			var rareMessageSp = rareMessage.GetComponentInChildren<UISprite>();
			rareMessageSp.spriteName = sp;
			rareMessageSp.MakePixelPerfect();
		}
		
		rareMessage.SetActive(false);
	}
	
	void SetMainParam()
	{
		mainParam.icon.spriteName = ItemInfo.GetMainParamIconName();
		mainParam.icon.MakePixelPerfect();
		mainParam.param.text = itemInfo.GetMainParam().ToString();

		itemInfoRoot.SetActive(false);
	}
	
	void SetOrHideSubParam()
	{
		if (!itemInfo.HasSubParam) {
			subParam.rootGO.SetActive(false);
			return;
		}

		subParam.icon.spriteName = itemInfo.GetSubParamIconName();
		subParam.icon.MakePixelPerfect();
		subParam.param.text = itemInfo.GetSubParam().ToString();
	}
	
	void SetOrHideSkill()
	{
		if (!itemInfo.HasSkill) {
			skill.rootGO.SetActive(false);
			return;
		}
		
		skill.name.text = itemInfo.GetSkillInfo().Name;
		ImageLoader.LoadSkillIcon(itemInfo.GetSkillIconSpriteName(), skill.skillIcon);
		skill.level.text = itemInfo.GetSkillInfo().Level.ToString();
	}
	
	string GetRareMessageSpriteName(int rarity)
	{
		switch(rarity) {
		case 3:
		case 4:
			return "rea1";
		case 5:
		case 6:
			return "rea2";
		case 7:
			return "rea3";
		}
		return "";
	}
	
	[System.Serializable]
	public class ParamView
	{
		public GameObject rootGO;
		public UILabel param;
		public UISprite icon;
	}
	
	[System.Serializable]
	public class SkillView
	{
		public GameObject rootGO;
		public UILabel name;
		public UILabel level;
		public UITexture skillIcon;
	}
	
	[System.Serializable]
	public class ItemIconView
	{
		public UISprite iconBG;
		public UITexture icon;
	}
}
