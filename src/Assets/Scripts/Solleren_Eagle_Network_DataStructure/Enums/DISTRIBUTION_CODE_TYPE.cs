namespace Solleren.Eagle.Network
{
	/// <summary>
	/// 配布コード種類
	/// </summary>
	public enum DISTRIBUTION_CODE_TYPE
	{
		DCT_Undefine = 0,
	}
}
