using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Solleren.Eagle.Network;
using Eagle.UI;

/// <summary>
/// ガチャ結果のアイテムアイコンのセット。アイテムを一つずつ演出付きで並べ、最後の演出が終わったら知らせる
/// </summary>
public class GachaItemIconSet : MonoBehaviour
{
	// GachaResultItemInformation を持つアイコンのプレハブ
	[SerializeField]
	private GameObject iconPrefab;

	[SerializeField]
	private UIGrid grid;

	public Action onLastItemIconAnimationFinished;

	private List<CharacterItemInfo> items = new List<CharacterItemInfo>();

	private List<GachaResultItemInformation> icons = new List<GachaResultItemInformation>();

	public void SetItems(List<CharacterItemInfo> itemList)
	{
		items = new List<CharacterItemInfo>(itemList);
	}

	public void Play()
	{
		StartCoroutine(PlayIcons());
	}

	private IEnumerator PlayIcons()
	{
		foreach (var item in items)
		{
			var icon = UIBehaviour.LoadChildUIFromPrefab(grid.transform, iconPrefab).GetComponent<GachaResultItemInformation>();
			icons.Add(icon);
			icon.SetItemInfo(item);
			grid.Reposition();
			while (!icon.IsAnimationFinished)
			{
				yield return null;
			}
		}
		if (onLastItemIconAnimationFinished != null)
		{
			onLastItemIconAnimationFinished();
		}
	}

	public void Reset()
	{
		StopAllCoroutines();
		icons.ForEach(icon => NGUITools.Destroy(icon.gameObject));
		icons.Clear();
	}
}
