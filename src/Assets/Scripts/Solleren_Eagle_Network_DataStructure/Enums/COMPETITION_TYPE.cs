namespace Solleren.Eagle.Network
{
	/// <summary>
	/// 競技形式
	/// </summary>
	public enum COMPETITION_TYPE
	{
		INDIVIDUAL = 1,
		TEAM = 2,
	}
}
