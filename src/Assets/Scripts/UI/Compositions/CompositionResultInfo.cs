using System.Collections.Generic;
using Solleren.Eagle.Network;

/// <summary>
/// 合成の結果（実行前は予測、実行後はサーバの結果）
/// </summary>
public class CompositionResultInfo
{
	public CharacterItemInfo resultItem;
	public int beforeLevel;
	public int afterLevel;
	// afterLevel での経験値と、次のレベルまでに必要な経験値
	public int remainExp;
	public int nextLevelExp;
	// beforeLevel から afterLevel までの各レベルのメインパラメータ
	public List<int> levelUpParams = new List<int>();
}
