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
		Member = 0,
		Leader = 1,
		SubLeader = 2,
	}
}
