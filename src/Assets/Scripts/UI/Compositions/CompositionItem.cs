using Solleren.Eagle.Network;

/// <summary>
/// 合成画面で扱うアイテム（所持アイテムとそのマスターデータ）
/// </summary>
public class CompositionItem
{
	public CharacterItemInfo characterItem;
	public ITEM_DATA itemMaster;

	public CompositionItem(CharacterItemInfo characterItem, ITEM_DATA itemMaster)
	{
		this.characterItem = characterItem;
		this.itemMaster = itemMaster;
	}
}
