using System;
using System.Collections.Generic;
using Solleren.Eagle.Network;
using Solleren.IteratorTasks;

/// <summary>
/// 通常合成のデータ（所持アイテム、選んだベースと素材）と合成の実行
/// </summary>
public class CompositionModel
{
	public const int MaterialItemLimit = 10;

	public Action<CompositionItem> onSetBaseItem;
	public Action<CompositionItem> onAddMaterialItem;
	public Action<CompositionItem> onRemoveMaterialItem;
	public Action onUpdateCompositionItems;
	public Action<CompositionResultInfo> onCompleteComposition;
	public Action<string> onFailedComposition;

	private List<CharacterItemInfo> characterItems = new List<CharacterItemInfo>();
	private CompositionItem baseItem;
	private List<CompositionItem> materialItems = new List<CompositionItem>();

	/// <summary>
	/// 合成に使える所持アイテム
	/// </summary>
	public List<CompositionItem> ItemList { get; private set; }

	public CompositionModel()
	{
		ItemList = new List<CompositionItem>();
	}

	public void SetCharacterItems(List<CharacterItemInfo> items)
	{
		characterItems = new List<CharacterItemInfo>(items);
		CreateInternalItemLists();
	}

	/// <summary>
	/// 所持アイテムから合成用のリストを作り直す（選択中のアイテムも新しい情報に差し替える）
	/// </summary>
	public void CreateInternalItemLists()
	{
		ItemList = characterItems.ConvertAll(item => new CompositionItem(item, item.GetItemData()));
		if (baseItem != null)
		{
			baseItem = FindItem(baseItem.characterItem.Id);
		}
		materialItems = materialItems.ConvertAll(item => FindItem(item.characterItem.Id)).FindAll(item => item != null);
	}

	public CompositionItem GetBaseItem()
	{
		return baseItem;
	}

	/// <summary>
	/// 前回ベースにしたアイテム（まだ持っていれば）
	/// </summary>
	public CompositionItem GetDefaultBaseItem()
	{
		int id = WebAPIManager.GetInstance().CharacterInfo.PrefsDefaultBaseItemId;
		return id != 0 ? FindItem(id) : null;
	}

	public void SetBaseItem(int characterItemId, bool notify)
	{
		baseItem = FindItem(characterItemId);
		materialItems.RemoveAll(item => item.characterItem.Id == characterItemId);
		if (notify && onSetBaseItem != null)
		{
			onSetBaseItem(baseItem);
		}
	}

	public List<CompositionItem> GetMaterialItems()
	{
		return new List<CompositionItem>(materialItems);
	}

	public int GetMaterialItemCount()
	{
		return materialItems.Count;
	}

	public CompositionItem GetMaterialItemAt(int index)
	{
		return materialItems[index];
	}

	public void AddMaterialItem(int characterItemId)
	{
		CompositionItem item = FindItem(characterItemId);
		if (item == null || materialItems.Count >= MaterialItemLimit || IsSelected(characterItemId))
		{
			return;
		}
		materialItems.Add(item);
		if (onAddMaterialItem != null)
		{
			onAddMaterialItem(item);
		}
	}

	/// <summary>
	/// おすすめの素材を足す（上限数まで、所持ゴールドで合成できる分だけ）
	/// </summary>
	public void AddRecomendedMaterialItem(int characterItemId, Action onAdded)
	{
		CompositionItem item = FindItem(characterItemId);
		if (item == null || materialItems.Count >= MaterialItemLimit || IsSelected(characterItemId))
		{
			return;
		}
		if (GetExecutionCost() + CompositionCalculator.GetExecutionCostOneMaterial(item) > WebAPIManager.GetInstance().UserInfo.Gold)
		{
			return;
		}
		materialItems.Add(item);
		if (onAdded != null)
		{
			onAdded();
		}
	}

	public void RemoveMaterialItem(int characterItemId)
	{
		CompositionItem item = materialItems.Find(m => m.characterItem.Id == characterItemId);
		if (item == null)
		{
			return;
		}
		materialItems.Remove(item);
		if (onRemoveMaterialItem != null)
		{
			onRemoveMaterialItem(item);
		}
	}

	public void ClearAllItems()
	{
		baseItem = null;
		materialItems.Clear();
	}

	public bool IsCompositionItemSelected()
	{
		return baseItem != null && materialItems.Count > 0;
	}

	public int GetExecutionCost()
	{
		return CompositionCalculator.GetExecutionCost(baseItem, materialItems);
	}

	/// <summary>
	/// 今の選択で合成したときの結果の予測
	/// </summary>
	public CompositionResultInfo GetCompositionResultInfo()
	{
		return baseItem != null ? CompositionCalculator.Predict(baseItem, materialItems) : null;
	}

	/// <summary>
	/// 合成を実行する（CombineEquipment）。コストを所持ゴールドから引き、素材を所持アイテムから外す
	/// </summary>
	public void ExecuteComposition()
	{
		if (!IsCompositionItemSelected())
		{
			return;
		}
		WebAPIManager manager = WebAPIManager.GetInstance();
		CompositionItem before = baseItem;
		List<CompositionItem> materials = GetMaterialItems();
		int cost = GetExecutionCost();
		List<int> materialIds = materials.ConvertAll(item => item.characterItem.Id);

		Task task = manager.WebAPI.Interface.CombineEquipmentAsync(manager.CharacterInfo.Id, before.characterItem.Id, materialIds)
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
				characterItems.RemoveAll(item => materialIds.Contains(item.Id));
				int index = characterItems.FindIndex(item => item.Id == before.characterItem.Id);
				if (index >= 0)
				{
					characterItems[index] = result;
				}
				materialItems.Clear();
				CreateInternalItemLists();

				CompositionResultInfo info = new CompositionResultInfo();
				info.resultItem = result;
				info.beforeLevel = before.characterItem.Level;
				info.afterLevel = result.Level;
				info.remainExp = result.Experience;
				info.nextLevelExp = CompositionCalculator.GetNextLevelExp(before.itemMaster.rarity, result.Level);
				info.levelUpParams = CompositionCalculator.GetLevelUpParams(before.characterItem, result.Level);
				info.levelUpParams[info.levelUpParams.Count - 1] = result.GetMainParam();

				if (onCompleteComposition != null)
				{
					onCompleteComposition(info);
				}
				if (onUpdateCompositionItems != null)
				{
					onUpdateCompositionItems();
				}
			});
		manager.WebAPI.StartTask(task);
	}

	private bool IsSelected(int characterItemId)
	{
		return (baseItem != null && baseItem.characterItem.Id == characterItemId)
			|| materialItems.Exists(item => item.characterItem.Id == characterItemId);
	}

	private CompositionItem FindItem(int characterItemId)
	{
		return ItemList.Find(item => item.characterItem.Id == characterItemId);
	}
}
