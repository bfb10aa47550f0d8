using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 選んだ素材の並び
/// </summary>
public class Composition2ElementsPanel : MonoBehaviour {

	[SerializeField]
	private GameObject itemCardBase;
	[SerializeField]
	private UIGrid grid;

	private List<SelectableItemCard> itemCards = new List<SelectableItemCard>();

	public void SetElementItems(List<CompositionItem> materials, int baseSkillCode, int baseAttachPoint) {
		while (itemCards.Count < materials.Count) {
			itemCards.Add(NGUITools.AddChild(grid.gameObject, itemCardBase).GetComponent<SelectableItemCard>());
		}
		for (int i = 0; i < itemCards.Count; i++) {
			if (i < materials.Count) {
				itemCards[i].SetItemParams(materials[i].characterItem, i + 1, baseSkillCode, false, false);
				itemCards[i].UpdateAttachPointUI(baseAttachPoint);
			} else {
				itemCards[i].gameObject.SetActive(false);
			}
		}
		grid.Reposition();
	}
}
