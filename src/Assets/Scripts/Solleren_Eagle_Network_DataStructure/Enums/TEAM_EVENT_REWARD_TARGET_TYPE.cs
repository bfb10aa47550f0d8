namespace Solleren.Eagle.Network
{
	/// <summary>
	/// チームイベント報酬の対象 (1:個人PP)
	/// </summary>
	public enum TEAM_EVENT_REWARD_TARGET_TYPE
	{
		INDIVIDUAL_PP = 1,
		TEAM_TEP = 2,
	}
}
