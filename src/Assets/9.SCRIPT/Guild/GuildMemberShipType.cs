using Solleren.Eagle.Network;

/// <summary>
/// チームでの立場 (サーバーの GUILD_MEMBERSHIP_TYPE と同じ値)
/// </summary>
public enum GuildMemberShipType
{
	Member = GUILD_MEMBERSHIP_TYPE.GENERAL,
	Master = GUILD_MEMBERSHIP_TYPE.MASTER,
	SubMaster = GUILD_MEMBERSHIP_TYPE.SUBMASTER,
}
