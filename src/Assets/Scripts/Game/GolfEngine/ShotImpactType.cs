/// <summary>
/// ショットのインパクトの種類（ナイスショット範囲内か）
/// </summary>
public enum ShotImpactType
{
	NiceShot,
	NormalShot,
}
