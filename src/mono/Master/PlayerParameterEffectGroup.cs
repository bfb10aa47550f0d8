/// <summary>
/// プレイヤーパラメータ演出のグループ（マスターデータの group 列の値）
/// </summary>
public enum PlayerParameterEffectGroup
{
}
