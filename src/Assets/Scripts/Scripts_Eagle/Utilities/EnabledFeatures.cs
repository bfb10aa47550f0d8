using System.Collections.Generic;
using System.Linq;
using Solleren.Eagle.Network;
using Solleren.IteratorTasks;

/// <summary>
/// サーバーで有効になっている機能 (フィーチャーフラグ) の一覧
/// GetEnabledFeatures で読み込むまでは、どの機能も無効
/// </summary>
public class EnabledFeatures
{
	private static EnabledFeatures instance;

	public static EnabledFeatures Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new EnabledFeatures();
			}
			return instance;
		}
	}

	private List<FeatureFlagInfo> features;

	/// <summary>
	/// 有効な機能の一覧をサーバーから読み込むタスク
	/// </summary>
	public Task<ListEnabledFeaturesResponse> GetEnabledFeatures()
	{
		return WebAPIManager.GetInstance().WebAPI.Interface.ListEnabledFeaturesAsync().OnComplete(t =>
		{
			if (t.IsCompleted)
			{
				features = t.Result.Features ?? new List<FeatureFlagInfo>();
			}
		});
	}

	public bool IsFeatureEnabled(string key)
	{
		return GetFlagInfo(key) != null;
	}

	/// <summary>
	/// 有効な機能のフラグ情報 (Extra に付加情報)。無効なら null
	/// </summary>
	public FeatureFlagInfo GetFlagInfo(string key)
	{
		if (features == null)
		{
			return null;
		}
		return features.FirstOrDefault(f => f != null && f.Key == key);
	}

	/// <summary>
	/// 有効な機能の付加情報 (Extra, カンマ区切りの数値)。無効なら空
	/// </summary>
	public int[] GetFeatureFlagsInfo(string key)
	{
		var info = GetFlagInfo(key);
		if (info == null || string.IsNullOrEmpty(info.Extra))
		{
			return new int[0];
		}
		return info.Extra.Split(',').Select(int.Parse).ToArray();
	}

	/// <summary>
	/// 有効な機能の一覧を読み込み済みか
	/// </summary>
	public bool IsLoaded()
	{
		return features != null;
	}
}
