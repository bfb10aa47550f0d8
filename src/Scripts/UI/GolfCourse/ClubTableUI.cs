using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// クラブ選択テーブル
/// プレイヤーのクラブセットをボタンで並べ、押されたクラブをコントローラーに選ばせる
/// </summary>
public class ClubTableUI : MonoBehaviour
{
	[Tooltip("クラブテーブルのボタンのプレハブ")]
	[SerializeField]
	private GameObject clubButtonPrefab;

	private GolfCourseController controller;

	private UIGrid grid;

	private SpringPanel spring;

	private List<ClubSelectButton> buttons = new List<ClubSelectButton>();

	void Awake()
	{
		controller = GameObject.Find("Controller").GetComponent<GolfCourseController>();
		grid = transform.GetComponentInChildren<UIGrid>();
		spring = transform.GetComponentInChildren<SpringPanel>();
		gameObject.SetActive(false);
	}

	public void ShowClubTable(GolfPlayer player)
	{
		gameObject.SetActive(true);
		foreach (var b in buttons) {
			b.transform.parent = null;
			Destroy(b.gameObject);
		}
		buttons.Clear();

		// 地面によっては使えないクラブ（ティー以外のウッド）を除く
		bool excludeWood = !player.GolfBall.IsOnTee();
		foreach (var club in player.ClubSet.GetList(false, excludeWood)) {
			GameObject g = NGUITools.AddChild(grid.gameObject, clubButtonPrefab);
			g.name = club.Club.ToString();
			ClubSelectButton button = g.GetComponent<ClubSelectButton>();
			button.GolfClub = club.Club;
			button.onClick += OnClickClubButton;
			buttons.Add(button);
		}
		grid.Reposition();
	}

	private void OnClickClubButton(ClubSelectButton button)
	{
		controller.SelectClub(button.GolfClub);
		gameObject.SetActive(false);
	}

	public void StopScroll()
	{
		spring.strength = 100;
	}

	public bool IsScroll()
	{
		return spring != null && spring.enabled;
	}
}
