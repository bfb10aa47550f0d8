namespace Solleren.Eagle.Network
{
	/// <summary>
	/// チーム内の役職 (1,2 がリクエスト管理可能)
	/// </summary>
	public enum GUILD_MEMBERSHIP_TYPE
	{
		GENERAL = 0,
		MASTER = 1,
		SUBMASTER = 2,
	}
}
