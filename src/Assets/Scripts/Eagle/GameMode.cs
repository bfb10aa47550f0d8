namespace Eagle
{
	/// <summary>
	/// いま遊んでいるゴルフのモード。SceneSelector がコースや対戦のシーンを読み込むときに切り替える
	/// </summary>
	public static class GameMode
	{
		public enum Mode
		{
			SinglePlay,
			ReplayBattle,
			TrialStage,
			Nightmare,
		}

		public static Mode Current { get; set; }

		public static bool IsSinglePlay
		{
			get { return Current == Mode.SinglePlay; }
		}

		public static bool IsReplayBattle
		{
			get { return Current == Mode.ReplayBattle; }
		}

		public static bool IsNightmare
		{
			get { return Current == Mode.Nightmare; }
		}

		public static bool IsTrialStage
		{
			get { return Current == Mode.TrialStage; }
		}
	}
}
