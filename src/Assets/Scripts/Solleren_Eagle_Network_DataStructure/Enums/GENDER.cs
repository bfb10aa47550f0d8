namespace Solleren.Eagle.Network
{
	/// <summary>
	/// 性別 (0:共通 1:男性 2:女性)
	/// </summary>
	public enum GENDER
	{
		NONE = 0,
		MALE = 1,
		FEMALE = 2,
	}
}
