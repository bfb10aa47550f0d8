using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// アセットサーバーのアセットのバージョン (AssetVersions) を持つ
/// </summary>
public class VersionHolder
{
	private const string ASSET_VERSIONS = "AssetVersions";

	private static VersionHolder instance;

	public static VersionHolder Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new VersionHolder();
			}
			return instance;
		}
	}

	private Dictionary<string, int> versions = new Dictionary<string, int>();

	/// <summary>AssetVersions をアセットサーバーから読み込む (Task の中で回す)</summary>
	public IEnumerator LoadVersions()
	{
		bool done = false;
		string error = null;
		AssetLoader.LoadAsync(ASSET_VERSIONS, load =>
		{
			error = load.ErrorMsg;
			var asset = load.GetMainAsset() as AssetVersions;
			if (string.IsNullOrEmpty(error) && asset != null)
			{
				versions.Clear();
				foreach (var version in asset.versions)
				{
					versions[version.name] = version.crc;
				}
			}
			done = true;
		});
		while (!done)
		{
			yield return null;
		}
		if (!string.IsNullOrEmpty(error))
		{
			throw new Exception("[VERSION HOLDER] " + error);
		}
	}
}
