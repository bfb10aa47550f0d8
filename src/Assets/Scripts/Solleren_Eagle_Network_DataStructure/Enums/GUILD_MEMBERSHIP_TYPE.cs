namespace Solleren.Eagle.Network
{
	/// <summary>
	/// チーム内の役職 (0: メンバー, 1: 副団長, 2: 団長。1,2 がリクエスト管理可能)
	/// </summary>
	public enum GUILD_MEMBERSHIP_TYPE
	{
		GENERAL = 0,
		MASTER = 2,
		SUBMASTER = 1,
	}
}
