using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// マスターデータ管理
/// 読み込んだマスターデータアセットからテーブルを作り、テーブルの型で引けるようにする
/// </summary>
public class MasterDataManager
{
	private static MasterDataManager instance;

	public static MasterDataManager Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new MasterDataManager();
			}
			return instance;
		}
	}

	// テーブルの型 → テーブル
	private Dictionary<Type, object> tables = new Dictionary<Type, object>();

	private const string masterName = "MasterData";

	/// <summary>
	/// マスターデータアセットをアセットサーバーから読み込み直す (読めなければリトライかタイトルへ戻るかを聞く)
	/// </summary>
	public void UpdateMasterData(Action onComplete = null)
	{
		AssetLoader.LoadAsync(
			masterName: masterName,
			kind: AssetKind.MasterData,
			onLoaded: (load) =>
			{
				if (!string.IsNullOrEmpty(load.ErrorMsg))
				{
					Debug.LogWarning(string.Format("[MASTER] {0}", load.ErrorMsg));
					WebAPIManager.GetInstance().WebAPI.RetryOrTitle(() => UpdateMasterData(onComplete));
					return;
				}

				SetMasterData(load.GetMainAsset() as ScriptableObject);

				if (onComplete != null)
				{
					onComplete();
				}
			});
	}

	/// <summary>
	/// マスターデータアセット(MasterDataAsset)の GetXxxTable() で全テーブルを作り、型ごとに登録する
	/// </summary>
	public void SetMasterData(ScriptableObject asset)
	{
		tables.Clear();
		foreach (MethodInfo method in asset.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
		{
			if (!method.Name.StartsWith("Get") || !method.Name.EndsWith("Table") || method.GetParameters().Length != 0)
			{
				continue;
			}
			object table;
			try
			{
				table = method.Invoke(asset, null);
			}
			catch (TargetInvocationException e)
			{
				// アセットに無いリスト(null)は空のテーブルにする
				if (!(e.InnerException is NullReferenceException)) throw;
				table = Activator.CreateInstance(method.ReturnType);
			}
			tables[method.ReturnType] = table;
		}
	}

	/// <summary>
	/// テーブル取得
	/// </summary>
	public T Get<T>() where T : class
	{
		object table;
		if (!tables.TryGetValue(typeof(T), out table))
		{
			Debug.LogError("[MASTER] " + typeof(T).Name + " is not loaded");
			return null;
		}
		return (T)table;
	}

	/// <summary>
	/// アイテムデータ取得
	/// </summary>
	public ITEM_DATA GetItemData(int code)
	{
		return Get<ItemTable>().Get(code);
	}

	/// <summary>
	/// スキルデータ取得
	/// </summary>
	public SKILL_DATA GetSkillData(int code)
	{
		return Get<SkillTable>().Get(code);
	}
}
