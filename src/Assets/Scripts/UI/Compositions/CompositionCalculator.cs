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

	/// <summary>
	/// 合成の実行コスト（ベースのレベルと素材ごとのレベルから）
	/// </summary>
	public static int GetExecutionCost(CompositionItem baseItem, List<CompositionItem> materials)
	{
		int cost = 0;
		if (baseItem != null)
		{
			MERGE_CONSTANT_DATA data = GetConstant(baseItem.itemMaster.rarity);
			if (data != null)
			{
				cost += (int)(data.GetBaseCost(baseItem.characterItem.Level) * data.BaseCostRatio);
			}
		}
		foreach (CompositionItem material in materials)
		{
			cost += GetExecutionCostOneMaterial(material);
		}
		return cost;
	}

	/// <summary>
	/// 素材ひとつ分の実行コスト
	/// </summary>
	public static int GetExecutionCostOneMaterial(CompositionItem material)
	{
		MERGE_CONSTANT_DATA data = GetConstant(material.itemMaster.rarity);
		if (data == null)
		{
			return 0;
		}
		return (int)(data.GetMaterialCost(material.characterItem.Level) * data.MaterialCostRatio);
	}

	/// <summary>
	/// 素材ひとつから得られる経験値（素材の基本値と引き継ぎ分、ベースと同じ部位ならボーナス）
	/// </summary>
	public static int GetMaterialExp(CompositionItem baseItem, CompositionItem material)
	{
		MERGE_CONSTANT_DATA data = GetConstant(material.itemMaster.rarity);
		if (data == null)
		{
			return 0;
		}
		int exp = data.exp_base;
		if (material.characterItem.IsSpecialCombinationItem())
		{
			exp = data.exp_base_special_item;
		}
		else if (material.characterItem.IsSpecialSellItem())
		{
			exp = data.exp_base_sell_item;
		}
		exp += (int)(GetTotalExp(material) * data.ExpInheritanceRatio);
		if (baseItem != null && baseItem.itemMaster.attachPoint == material.itemMaster.attachPoint)
		{
			exp += (int)(exp * data.ExpBonusRatio);
		}
		return exp;
	}

	/// <summary>
	/// ベースに素材を合成した後のレベル・経験値・メインパラメータの予測
	/// </summary>
	public static CompositionResultInfo Predict(CompositionItem baseItem, List<CompositionItem> materials)
	{
		CompositionResultInfo info = new CompositionResultInfo();
		int rarity = baseItem.itemMaster.rarity;
		int levelCap = baseItem.characterItem.LevelCap();
		int level = baseItem.characterItem.Level;
		int exp = baseItem.characterItem.Experience;
		foreach (CompositionItem material in materials)
		{
			exp += GetMaterialExp(baseItem, material);
		}
		while (level < levelCap && GetNextLevelExp(rarity, level) > 0 && exp >= GetNextLevelExp(rarity, level))
		{
			exp -= GetNextLevelExp(rarity, level);
			level++;
		}
		info.resultItem = baseItem.characterItem;
		info.beforeLevel = baseItem.characterItem.Level;
		info.afterLevel = level;
		info.remainExp = level < levelCap ? exp : 0;
		info.nextLevelExp = GetNextLevelExp(rarity, level);
		info.levelUpParams = GetLevelUpParams(baseItem.characterItem, level);
		return info;
	}

	/// <summary>
	/// アイテムの今のレベルから afterLevel までの各レベルのメインパラメータ
	/// </summary>
	public static List<int> GetLevelUpParams(Solleren.Eagle.Network.CharacterItemInfo item, int afterLevel)
	{
		List<int> list = new List<int>();
		int rarity = item.GetItemData().rarity;
		int baseParam = item.GetMainBaseParam();
		int param = item.GetMainParam();
		list.Add(param);
		for (int level = item.Level + 1; level <= afterLevel; level++)
		{
			param += GetParameterUpgrade(level, baseParam, rarity);
			list.Add(param);
		}
		return list;
	}

	// 今のレベルまでに得た経験値の合計
	static int GetTotalExp(CompositionItem item)
	{
		int total = item.characterItem.Experience;
		for (int level = 1; level < item.characterItem.Level; level++)
		{
			total += GetNextLevelExp(item.itemMaster.rarity, level);
		}
		return total;
	}

	static MERGE_CONSTANT_DATA GetConstant(int rarity)
	{
		return MasterDataManager.Instance.Get<MergeConstantTable>().Get(rarity);
	}
}
