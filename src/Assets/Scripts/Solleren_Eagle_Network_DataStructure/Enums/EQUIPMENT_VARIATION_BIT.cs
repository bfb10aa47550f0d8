using System;
namespace Solleren.Eagle.Network
{
	/// <summary>
	/// 装備の差分フラグ (マスタの attachVariation)
	/// </summary>
	[Flags]
	public enum EQUIPMENT_VARIATION_BIT
	{
		NONE = 0,
		LONG = 1,
		LOOSE = 2,
		HAT = 4,
		HAT_MINI = 8,
		HOOD = 16,
		ATTACHMENT = 32,
	}
}
