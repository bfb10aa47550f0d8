using UnityEngine;
using System.Collections.Generic;
using Solleren.Eagle.Network;

/// <summary>
/// ガチャ結果のシーン: Gacha が渡した引いたアイテムを GachaResultList で演出付きで並べ、戻るとそのガチャへ戻る
/// </summary>
public class GachaResultHUD : Eagle.UI.UIBehaviour {
	[SerializeField] private GachaResultList resultList;
	[SerializeField] private GameObject returnButton;

	private GACHA_DRAW_TYPE_DATA drawType;

	private void Start()
	{
		drawType = (GACHA_DRAW_TYPE_DATA)Eagle.SharedObjectManager.Get(Gacha.sharedKeyGachaDrawTypeData);
		var items = (List<CharacterItemInfo>)Eagle.SharedObjectManager.Get(Gacha.sharedKeyGachaResultItems);

		returnButton.SetActive(false);
		resultList.onAnimationFinished = () => returnButton.SetActive(true);
		resultList.Show(drawType.draw_count > 1 ? GachaResultList.eTYPE.ELEVEN : GachaResultList.eTYPE.NORMAL, items);
		Eagle.SceneSelector.CloseNowLoading();
	}

	private void OnPressReturnButton()
	{
		Eagle.SceneSelector.LoadGacha(drawType.master_gacha_code);
	}
}
