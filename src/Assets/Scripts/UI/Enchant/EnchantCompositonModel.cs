using System;
using System.Collections.Generic;
using Solleren.Eagle.Network;
using Solleren.IteratorTasks;

/// <summary>
/// エンチャント合成のデータ（所持アイテム、選んだベースと素材、付くパラメータの幅）とエンチャントの実行
/// </summary>
public class EnchantCompositonModel
{
	public struct ParamRange
	{
		public int min;
		public int max;
	}

	public Action<CompositionItem> onSetBaseItem;
	public Action<CompositionItem> onSetMaterialItem;
	public Action onUpdateCompositionItems;
	public Action<EnchantCompositonResultInfo> onCompleteComposition;
	public Action<string> onFailedComposition;

	public ParamRange SkillPowerParamRange { get; private set; }
	public ParamRange PowerParamRange { get; private set; }
	public ParamRange ControlParamRange { get; private set; }
	public ParamRange SpinParamRange { get; private set; }
	public ParamRange StabilityParamRange { get; private set; }

	private List<CharacterItemInfo> characterItems = new List<CharacterItemInfo>();
	private List<CompositionItem> itemList = new List<CompositionItem>();
	private CompositionItem baseItem;
	private CompositionItem materialItem;

	public int? BaseItemId
	{
		get { return baseItem != null ? baseItem.characterItem.Id : (int?)null; }
	}

	/// <summary>
	/// ベースか素材のどちらかが選ばれている
	/// </summary>
	public bool IsItemSelected
	{
		get { return baseItem != null || materialItem != null; }
	}

	/// <summary>
	/// エンチャントを実行できる（両方選ばれていて、所持ゴールドが足りる）
	/// </summary>
	public bool IsCombainAvailable
	{
		get { return Enchantable() && GetExecutionCost() <= WebAPIManager.GetInstance().UserInfo.Gold; }
	}

	public void SetCharacterItems(List<CharacterItemInfo> items)
	{
		characterItems = new List<CharacterItemInfo>(items);
		CreateInternalItemLists();
	}

	/// <summary>
	/// 所持アイテムからリストを作り直す（選択中のアイテムも新しい情報に差し替える）
	/// </summary>
	public void CreateInternalItemLists()
	{
		itemList = characterItems.ConvertAll(item => new CompositionItem(item, item.GetItemData()));
		if (baseItem != null)
		{
			baseItem = FindItem(baseItem.characterItem.Id);
		}
		if (materialItem != null)
		{
			materialItem = FindItem(materialItem.characterItem.Id);
		}
	}

	/// <summary>
	/// ベースにできるアイテム（エンチャントできるレアリティと部位のもの）
	/// </summary>
	public List<CompositionItem> GetBaseItemList()
	{
		return itemList.FindAll(item => item.characterItem.IsEnchantableRarity() && item.characterItem.IsEnchantableAttachPoint() && !item.itemMaster.IsEnchantMaterialItem());
	}

	/// <summary>
	/// 素材にできるアイテム（エンチャント素材）
	/// </summary>
	public List<CompositionItem> GetMaterialItemList()
	{
		return itemList.FindAll(item => item.itemMaster.IsEnchantMaterialItem());
	}

	public CompositionItem GetBaseItem()
	{
		return baseItem;
	}

	public CompositionItem GetMaterialItem()
	{
		return materialItem;
	}

	public void SetBaseItem(int characterItemId, bool notify)
	{
		baseItem = FindItem(characterItemId);
		if (notify && onSetBaseItem != null)
		{
			onSetBaseItem(baseItem);
		}
	}

	/// <summary>
	/// 素材を選ぶ（選んでいる素材をもう一度選ぶと外す）
	/// </summary>
	public void SetMaterialItem(int characterItemId)
	{
		materialItem = (materialItem != null && materialItem.characterItem.Id == characterItemId) ? null : FindItem(characterItemId);
		if (onSetMaterialItem != null)
		{
			onSetMaterialItem(materialItem);
		}
	}

	public void Reset()
	{
		ClearSelectItems();
		SkillPowerParamRange = PowerParamRange = ControlParamRange = SpinParamRange = StabilityParamRange = new ParamRange();
	}

