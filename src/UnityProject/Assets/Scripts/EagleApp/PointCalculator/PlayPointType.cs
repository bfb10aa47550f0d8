/// <summary>
/// プレイポイントの種別（マスターデータの play_point_type）
/// </summary>
public enum PlayPointType
{
	Shot,
	Result,
	Skill,
	Dummy,
}
