namespace Solleren.Eagle.Network
{
	/// <summary>
	/// ホールの難易度
	/// </summary>
	public enum HOLE_CATEGORY
	{
		NORMAL = 1,
		HARD = 2,
	}
}
