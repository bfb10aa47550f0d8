using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// ホールセットの各ホールの詳細 (名前・パー・距離) を一覧で出す画面
/// 閉じるボタンで自分を消す
/// </summary>
public class HoleDetailHUD : MonoBehaviour
{
	[SerializeField]
	private UILabel titleLabel;
	[SerializeField]
	private UILabel holeListLabel;

	public void SetHoleSetData(HOLE_SET_DATA holeSetData)
	{
		titleLabel.text = holeSetData.set_name;

		var lines = new List<string>();
		var holeTable = MasterDataManager.Instance.Get<HoleTable>();
		foreach (int holeCode in holeSetData.master_hole_code)
		{
			if (holeCode == 0) break;
			HOLE_DATA hole = holeTable.Get(holeCode);
			lines.Add(TextManager.Format("HOLE_DETAIL_LINE_FORMAT", hole.name, hole.par, hole.distance));
		}
		holeListLabel.text = string.Join("\n", lines.ToArray());
	}

	private void OnCloseButton()
	{
		NGUITools.Destroy(gameObject);
	}
}
