using System.Collections.Generic;
using System.Linq;

/// <summary>
/// 新しく解放されたホールを知らせる NPC ウインドウ
/// 解放されたホールはまだ知らせていない一覧 (キャラクターごとの PlayerPrefs、カンマ区切り) に貯めておく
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
		PlayerPrefsManager.SetString(PlayerPrefsManager.CharacterKey.NewUnlockedHoleList, string.Join(",", ids.Select(id => id.ToString()).ToArray()));
	}
}
