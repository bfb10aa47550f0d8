/*
 * Fills the hole start banner for a replay battle: the shot order panel with two players' names
 * and colors, and the rank change panel. The honor player is found by character id, falling back
 * to the first player that is not a replay. The other slot takes the first player with a different
 * id. Replay players get the enemy color and others get the player color. The rank panel shows
 * only when enemy data exists and the character's rank is set to go up or down.
 */
using UnityEngine;
using Solleren.Eagle.Network;
using System.Collections.Generic;
using System;

public class ReplayBattleHoleSetStartInfoUI : MonoBehaviour {
	private Color32 playerColor = new Color32(1, 122, 143, 255);
	private Color32 enemyColor = new Color32(209, 75, 85, 255);

	[SerializeField]
	private Transform rankRoot;

	[SerializeField]
	private Transform shotOrderRoot;

	public void SetHoleSetStartInfo(CharacterHoleInfo holeInfo, List<GolfPlayer> playerList) {
		SetShotOrder(holeInfo.HonorCharacterId, playerList);
		SetRankTitle(holeInfo.IsEnemyDataPresent());
	}

	private void SetShotOrder(int honorId, List<GolfPlayer> playerList) {
		// With fewer than two players there is no order to show.
		if (playerList.Count < 2) {
			shotOrderRoot.gameObject.SetActive(false);
			return;
		}

		// 名誉素振りの選手情報の取得
		GolfPlayer honor = playerList.Find(obj => obj.CharacterInfo.Id == honorId);
		if (honor == null) {
			honor = playerList.Find(obj => !obj.IsReplay);
		}

		// 残りの選手情報の取得
		GolfPlayer another = playerList.Find(obj => obj.CharacterInfo.Id != honor.CharacterInfo.Id);

		// ゲーム上の名前と色情報を設定
		#region setup
		UISlicedSprite honorBg = shotOrderRoot.FindChild("Name1 Bg").GetComponent<UISlicedSprite>();
		UISlicedSprite anotherBg = shotOrderRoot.FindChild("Name2 Bg").GetComponent<UISlicedSprite>();
		UILabel honorName = shotOrderRoot.FindChild("Name1 Label").GetComponent<UILabel>();
		UILabel anotherName = shotOrderRoot.FindChild("Name2 Label").GetComponent<UILabel>();

		honorBg.color = honor.IsReplay ? enemyColor : playerColor;
		honorName.text = honor.CharacterInfo.Name;

		anotherBg.color = another.IsReplay ? enemyColor : playerColor;
		anotherName.text = another.CharacterInfo.Name;
		#endregion
	}

	private void SetRankTitle(bool isEnemyPresent) {
		if (!isEnemyPresent) {
			rankRoot.gameObject.SetActive(false);
			return;
		}
		rankRoot.gameObject.SetActive(true);
		UISprite rankBg = rankRoot.FindChild("Rank Bg").GetComponent<UISprite>();
		UISprite rankIcon = rankRoot.FindChild("Rank Icon").GetComponent<UISprite>();
		UISprite rankTitle = rankRoot.FindChild("Title").GetComponent<UISprite>();
		UISprite rankText1 = rankRoot.FindChild("Text1").GetComponent<UISprite>();
		UISprite rankText2 = rankRoot.FindChild("Text2").GetComponent<UISprite>();

		Solleren.Eagle.Network.CharacterInfo info = WebAPIManager.GetInstance().CharacterInfo;
		// Promotion is checked before demotion; with neither, the panel is hidden.
		if (info.IsRankPromotive()) {
			rankBg.spriteName = "Rank Up Bg";
			rankIcon.spriteName = info.GetPromotedRankData().GetIconName();
			rankTitle.spriteName = "Rank UP";
			rankText1.spriteName = "Rank Up Txt1";
			rankText2.spriteName = "Rank Up Txt2";
		} else if (info.IsRankDemotive()) {
			rankBg.spriteName = "RankDown Bg";
			rankIcon.spriteName = info.GetDemotedRankData().GetIconName();
			rankTitle.spriteName = "Rank Down";
			rankText1.spriteName = "Rank Down Txt1";
			rankText2.spriteName = "Rank Down Txt2";
		} else {
			rankRoot.gameObject.SetActive(false);
		}
	}
}
