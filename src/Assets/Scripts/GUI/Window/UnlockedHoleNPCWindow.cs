using System;
using System.Collections.Generic;
using System.Linq;
using Solleren.Eagle.Network;

/// <summary>
/// 新しく解放されたホールを知らせる NPC ウインドウ
/// 解放されたホールはまだ知らせていない一覧 (キャラクターごとの PlayerPrefs、カンマ区切り) に貯めておき、
/// ShowWindow でそのホールの解放 NPC ウインドウ (HOLE_DATA.unlock_npc_window) を 1 つずつ出す
/// </summary>
public class UnlockedHoleNPCWindow
{
	private static List<int> LoadUnlockedHoleIds()
	{
		var text = PlayerPrefsManager.GetString(PlayerPrefsManager.CharacterKey.NewUnlockedHoleList);
		if (string.IsNullOrEmpty(text))
		{
			return new List<int>();
		}
		return text.Split(',').Select(int.Parse).ToList();
	}

	/// <summary>
	/// 解放されたホールを、まだ知らせていない一覧に加える
	/// </summary>
	public static void AddUnlockedHoleId(int holeId)
	{
		var ids = LoadUnlockedHoleIds();
		if (ids.Contains(holeId))
		{
			return;
		}
		ids.Add(holeId);
		SaveUnlockedHoleIds(ids);
	}

	private static void SaveUnlockedHoleIds(List<int> ids)
	{
		PlayerPrefsManager.SetString(PlayerPrefsManager.CharacterKey.NewUnlockedHoleList, string.Join(",", ids.Select(id => id.ToString()).ToArray()));
	}

	/// <summary>
	/// まだ知らせていない解放ホールを、通常・ハードの順にすべて知らせる
	/// </summary>
	public static void ShowWindow()
	{
		ShowWindow(HOLE_CATEGORY.NORMAL, () => ShowWindow(HOLE_CATEGORY.HARD, null));
	}

	/// <summary>
	/// まだ知らせていない解放ホールのうち category のものを 1 つずつ知らせ、知らせ終わったら next を呼ぶ
	/// </summary>
	public static void ShowWindow(HOLE_CATEGORY category, Action next)
	{
		var table = MasterDataManager.Instance.Get<HoleTable>();
		var ids = LoadUnlockedHoleIds();
		int holeId = ids.FirstOrDefault(id => table.Get(id).category == category);
		if (holeId == 0)
		{
			if (next != null)
			{
				next();
			}
			return;
		}
		ids.Remove(holeId);
		SaveUnlockedHoleIds(ids);

		int windowId = table.Get(holeId).unlock_npc_window;
		if (windowId == 0)
		{
			ShowWindow(category, next);
			return;
		}
		CommonNPCWindow.Open(windowId).OnClose += () => ShowWindow(category, next);
	}
}
