namespace Solleren.Eagle.Network
{
	/// <summary>
	/// プレゼント一括受け取りの種類
	/// </summary>
	public enum RECEIVE_PRESENT_TYPE
	{
		ALL = 0,
		EQUIPMENT = 1,
		NON_EQUIPMENT = 2,
	}
}
