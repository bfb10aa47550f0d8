/*
 * Loads a rarity-specific animation prefab as a child for one drawn item, gives the item to that
 * prefab's GachaResultRarity and starts its animation. The sound properties write straight into
 * gachaResultRarity, and SetItemInfo replaces that field. Sounds set before SetItemInfo therefore
 * go to whatever component the field held at that moment.
 */
using UnityEngine;
using System.Collections.Generic;
using Sounds;
using Solleren.Eagle.Network;

public class GachaResultItemInformation : MonoBehaviour
{
	private GameObject rarityPrefab;
	public GachaResultRarity gachaResultRarity;

	#region プロパティ

	public SoundLoader fireworks{
		set{ gachaResultRarity.fireworks = value; }
	}
	
	public SoundLoader stars{
		set{ gachaResultRarity.stars = value; }
	}

	public Dictionary<int, SoundLoader> alchemyRareSecondDict{
		set{ gachaResultRarity.alchemyRareSecondDict = value; }
	}

	public bool IsAnimationFinished
	{
		// Reads rarityPrefab, which is assigned only in SetItemInfo, so this can be queried only
		// after an item has been set.
		get{ return !rarityPrefab.animation.isPlaying; }
	}

	public int Rarity{ get; private set; }

	#endregion
	
	/// <summary>
	/// アイテム情報（星とか表示するのに必要なやつをセット）
	/// </summary>
	public void SetItemInfo( CharacterItemInfo item )
	{
		Rarity = item.GetItemData().rarity;

		//アニメーションを再生
		rarityPrefab                    = Eagle.UI.UIBehaviour.LoadChildUIFromPath( transform , "UIs/GachaHUD/rare/Rare" + Rarity.ToString() );
		gachaResultRarity               = rarityPrefab.GetComponent<GachaResultRarity>();
		gachaResultRarity.SetItemInfo( item );
		gachaResultRarity.PlayAnimation();
		rarityPrefab.SetActive(true);
	}
	
	/// <summary>
	/// アニメーションを感知したらラベルを最後まで表示する
	/// </summary>
	public void SetAnimationFinish()
	{
		gachaResultRarity.SetAnimationFinish();
	}

}
