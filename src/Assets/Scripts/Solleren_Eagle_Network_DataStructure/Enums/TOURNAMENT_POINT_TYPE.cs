namespace Solleren.Eagle.Network
{
	/// <summary>
	/// 大会報酬のポイント種類
	/// </summary>
	public enum TOURNAMENT_POINT_TYPE
	{
		BATTLE_WIN_COUNT = 1,
		BATTLE_COUNT = 2,
	}
}
