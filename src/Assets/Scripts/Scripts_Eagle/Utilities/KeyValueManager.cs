using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// キーと値の組を持つマネージャーの基底 (UrlManager, TextManager)
/// 
/// テキストファイルの書式: 1 行に 1 組、"KEY=VALUE"
///  - KEY は最初の '=' までで前後の空白を除く。VALUE は残り全部 (値の中の '=' はそのまま)
///  - 空行と '#' で始まる行は読み飛ばす
///  - VALUE 中の "\n" は改行になる
///  - 同じ KEY が再び出てきたら後のものが勝つ
/// </summary>
public class KeyValueManager : MonoBehaviour {

	public Dictionary<string, string> textDictionary = new Dictionary<string, string>();

	/// <summary>
	/// Resources の TextAsset (path は拡張子なし) を読み込んで辞書に加える
	/// </summary>
	public void LoadTextFile(string path) {
		var asset = Resources.Load(path, typeof(TextAsset)) as TextAsset;
		if (asset == null || string.IsNullOrEmpty(asset.text)) {
			Debug.LogWarning("[KEY VALUE] Could not load text file " + path);
			return;
		}
		foreach (var rawLine in asset.text.Split('\n')) {
			var line = rawLine.TrimEnd('\r');
			if (line.Trim().Length == 0 || line.TrimStart().StartsWith("#")) {
				continue;
			}
			int separator = line.IndexOf('=');
			if (separator <= 0) {
				Debug.LogWarning("[KEY VALUE] Invalid line: " + line);
				continue;
			}
			var key = line.Substring(0, separator).Trim();
			textDictionary[key] = line.Substring(separator + 1).Replace("\\n", "\n");
		}
	}
}
