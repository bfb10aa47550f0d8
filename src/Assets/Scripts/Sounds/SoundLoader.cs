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

		public void Play()
		{
			IsPlaying = true;
		}
	}
}
