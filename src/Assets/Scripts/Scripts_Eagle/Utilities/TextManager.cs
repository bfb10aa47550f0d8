using UnityEngine;
using System;

/// <summary>
/// 表示テキスト管理
/// テキストはアセットサーバーのテキストデータアセット (TextDataAsset) から UpdateTextData で読み込む
/// 書式は KeyValueManager を参照
/// </summary>
public class TextManager : KeyValueManager {

	private static TextManager instance;

	private const string TEXT_DATA_ASSET_NAME = "TextData";

	public static TextManager Instance {
		get {
			if (instance == null) {
				var go = new GameObject("TextManager");
				instance = go.AddComponent<TextManager>();
				DontDestroyOnLoad(go);
			}
			return instance;
		}
	}

	/// <summary>
	/// キーの文字列。無ければキーをそのまま返す
	/// </summary>
	public static string GetString(string key) {
		string text;
		if (key != null && Instance.textDictionary.TryGetValue(key, out text)) {
			return text;
		}
		Debug.LogWarning("[TEXT MANAGER] Could not find string for key " + key);
		return key;
	}

	/// <summary>
	/// キーの文字列を書式として args を埋め込む
	/// </summary>
	public static string Format(string key, params object[] args) {
		return string.Format(GetString(key), args);
	}

	/// <summary>
	/// アセットサーバーからテキストデータを読み込み、辞書を更新する (読めなければリトライかタイトルへ戻るかを聞く)
	/// </summary>
	public void UpdateTextData(Action onComplete) {
		AssetLoader.LoadAsync(TEXT_DATA_ASSET_NAME, AssetKind.MasterData, (load) => {
			if (!string.IsNullOrEmpty(load.ErrorMsg)) {
				Debug.LogWarning(string.Format("[TEXT MANAGER] {0}", load.ErrorMsg));
				WebAPIManager.GetInstance().WebAPI.RetryOrTitle(() => UpdateTextData(onComplete));
				return;
			}
			var asset = load.GetMainAsset() as TextDataAsset;
			foreach (var data in asset.GetData()) {
				textDictionary[data.key] = data.value;
			}
			if (onComplete != null) {
				onComplete();
			}
		});
	}
}
