using UnityEngine;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// カーブ選択テーブル（CurveTypeSelectButton の ShowCurveTypeTable で開く）
/// プレイヤーのコントロールで使えるカーブを種類ごとに一番高いレベルでボタン（CurveTypeSelectReceiver）に並べ、押されたカーブをコントローラーに選ばせる
/// </summary>
public class CurveTypeTableUI : MonoBehaviour
{
	[Tooltip("カーブテーブルのボタンのプレハブ")]
	[SerializeField]
	private GameObject curveButtonPrefab;

	private GolfCourseController controller;

	private UIGrid grid;

	private List<CurveTypeSelectReceiver> receivers = new List<CurveTypeSelectReceiver>();

	void Awake()
	{
		controller = GameObject.Find("Controller").GetComponent<GolfCourseController>();
		grid = transform.GetComponentInChildren<UIGrid>();
		gameObject.SetActive(false);
	}

	public void ShowCurveTypeTable(GolfPlayer player)
	{
		gameObject.SetActive(true);
		foreach (var r in receivers) {
			r.transform.parent = null;
			Destroy(r.gameObject);
		}
		receivers.Clear();

		var curves = MasterDataManager.Instance.Get<ShotCurveTable>().All().Where(c => c.IsAllowed(player.Control))
			.GroupBy(c => c.shotType).Select(g => g.OrderBy(c => c.level).Last());
		foreach (var curve in curves) {
			GameObject g = NGUITools.AddChild(grid.gameObject, curveButtonPrefab);
			g.name = curve.Name;
			CurveTypeSelectReceiver r = g.GetComponent<CurveTypeSelectReceiver>();
			r.selectIndex = receivers.Count;
			r.ShotCurveType = curve;
			receivers.Add(r);
		}
		grid.Reposition();
	}

	// ボタンが押された（CurveTypeSelectReceiver から）
	private void OnClickTableButton(int selectIndex)
	{
		controller.SelectCurve(receivers[selectIndex].ShotCurveType);
		gameObject.SetActive(false);
	}
}
