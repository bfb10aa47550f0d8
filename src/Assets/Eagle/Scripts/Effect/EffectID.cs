/// <summary>
/// OneShotEffect で発生させるエフェクトの種類
/// </summary>
public enum EffectID
{
}
