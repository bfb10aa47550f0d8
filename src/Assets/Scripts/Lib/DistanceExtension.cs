/// <summary>
/// 距離の単位変換（コース上の距離はメートル、表示はヤード）
/// </summary>
public static class DistanceExtension
{
	public const float YardsPerMeter = 1.0936133f;

	public static float MeterToYard(this float meter)
	{
		return meter * YardsPerMeter;
	}
}
