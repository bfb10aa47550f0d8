using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// アセットサーバーからアセットバンドルを読み込む
/// URL は UrlManager の ASSET_BUNDLE_BASE + "/" + パス。読み込み中はシーンをまたいで残り、終わったら消える
/// AssetKind はエラーの表示にだけ使う
/// </summary>
public class AssetLoader : MonoBehaviour
{
	private const string ASSET_BUNDLE_BASE_KEY = "ASSET_BUNDLE_BASE";

	private List<WWW> requests = new List<WWW>();
	private bool isDone;

	/// <summary>読み込みの進み具合 (0～1)</summary>
	public float Progress
	{
		get
		{
			if (isDone)
				return 1.0f;
			if (requests.Count == 0)
				return 0.0f;
			return requests.Average(www => www.progress);
		}
	}

	/// <summary>アセットバンドルのキャッシュに使うディスクの上限 (バイト)</summary>
	public static long MaxCacheBytes { get; private set; }

	public static void SetMaxCacheSize(int megaBytes)
	{
		MaxCacheBytes = (long)megaBytes * 1024 * 1024;
	}

	public static AssetLoader LoadAsync(string masterName, AssetKind kind, Action<LoadObject> onLoaded)
	{
		return Create(new[] { masterName }, kind.ToString(), loadObjects => onLoaded(loadObjects[0]));
	}

	public static AssetLoader LoadAsync(string path, Action<LoadObject> onLoaded)
	{
		return Create(new[] { path }, null, loadObjects => onLoaded(loadObjects[0]));
	}

	public static AssetLoader LoadAsync(IEnumerable<string> paths, AssetKind kind, Action<List<LoadObject>> onLoaded)
	{
		return Create(paths, kind.ToString(), onLoaded);
	}

	private static AssetLoader Create(IEnumerable<string> paths, string kind, Action<List<LoadObject>> onLoaded)
	{
		var pathList = paths.ToList();
		var go = new GameObject("AssetLoader " + string.Join(", ", pathList.ToArray()));
		DontDestroyOnLoad(go);
		var loader = go.AddComponent<AssetLoader>();
		loader.StartCoroutine(loader.Load(pathList, kind, onLoaded));
		return loader;
	}

	/// <summary>読み込みを止める。コールバックは呼ばれない</summary>
	public void CancelLoadAsync()
	{
		StopAllCoroutines();
		foreach (var www in requests)
			www.Dispose();
		isDone = true;
		Destroy(gameObject);
	}

	private IEnumerator Load(List<string> paths, string kind, Action<List<LoadObject>> onLoaded)
	{
		var baseUrl = UrlManager.GetUrl(ASSET_BUNDLE_BASE_KEY);
		requests = paths.Select(path => new WWW(baseUrl + "/" + path)).ToList();
		foreach (var www in requests)
		{
			yield return www;
		}

		var loadObjects = new List<LoadObject>();
		for (int i = 0; i < paths.Count; i++)
		{
			var www = requests[i];
			var label = kind != null ? string.Format("{0} ({1})", paths[i], kind) : paths[i];
			if (!string.IsNullOrEmpty(www.error))
				loadObjects.Add(new LoadObject(paths[i], null, label + ": " + www.error));
			else if (www.assetBundle == null || www.assetBundle.mainAsset == null)
				loadObjects.Add(new LoadObject(paths[i], null, label + ": not an asset bundle"));
			else
				loadObjects.Add(new LoadObject(paths[i], www.assetBundle.mainAsset, null));
			// 取り出したアセットは残して、バンドルは解放する（同じバンドルを次に読めるように）
			if (string.IsNullOrEmpty(www.error) && www.assetBundle != null)
				www.assetBundle.Unload(false);
			www.Dispose();
		}
		isDone = true;
		Destroy(gameObject);

		if (onLoaded != null)
			onLoaded(loadObjects);
	}
}
