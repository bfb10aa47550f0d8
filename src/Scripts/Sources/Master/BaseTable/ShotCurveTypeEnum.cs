/// <summary>
/// ショットカーブの種別（マスターデータの shot_type）
/// </summary>
public enum ShotCurveTypeEnum
{
	Straight,
	Hook,
	Slice,
	High,
	Low,
}
