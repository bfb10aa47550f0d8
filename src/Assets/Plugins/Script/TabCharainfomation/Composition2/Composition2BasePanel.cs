using UnityEngine;

/// <summary>
/// 選んだアイテム（ベース、エンチャントでは素材も）の表示枠
/// </summary>
public class Composition2BasePanel : MonoBehaviour {

	[SerializeField]
	private SelectableItemCard itemCard;
	[SerializeField]
	private UILabel itemNameLabel;
	[SerializeField]
	private GameObject emptyObject;

	public void SetBaseItem(CompositionItem item) {
		emptyObject.SetActive(item == null);
		if (item == null) {
			itemCard.gameObject.SetActive(false);
			itemNameLabel.text = string.Empty;
			return;
		}
		itemCard.SetSelectableItemCard(item.characterItem);
		itemNameLabel.text = item.itemMaster.name;
	}
}
