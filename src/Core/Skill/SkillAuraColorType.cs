/// <summary>
/// スキルのオーラの色（マスターデータの result_type、0 はオーラ無し）
/// </summary>
public enum SkillAuraColorType
{
	None,
	Orange,
	Yellow,
	Blue,
	Red,
}