	public void ClearSelectItems()
	{
		baseItem = null;
		materialItem = null;
	}

	public bool Enchantable()
	{
		return baseItem != null && materialItem != null;
	}

	public int GetExecutionCost()
	{
		List<CompositionItem> materials = new List<CompositionItem>();
		if (materialItem != null)
		{
			materials.Add(materialItem);
		}
		return CompositionCalculator.GetExecutionCost(baseItem, materials);
	}

	/// <summary>
	/// ベースのレアリティと素材の種類から、パラメータごとに付く値の幅を求める
	/// </summary>
	public void CalcEnchantParameterRange()
	{
		int rarity = baseItem.itemMaster.rarity;
		PARAMETER_ENCHANT_DATA enchant = MasterDataManager.Instance.Get<ParameterEnchantTable>().All()
			.Find(data => data.rarity == rarity && data.enchant_material_type == materialItem.itemMaster.enchantMaterialType);
		List<PARAMETER_ENCHANT_RANDOM_SEED_DATA> seeds = MasterDataManager.Instance.Get<ParameterEnchantRandomSeedTable>().All()
			.FindAll(data => data.rarity == rarity);
		SkillPowerParamRange = GetRange(enchant, seeds, ATTACH_POINT.HEAD);
		PowerParamRange = GetRange(enchant, seeds, ATTACH_POINT.UPPER_BODY);
		ControlParamRange = GetRange(enchant, seeds, ATTACH_POINT.LOWER_BODY);
		SpinParamRange = GetRange(enchant, seeds, ATTACH_POINT.HANDS);
		StabilityParamRange = GetRange(enchant, seeds, ATTACH_POINT.FEET);
	}

	/// <summary>
	/// エンチャントを実行する（EnchantEquipment）。コストを所持ゴールドから引き、素材を所持アイテムから外す
	/// </summary>
	public void ExecuteComposition()
	{
		if (!Enchantable())
		{
			return;
		}
		WebAPIManager manager = WebAPIManager.GetInstance();
		CharacterItemInfo before = baseItem.characterItem;
		int materialId = materialItem.characterItem.Id;
		int cost = GetExecutionCost();

		Task task = manager.WebAPI.Interface.EnchantEquipmentAsync(manager.CharacterInfo.Id, before.Id, materialId)
			.OnComplete(t =>
			{
				if (!t.IsCompleted)
				{
					if (onFailedComposition != null)
					{
						onFailedComposition(t.Error != null ? t.Error.Message : string.Empty);
					}
					return;
				}
				CharacterItemInfo result = t.Result.CharacterItemInfo;
				manager.UserInfo.Gold -= cost;
				if (t.Result.CharacterEquipmentInfo != null)
				{
					manager.CharacterEquipmentInfo = t.Result.CharacterEquipmentInfo;
				}
				characterItems.RemoveAll(item => item.Id == materialId);
				int index = characterItems.FindIndex(item => item.Id == before.Id);
				if (index >= 0)
				{
					characterItems[index] = result;
				}
				materialItem = null;
				CreateInternalItemLists();

				if (onCompleteComposition != null)
				{
					onCompleteComposition(new EnchantCompositonResultInfo(before, result));
				}
				if (onUpdateCompositionItems != null)
				{
					onUpdateCompositionItems();
				}
			});
		manager.WebAPI.StartTask(task);
	}

	// 付与の幅（基本の幅にそのパラメータの補正率を掛けたもの）。そのパラメータが付かなければ 0
	private static ParamRange GetRange(PARAMETER_ENCHANT_DATA enchant, List<PARAMETER_ENCHANT_RANDOM_SEED_DATA> seeds, ATTACH_POINT point)
	{
		ParamRange range = new ParamRange();
		PARAMETER_ENCHANT_RANDOM_SEED_DATA seed = seeds.Find(data => data.attach_point == (int)point);
		if (enchant != null && seed != null)
		{
			range.min = (int)(enchant.param_min_base * seed.param_adjust_ratio);
			range.max = (int)(enchant.param_max_base * seed.param_adjust_ratio);
		}
		return range;
	}

	private CompositionItem FindItem(int characterItemId)
	{
		return itemList.Find(item => item.characterItem.Id == characterItemId);
	}
}
