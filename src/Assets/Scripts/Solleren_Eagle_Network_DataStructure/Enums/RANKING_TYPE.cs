namespace Solleren.Eagle.Network
{
	/// <summary>
	/// ランキングの種類
	/// </summary>
	public enum RANKING_TYPE
	{
		MEDAL_COUNT = 1,
		CLASS_POINT = 2,
		WIN_COUNT = 3,
		PLAY_POINT = 4,
		BATTLE_EVENT = 5,
		TEAM_EVENT = 6,
	}
}
