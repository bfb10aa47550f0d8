namespace Sounds
{
	/// <summary>
	/// BGM。対戦の紹介がジングルの前に止める (BGM を鳴らす呼び出しはない)
	/// </summary>
	public static class BGM
	{
		public static void Stop()
		{
		}
	}
}
