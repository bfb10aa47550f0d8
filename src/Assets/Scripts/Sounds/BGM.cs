namespace Sounds
{
	/// <summary>
	/// BGM。鳴っている曲を持つ
	/// </summary>
	public static class BGM
	{
		public static SoundLoader Current { get; private set; }

		public static void Play(SoundLoader bgm)
		{
			Current = bgm;
			bgm.Play();
		}

		public static void Stop()
		{
			Current = null;
		}
	}
}
