/// <summary>
/// メニューの共通定義
/// </summary>
public class MenuScript
{
	/// <summary>
	/// 装備スロット（アイテムの attachPoint と同じ値）
	/// </summary>
	public enum EquipSlotType
	{
		HEAD = 1,
		UPPER_BODY = 2,
		LOWER_BODY = 3,
		GLOVE = 4,
		FEET = 5,
		CLUB = 6,
		ACCESSORY = 7,
	}
}
