/*
 * Displays a list of drawn items using one of two icon sets chosen by eTYPE, NORMAL or ELEVEN, and
 * reports when the set's last icon animation finishes. Awake maps each type to its
 * Inspector-assigned set, so Show must run after Awake. Show records the type, refills the items
 * if a list is given, subscribes to the finish event and plays the animation. Hide resets
 * whichever set Show picked last, so it depends on an earlier Show call.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Solleren.Eagle.Network;
using Eagle.UI;

/// <summary>
/// ガチャ結果を表示するリスト
/// </summary>
public class GachaResultList : MonoBehaviour
{
	public enum eTYPE
	{
		NORMAL,
		ELEVEN,
	}
	
	public Action onAnimationFinished;
	
	public eTYPE currentType;

	//-------------------------------
	// インスペクタ拡張で使っている
	//-------------------------------
	[SerializeField]
	private GachaItemIconSet normalIconSet;
	
	[SerializeField]
	private GachaItemIconSet elevenIconSet;
	//--------------------------------
	
	// 使用するアイテムのアイコンセット
	private GachaItemIconSet iconSet;
	
	// アイテムのアイコンセットの辞書
	private Dictionary<eTYPE, GachaItemIconSet> itemIconSetDiconary = new Dictionary<eTYPE, GachaItemIconSet>();


	private void Awake()
	{
		itemIconSetDiconary[eTYPE.NORMAL] = normalIconSet;
		itemIconSetDiconary[eTYPE.ELEVEN] = elevenIconSet;
	}
	
	/// <summary>
	/// 表示
	/// </summary>
	/// <param name="type">リソースの種類</param>
	/// <param name="itemList">参照先</param>
	public void Show( eTYPE type , List<CharacterItemInfo> itemList = null )
	{
		currentType = type;
		
		// Both enum values are mapped in Awake, so this lookup finds a set for either type.
		iconSet     = itemIconSetDiconary[ type ];
		
		// Passing no list replays whatever items the set already holds.
		if ( itemList != null )
		{
			iconSet.SetItems( itemList );
		}
		
		// 最後まで表示されたらコールバックを呼ぶ
		iconSet.onLastItemIconAnimationFinished -= OnAnimationFinished;
		// Removing the handler before adding it keeps repeated Show calls from subscribing twice
		// and firing the callback twice.
		iconSet.onLastItemIconAnimationFinished += OnAnimationFinished;
		
		// アニメーションを再生
		iconSet.Play();
	}

	/// <summary>
	/// 非表示
	/// </summary>
	public void Hide()
	{
		iconSet.Reset();
	}
	
	/// <summary>
	/// 強制的にアニメーションを終わらせる
	/// </summary>
	public void ForceFinishAnimation()
	{

	}
	
	private void OnAnimationFinished()
	{
		if ( onAnimationFinished != null )
		{
			onAnimationFinished.Invoke(); // 呼ぶ
		}
		// The handler unsubscribes itself after firing, so the callback runs once per Show.
		iconSet.onLastItemIconAnimationFinished -= OnAnimationFinished;
	}
}
