namespace Solleren.Eagle.Network
{
	/// <summary>
	/// ガチャのコスト種類
	/// </summary>
	public enum GACHA_COST_TYPE
	{
		FREE = 0,
		CP = 1,
		TICKET = 2,
		BOX_TICKET = 3,
	}
}
