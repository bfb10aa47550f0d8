using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// エンチャントのベース・素材を選ぶアイテム一覧
/// </summary>
public class EnchantSelectItemRoot : MonoBehaviour {

	public enum eSELECTITEMSTATE {
		Base,
		Material,
	}

	[SerializeField]
	private Composition2ItemCardTable itemCardTable;
	[SerializeField]
	private Composition2ItemListBgPanel itemListBgPanel;

	private eSELECTITEMSTATE state;
	private List<CompositionItem> items = new List<CompositionItem>();
	private CompositionItem baseItem;

	public void Show() {
		gameObject.SetActive(true);
	}

	public void Hide() {
		gameObject.SetActive(false);
	}

	public void SetState(eSELECTITEMSTATE state) {
		this.state = state;
		if (state == eSELECTITEMSTATE.Base) {
			itemListBgPanel.SetBgModeBase();
		} else {
			itemListBgPanel.SetBgModeMaterial();
		}
	}

	/// <summary>
	/// 一覧を作り直す。選んでいるアイテムには番号が付く
	/// </summary>
	public void SetItemData(List<CompositionItem> items, CompositionItem baseItem, CompositionItem materialItem) {
		this.items = items;
		this.baseItem = baseItem;
		bool isBaseSelecting = state == eSELECTITEMSTATE.Base;
		CompositionItem selected = isBaseSelecting ? baseItem : materialItem;
		itemCardTable.RemoveAllItemCardRoot();
		foreach (CompositionItem item in items) {
			itemCardTable.AddItemCard(item.characterItem, SelectedIndex(item, selected), -1, -1, isBaseSelecting, IsCostOver(item, isBaseSelecting), Composition2HUD.eENCHANTSTATE.Enchant, BaseLevel(), BaseRarity());
		}
		itemListBgPanel.SetPageLabel(1, itemCardTable.CountOfActiveItemCardRoot());
	}

	/// <summary>
	/// 素材の選択だけが変わったとき、一覧の番号を更新する
	/// </summary>
	public void UpdateItemData(CompositionItem materialItem) {
		foreach (CompositionItem item in items) {
			itemCardTable.UpdateItemCard(item.characterItem, SelectedIndex(item, materialItem), -1, false, IsCostOver(item, false), Composition2HUD.eENCHANTSTATE.Enchant, BaseLevel(), BaseRarity());
		}
	}

	private static int SelectedIndex(CompositionItem item, CompositionItem selected) {
		return (selected != null && selected.characterItem.Id == item.characterItem.Id) ? 1 : 0;
	}

	// このアイテムを選んだときのコストが所持ゴールドを超えるか
	private bool IsCostOver(CompositionItem item, bool isBaseSelecting) {
		CompositionItem costBase = isBaseSelecting ? item : baseItem;
		List<CompositionItem> materials = new List<CompositionItem>();
		if (!isBaseSelecting) {
			materials.Add(item);
		}
		return WebAPIManager.GetInstance().UserInfo.Gold < CompositionCalculator.GetExecutionCost(costBase, materials);
	}

	private int BaseLevel() {
		return baseItem != null ? baseItem.characterItem.Level : -1;
	}

	private int BaseRarity() {
		return baseItem != null ? baseItem.itemMaster.rarity : -1;
	}
}
