namespace Solleren.Eagle.Network
{
	/// <summary>
	/// ランキングの分類
	/// </summary>
	public enum RANKING_GROUP_TYPE
	{
		INDIVIDUAL = 1,
		TEAM = 2,
		WITHIN_TEAM = 3,
	}
}
