using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using Solleren.Eagle.Network;

/// <summary>
/// アイコンや画像をアセットサーバーから読み込み、UITexture に設定する
/// 読み込んだ画像はパスごとに覚えておき、二度目からはすぐに設定する
/// </summary>
public static class ImageLoader
{
	private const string ITEM_ICON_PATH = "Images/ItemIcons/";
	private const string ITEM_DETAIL_IMAGE_PATH = "Images/ItemDetails/";
	private const string SKILL_ICON_PATH = "Images/SkillIcons/";
	private const string BANNER_PATH = "Images/Banners/";
	private const string TRADE_SHOP_BANNER_PATH = "Images/TradeShopBanners/";

	private static Dictionary<string, Texture> cache = new Dictionary<string, Texture>();

	// 読み込み中のパスと、読み込めたら設定するテクスチャ
	private static Dictionary<string, List<UITexture>> loading = new Dictionary<string, List<UITexture>>();

	public static void LoadItemIcon(string iconPath, UITexture texture)
	{
		Load(ITEM_ICON_PATH + iconPath, texture);
	}

	public static void LoadItemDetailImage(string imagePath, UITexture texture)
	{
		Load(ITEM_DETAIL_IMAGE_PATH + imagePath, texture);
	}

	public static void LoadSkillIcon(string spriteName, UITexture texture)
	{
		Load(SKILL_ICON_PATH + spriteName, texture);
	}

	public static void LoadBannerImage(string imageName, UITexture texture)
	{
		Load(BANNER_PATH + imageName, texture);
	}

	public static void LoadTradeShopBannerImage(string imageName, UITexture texture)
	{
		Load(TRADE_SHOP_BANNER_PATH + imageName, texture);
	}

	/// <summary>
	/// 一覧に並ぶアイテムのアイコンをまとめて読み込んでおく
	/// </summary>
	public static void LoadItemIcons(List<CharacterItemInfo> items)
	{
		var paths = items.Select(item => ITEM_ICON_PATH + item.GetItemData().iconPath)
			.Distinct().Where(path => !cache.ContainsKey(path)).ToList();
		if (paths.Count == 0) {
			return;
		}
		AssetLoader.LoadAsync(paths, AssetKind.Images, delegate(List<LoadObject> loads) {
			foreach (var load in loads) {
				Store(load);
			}
		});
	}

	private static void Load(string path, UITexture texture)
	{
		if (texture == null) {
			return;
		}
		Texture cached;
		if (cache.TryGetValue(path, out cached)) {
			texture.mainTexture = cached;
			return;
		}
		List<UITexture> waiting;
		if (loading.TryGetValue(path, out waiting)) {
			waiting.Add(texture);
			return;
		}
		loading[path] = new List<UITexture> { texture };
		AssetLoader.LoadAsync(path, AssetKind.Images, delegate(LoadObject load) {
			Texture main = Store(load);
			foreach (var target in loading[path]) {
				if (main != null && target != null) {
					target.mainTexture = main;
				}
			}
			loading.Remove(path);
		});
	}

	private static Texture Store(LoadObject load)
	{
		Texture main = load.GetMainAsset() as Texture;
		if (!string.IsNullOrEmpty(load.ErrorMsg) || main == null) {
			Debug.LogWarning("[ImageLoader] " + load.ErrorMsg);
			return null;
		}
		cache[load.AssetPath] = main;
		return main;
	}
}
