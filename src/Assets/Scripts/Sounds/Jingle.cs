namespace Sounds
{
	/// <summary>
	/// ジングル (短い曲)
	/// </summary>
	public static class Jingle
	{
		public static readonly SoundLoader Title = new SoundLoader("Jingle/Title");
	}
}
