/// <summary>
/// ギルド (チーム) 管理
/// </summary>
public class GuildManager
{
	/// <summary>
	/// ギルドでの立場 (サーバーの GUILD_MEMBERSHIP_TYPE と同じ値)
	/// </summary>
	public enum GUILD_MEMBERSHIP_TYPE
	{
		Member = Solleren.Eagle.Network.GUILD_MEMBERSHIP_TYPE.GENERAL,
		Leader = Solleren.Eagle.Network.GUILD_MEMBERSHIP_TYPE.MASTER,
		SubLeader = Solleren.Eagle.Network.GUILD_MEMBERSHIP_TYPE.SUBMASTER,
	}
}
