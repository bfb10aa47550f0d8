namespace Sounds
{
	/// <summary>
	/// 効果音
	/// </summary>
	public static class SE
	{
		public static readonly SoundLoader ReplayBattleEnemyAdvent = new SoundLoader("SE/ReplayBattleEnemyAdvent");
	}
}
