using System.Collections.Generic;

/// <summary>
/// 合成の計算（マスターデータの合成テーブルから）
/// </summary>
public static class CompositionCalculator
{
	/// <summary>
	/// レベル level に上がった時のパラメータ上昇量（基本値の千分率）
	/// </summary>
	public static int GetParameterUpgrade(int level, int baseParam, int rarity)
	{
		MERGE_PARAMETER_UPGRADE_DATA data = MasterDataManager.Instance.Get<MergeParameterUpgradeTable>().Get(rarity);
		if (data == null || level < 1 || data.parameter.Count < level)
		{
			return 0;
		}
		return baseParam * data.parameter[level - 1] / 1000;
	}

	/// <summary>
	/// レベル level から次のレベルに上がるのに必要な経験値（レベル上限なら0）
	/// </summary>
	public static int GetNextLevelExp(int rarity, int level)
	{
		MERGE_LEVELUP_DATA data = MasterDataManager.Instance.Get<MergeLevelupTable>().Get(rarity);
		if (data == null || level < 1 || data.experience.Count <= level)
		{
			return 0;
		}
		return data.experience[level];
	}
}
