namespace Eagle
{
	/// <summary>
	/// リプレイ対戦がどのイベントの対戦か (通常・トーナメント・チャレンジャーとの遭遇)
	/// </summary>
	public static class EventMode
	{
		public enum Mode
		{
			Normal,
			Tournament,
			EncountBattle,
		}

		public static Mode Current { get; set; }

		public static bool IsTournament
		{
			get { return Current == Mode.Tournament; }
		}

		public static bool IsEncountBattle
		{
			get { return Current == Mode.EncountBattle; }
		}
	}
}
