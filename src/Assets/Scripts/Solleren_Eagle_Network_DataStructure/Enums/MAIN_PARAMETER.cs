namespace Solleren.Eagle.Network
{
	/// <summary>
	/// メインパラメータ種類 (ATTACH_POINT の 1-5 と同じ値)
	/// </summary>
	public enum MAIN_PARAMETER
	{
		NONE = 0,
		SKILL_POWER = 1,
		POWER = 2,
		CONTROL = 3,
		SPIN = 4,
		STABILITY = 5,
	}
}
