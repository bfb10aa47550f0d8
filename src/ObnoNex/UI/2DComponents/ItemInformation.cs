/*
 * Fills an item result card from a CharacterItemInfo, then plays the clip named "Rare" plus the
 * item's rarity and records that rarity. An event added at the clip's end raises
 * onAnimationFinished. IsAnimationFinished reports whether the legacy animation is still playing,
 * and SetAnimationFinish jumps the clip to its end. The sound loaders for fireworks, stars and
 * per-rarity jingles play on request.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Solleren.Eagle.Network;
using Eagle;
using Eagle.UI;


public class ItemInfomation : MonoBehaviour {


	#region SerializedFields
	[SerializeField]
	private UILabel itemNameLabel;
	[SerializeField]
	private UITexture itemIconTexture;
	[SerializeField]
	private UISprite itemBackgroundSprite;
	[SerializeField]
	private UISprite attachPointSprite;
	[SerializeField]
	private UITexture itemDetailImageTexture;
	[SerializeField]
	private Transform paramMainNode;
	[SerializeField]
	private Transform paramSubNode;
	[SerializeField]
	private GameObject skillObject;
	[SerializeField]
	private UILabel costLabel;
	#endregion

	#region Properties
	/// <summary>
	/// True whenever nothing is playing, including before SetItemInfo has started a clip.
	/// </summary>
	public bool IsAnimationFinished {get{return !animation.isPlaying;}}
	public event Action onAnimationFinished;
	public Sounds.SoundLoader fireworks;
	public Sounds.SoundLoader stars;
	public Dictionary<int,Sounds.SoundLoader> alchemyRareSecondDict;
	/// <summary>
	/// Stored from the item data right after its animation starts.
	/// </summary>
	public int Rarity{get;private set;}
	#endregion

	public void SetItemInfo(CharacterItemInfo item)
	{
		ITEM_DATA data = item.GetItemData ();
		itemNameLabel.text = data.name;
		itemBackgroundSprite.spriteName = item.GetIconBackgroundSpriteName ();
		ImageLoader.LoadItemIcon (data.iconPath,itemIconTexture);
		ImageLoader.LoadItemDetailImage(data.detailImagePath,itemDetailImageTexture);
		SetAttachPointSprite((ATTACH_POINT)data.attachPoint);
		SetItemCost(data.cost);
		SetParam(item);
		SetSkillInfo(item);
		PlayAnimation(data.rarity);
		Rarity = data.rarity;
		
	}

	public void SetAnimationFinish()
	{
		// Jumps only the current clip of this object's animation to its end.
		animation[animation.clip.name].normalizedTime = 1;
	}

	private void SetAttachPointSprite(ATTACH_POINT attachPoint)
	{
		string spriteName = string.Empty;
		// Any slot not listed falls back to an empty sprite name.
		switch(attachPoint)
		{
		case ATTACH_POINT.ACCESSORY:
			spriteName = "text_accessory";break;
		case ATTACH_POINT.CLUB:
			spriteName = "text_clubset";break;
		case ATTACH_POINT.FEET:
			spriteName = "text_shoes";break;
		case ATTACH_POINT.HANDS:
			spriteName = "text_hands";break;
		case ATTACH_POINT.HEAD:
			spriteName = "text_head";break;
		case ATTACH_POINT.LOWER_BODY:
			spriteName = "text_bottoms";break;
		case ATTACH_POINT.UPPER_BODY:
			spriteName = "text_tops";break;
		default:
			spriteName = string.Empty;break;
		}
		attachPointSprite.spriteName = spriteName;
		// MakePixelPerfect resizes the widget to the chosen sprite's native size.
		attachPointSprite.MakePixelPerfect();
	}

	private void SetItemCost(int cost)
	{
		costLabel.text = cost.ToString ();
	}

	private void SetParam(CharacterItemInfo item)
	{
		string mainParamIconName = item.GetMainParamIconName ();
		int mainParamValue = item.GetMainParam ();
		string subParamIconName = item.GetSubParamIconName ();
		int subParamValue = item.GetSubParam ();
		SetParamInfo (paramMainNode, mainParamIconName, mainParamValue);
		SetParamInfo (paramSubNode,subParamIconName,subParamValue);
	}

	private void SetParamInfo(Transform node,string spriteName,int paramValue)
	{
		// An empty icon name hides the whole row, so it shows neither an icon nor a stale value.
		if(spriteName == string.Empty)
		{
			node.gameObject.SetActive(false);
			return;
		}
		node.gameObject.SetActive(true);
		// The children are found by these exact names, including "pram Label"; if a name does not
		// match, FindChild returns null and the GetComponent call then throws.
		UISprite sprite = node.FindChild("icon param").GetComponent<UISprite>();
		UILabel label = node.FindChild("pram Label").GetComponent<UILabel>();
		sprite.spriteName = spriteName;
		sprite.MakePixelPerfect();
		label.text = paramValue.ToString ();
	}

	private void SetSkillInfo(CharacterItemInfo item)
	{
		// A skill code of 0 means no skill: the block is hidden and the child lookups are skipped.
		if(item.GetItemData ().skillCode == 0)
		{
			skillObject.SetActive(false);
			return;
		}
		UILabel skillName = skillObject.transform.FindChild("Label").GetComponent<UILabel>();
		UILabel skillLevel = skillObject.transform.FindChild("SkillLvLabel").GetComponent<UILabel>();
		UITexture skillSprite = skillObject.transform.FindChild("Skillicon").GetComponent<UITexture>();
		skillName.text = item.GetSkillInfo().Name;
		skillLevel.text = item.GetSkillInfo().Level.ToString();
		ImageLoader.LoadSkillIcon(item.GetSkillIconSpriteName (),skillSprite);
	}

	private void PlayAnimation(int rarity)
	{
		// The clip is chosen by name; e.g. rarity 3 selects "Rare3".
		animation.clip = animation.GetClip("Rare" + rarity);
		animation.Play ();
		AnimationEvent animationEvent = new AnimationEvent();
		animationEvent.functionName = "AnimationFinishedEvent";
		// The event sits at the clip's last moment, so it fires when playback reaches the end;
		// each call adds another event to the clip.
		animationEvent.time = animation.clip.length;
		animation.clip.AddEvent(animationEvent);
	}

	private void AnimationFinishedEvent()
	{
		if(onAnimationFinished != null)
			onAnimationFinished();
	}

	public void PlaySecondJingle(int rarity)
	{
		// Indexes by rarity directly, so a rarity with no entry throws KeyNotFoundException.
		alchemyRareSecondDict[rarity].Play();
	}
	public void PlayFireworks()
	{
		fireworks.Play();
	}

	public void PlayStars()
	{
		stars.Play();
	}
}
