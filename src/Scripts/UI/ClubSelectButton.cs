/*
 * Button that shows a golf club's icon and reports presses and clicks to subscribers. Setting
 * GolfClub stores the club and swaps the sprite through a fixed club-to-sprite-name table. The
 * OnPress and OnClick UI messages are forwarded as the onPress and onClick events, with the button
 * itself as the argument.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class ClubSelectButton : MonoBehaviour {

	// Inspector
	[SerializeField]
	private UISprite clubIcon;

	private GolfClubEnum golfClub;

	/// クラブボタンが押されたときのイベント
	public event Action<ClubSelectButton> onPress;
	
	public event Action<ClubSelectButton> onClick;
	
	private readonly Dictionary<GolfClubEnum, string> clubIconNames = new Dictionary<GolfClubEnum, string> {
		{ GolfClubEnum.Wood1, "icon_1w" },
		{ GolfClubEnum.Wood2, "icon_2w" },
		{ GolfClubEnum.Wood3, "icon_3w" },
		{ GolfClubEnum.Iron2, "icon_2I" },
		{ GolfClubEnum.Iron3, "icon_3I" },
		{ GolfClubEnum.Iron4, "icon_4I" },
		{ GolfClubEnum.Iron5, "icon_5I" },
		{ GolfClubEnum.Iron6, "icon_6I" },
		{ GolfClubEnum.Iron7, "icon_7I" },
		{ GolfClubEnum.Iron8, "icon_8I" },
		{ GolfClubEnum.Iron9, "icon_9I" },
		{ GolfClubEnum.PitchingWedge, "icon_pw" },
		{ GolfClubEnum.SandWedge, "icon_sw" },
		{ GolfClubEnum.Putter, "icon_pt" },
	};

	/// 利用するゴルフクラブの設定
	public GolfClubEnum GolfClub {
		get {
			return golfClub;
		}

		set {
			golfClub = value;
			UpdateIcon();
		}
	}
	
	// 今のゴルフクラブに合わせてアイコンを変更する
	private void UpdateIcon() {
		// A club missing from the table throws KeyNotFoundException here, so the GolfClub setter
		// fails for it.
		clubIcon.spriteName = clubIconNames[golfClub];
	}
	
	/// <summary>
	/// Only the press-down edge raises onPress; a release is ignored.
	/// </summary>
	private void OnPress(bool isPressed) {
		if(isPressed) {
			// イベントを飛ばす
			if (this.onPress != null) {
				this.onPress(this);
			}
		}
	}

	/// ボタンが離されたときのイベント
	private void OnClick() {
		// イベントを飛ばす
		if (this.onClick != null) {
			this.onClick(this);
		}
	}
}
