namespace Solleren.Eagle.Network
{
	/// <summary>
	/// 装備の部位 (マスタの attachPoint). 1-5 は ITEM_DATA の基本パラメータと同じ並び
	/// </summary>
	public enum ATTACH_POINT
	{
		NONE = 0,
		HEAD = 1,
		UPPER_BODY = 2,
		LOWER_BODY = 3,
		HANDS = 4,
		FEET = 5,
		CLUB = 6,
		ACCESSORY = 7,
		HAIR = 11,
		FACE = 12,
	}
}
