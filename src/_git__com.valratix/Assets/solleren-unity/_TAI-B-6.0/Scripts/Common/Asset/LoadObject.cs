using UnityEngine;

/// <summary>
/// AssetLoader が読み込んだアセットバンドル 1 つ分の結果
/// </summary>
public class LoadObject
{
	private readonly Object mainAsset;

	public LoadObject(string assetPath, Object mainAsset, string errorMsg)
	{
		AssetPath = assetPath;
		this.mainAsset = mainAsset;
		ErrorMsg = errorMsg;
	}

	/// <summary>読み込んだパス (アセットサーバーの基準 URL からの相対)</summary>
	public string AssetPath { get; private set; }

	/// <summary>失敗したときのエラー、成功したときは null</summary>
	public string ErrorMsg { get; private set; }

	public Object GetMainAsset()
	{
		return mainAsset;
	}
}
