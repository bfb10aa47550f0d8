namespace Sounds
{
	/// <summary>
	/// ジングル (短い曲)
	/// </summary>
	public static class Jingle
	{
		public static readonly SoundLoader Title = new SoundLoader("Jingle/Title");
		public static readonly SoundLoader VsEntry = new SoundLoader("Jingle/VsEntry");
		public static readonly SoundLoader NewChallenger = new SoundLoader("Jingle/NewChallenger");
		public static readonly SoundLoader ReplayBattleWin = new SoundLoader("Jingle/ReplayBattleWin");
		public static readonly SoundLoader ReplayBattleLose = new SoundLoader("Jingle/ReplayBattleLose");
		public static readonly SoundLoader ReplayBattleDraw = new SoundLoader("Jingle/ReplayBattleDraw");

		/// <summary>対戦結果のジングル (勝ち・負け・引き分け)</summary>
		public static SoundLoader ReplayBattleResult(HoleResultInfo.TotalData total)
		{
			return total.IsPlayerWin ? ReplayBattleWin : total.IsPlayerLose ? ReplayBattleLose : ReplayBattleDraw;
		}
		public static readonly SoundLoader ResultHIO = new SoundLoader("Jingle/ResultHIO");
		public static readonly SoundLoader ResultEagle = new SoundLoader("Jingle/ResultEagle");
		public static readonly SoundLoader ResultBirdie = new SoundLoader("Jingle/ResultBirdie");
		public static readonly SoundLoader ResultPar = new SoundLoader("Jingle/ResultPar");
		public static readonly SoundLoader ResultBogey = new SoundLoader("Jingle/ResultBogey");
		public static readonly SoundLoader LevelUpEquip = new SoundLoader("Jingle/LevelUpEquip");
		public static readonly SoundLoader EnchantStart = new SoundLoader("Jingle/EnchantStart");
		public static readonly SoundLoader EnchantFinish = new SoundLoader("Jingle/EnchantFinish");
		public static readonly SoundLoader LevelUpCharacter = new SoundLoader("Jingle/LevelUpCharacter");

		/// <summary>鳴っているジングルを止める</summary>
		public static void Stop()
		{
			foreach (System.Reflection.FieldInfo field in typeof(Jingle).GetFields())
			{
				SoundLoader jingle = field.GetValue(null) as SoundLoader;
				if (jingle != null)
				{
					jingle.Stop();
				}
			}
		}
	}
}
