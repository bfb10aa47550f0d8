namespace Sounds
{
	/// <summary>
	/// 名前で指定した効果音・ジングル。鳴らしたかどうかを持つ (再生する音源はない)
	/// </summary>
	public class SoundLoader
	{
		public string Name { get; private set; }

		public bool IsPlaying { get; private set; }

		public SoundLoader(string name)
		{
			Name = name;
		}

		/// <summary>SE の音量で鳴らしたときの音量</summary>
		public float Volume { get; private set; }

		public void Play()
		{
			Play(1f);
		}

		public void Play(float volume)
		{
			IsPlaying = true;
			Volume = volume * SoundManager.Instance.SEVolume;
		}

		public void Stop()
		{
			IsPlaying = false;
		}
	}
}
