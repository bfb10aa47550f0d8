using System.Collections.Generic;

/// <summary>
/// まだ解放されていないホールの解放条件を知らせるダイアログ
/// 共通の YesNoDialogPanel (OK のみ) に、ホールマスターの解放条件を 1 行ずつ並べて出す
/// 開いている間は IsOpened、戻るボタンでは Close で閉じる
/// </summary>
public class HoleUnlockInformationDialog
{
	private static YesNoDialogPanel dialog;

	public static bool IsOpened
	{
		get { return dialog != null; }
	}

	public static void Close()
	{
		NGUITools.Destroy(dialog.gameObject);
		dialog = null;
	}

	public static void Open(int holeId)
	{
		var holeTable = MasterDataManager.Instance.Get<HoleTable>();
		var hole = holeTable.Get(holeId);

		var conditions = new List<string>();
		if (hole.unlock_previous_hole_code != 0)
			conditions.Add(TextManager.Format("HOLE_UNLOCK_CONDITION_PREVIOUS_HOLE", holeTable.Get(hole.unlock_previous_hole_code).name));
		if (hole.unlock_hole_code != 0)
			conditions.Add(TextManager.Format("HOLE_UNLOCK_CONDITION_HOLE", holeTable.Get(hole.unlock_hole_code).name));
		if (hole.unlock_rank > 0)
			conditions.Add(TextManager.Format("HOLE_UNLOCK_CONDITION_RANK", hole.unlock_rank));
		if (hole.unlock_character_level > 0)
			conditions.Add(TextManager.Format("HOLE_UNLOCK_CONDITION_LEVEL", hole.unlock_character_level));
		if (hole.unlock_medal_count > 0)
			conditions.Add(TextManager.Format("HOLE_UNLOCK_CONDITION_MEDAL", hole.unlock_medal_count));
		if (hole.unlock_battle_count > 0)
			conditions.Add(TextManager.Format("HOLE_UNLOCK_CONDITION_BATTLE", hole.unlock_battle_count));

		dialog = YesNoDialogPanel.Open(TextManager.GetString("HOLE_UNLOCK_INFORMATION_TITLE"), string.Join("\n", conditions.ToArray()));
	}
}
