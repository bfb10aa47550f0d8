namespace Solleren.Eagle.Network
{
	/// <summary>
	/// アイテム使用効果 (1:固定値回復)
	/// </summary>
	public enum RESULT_TYPE
	{
		NO_EFFECT = 0,
		RESTORE_STAMINA = 1,
		RESTORE_STAMINA_PERCENT = 2,
	}
}
