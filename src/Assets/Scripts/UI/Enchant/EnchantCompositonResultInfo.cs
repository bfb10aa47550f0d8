using Solleren.Eagle.Network;

/// <summary>
/// エンチャントの結果（エンチャント前後のアイテム）
/// </summary>
public class EnchantCompositonResultInfo
{
	public CharacterItemInfo beforeItem;
	public CharacterItemInfo afterItem;

	public EnchantCompositonResultInfo(CharacterItemInfo beforeItem, CharacterItemInfo afterItem)
	{
		this.beforeItem = beforeItem;
		this.afterItem = afterItem;
	}

	/// <summary>
	/// 付いたパラメータの種類
	/// </summary>
	public MAIN_PARAMETER ParamType
	{
		get { return afterItem.GetEnchantParamType(); }
	}

	/// <summary>
	/// 付いたパラメータの値
	/// </summary>
	public int ParamValue
	{
		get { return afterItem.GetEnchantParam(); }
	}
}
