/*
 * Shows one equipment-slot button of the menu: its item icon and background, a press effect and an
 * animated change marker. Awake caches the marker's tweeners and starts the button empty with the
 * marker hidden, and the panel then drives it through the three public methods.
 */
using UnityEngine;
using System;

/// <summary>
/// 衣装一括チェンジのメニュー画面のパーツボタンのロジック
/// </summary>
public class VisualLockerMainMenuParts : Eagle.UI.UIBehaviour
{
	[SerializeField]
	private UISprite iconBgSpr;
	[SerializeField]
	private UITexture itemIconTex;
	[SerializeField]
	private UISprite iconChangeSpr;
	[SerializeField]
	private UISprite baseBgSpr;
	[SerializeField]
	private UISprite noIconBgSpr;
	[SerializeField]
	private InstantiateLongPressEffect instantiatePressEffect;

	private UITweener[] iconChangeTwnrs;

	private void Awake()
	{
		// Cached once because SetItemChange replays these tweeners each time the marker is shown.
		this.iconChangeTwnrs = this.iconChangeSpr.GetComponents<UITweener>();

		SetCharacterItemInfo(null, 0);
		SetItemChange(false);
	}

	public void SetCharacterItemInfo(Solleren.Eagle.Network.CharacterItemInfo item, int totalCost)
	{
		// An empty slot hides the icon and its background by alpha rather than deactivating them,
		// and turns off the long-press effect object.
		if (item != null) {
			this.iconBgSpr.alpha = 1f;
			this.iconBgSpr.spriteName = item.GetIconBackgroundSpriteName();
			ImageLoader.LoadItemIcon(item.GetItemData().iconPath, this.itemIconTex);
			this.itemIconTex.alpha = 1f;
			this.instantiatePressEffect.gameObject.SetActive(true);
		} else {
			this.iconBgSpr.alpha = 0f;
			this.itemIconTex.alpha = 0f;
			this.instantiatePressEffect.gameObject.SetActive(false);
		}
	}

	public void SetItemChange(Boolean inchange)
	{
		if (inchange) {
			this.iconChangeSpr.alpha = 1f;
			foreach (UITweener twnr in this.iconChangeTwnrs) {
				// Rewinds the tween, samples it at once so the start state shows this frame, then
				// plays it forward.
				twnr.ResetToBeginning();
				twnr.Sample(twnr.tweenFactor, false);
				twnr.Play(true);
			}
		} else {
			this.iconChangeSpr.alpha = 0f;
		}
	}

	public void SetBgMode(Solleren.Eagle.Network.ATTACH_POINT attachPoint)
	{
		// Every slot uses the same base sprite; only the empty-slot background differs, and an
		// ATTACH_POINT not listed leaves that name empty.
		String spriteName = "Mainselect Button";
		String noIconSpriteName = String.Empty;
		switch (attachPoint) {
		case Solleren.Eagle.Network.ATTACH_POINT.HEAD:
			noIconSpriteName = "Head Bg_M";
			break;
		case Solleren.Eagle.Network.ATTACH_POINT.UPPER_BODY:
			noIconSpriteName = "Tops Bg_M";
			break;
		case Solleren.Eagle.Network.ATTACH_POINT.LOWER_BODY:
			noIconSpriteName = "Bottoms Bg_M";
			break;
		case Solleren.Eagle.Network.ATTACH_POINT.HANDS:
			noIconSpriteName = "Hands Bg_M";
			break;
		case Solleren.Eagle.Network.ATTACH_POINT.FEET:
			noIconSpriteName = "Shoes Bg_M";
			break;
		case Solleren.Eagle.Network.ATTACH_POINT.CLUB:
			noIconSpriteName = "Clubset Bg_M";
			break;
		case Solleren.Eagle.Network.ATTACH_POINT.ACCESSORY:
			noIconSpriteName = "Accessory Bg_M";
			break;
		default:
			break;
		}

		this.baseBgSpr.spriteName = spriteName;
		this.noIconBgSpr.spriteName = noIconSpriteName;
	}
}
