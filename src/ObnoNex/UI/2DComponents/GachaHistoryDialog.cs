using UnityEngine;
using System;
using System.Collections.Generic;
using Eagle;
using Eagle.UI;
using Solleren.Eagle.Network;

/// <summary>
/// ガチャ履歴ダイアログ。ListGachaLog の1ページ分を、日時・引いた種類・アイテム名の行で出す
/// </summary>
public class GachaHistoryDialog : UIBehaviour {

	[SerializeField] private GameObject rowPrefab;
	[SerializeField] private UITable table;
	[SerializeField] private UILabel pageNumberLabel;
	[SerializeField] private string rowFormat = "{0:MM/dd HH:mm}  {1}  {2}";

	private List<GameObject> rows = new List<GameObject>();
	private int currentPage = 1;
	private int maxPage = 1;
	private bool shown;

	private void Awake()
	{
		// 履歴を取得するまでは閉じている
		if (!shown)
			gameObject.SetActive(false);
	}

	public void GetGachaHistory(int page)
	{
		var webapi = WebAPIManager.GetInstance();
		webapi.WebAPI.StartTask(webapi.WebAPI.Interface.ListGachaLogAsync(webapi.UserInfo.SelectedCharacterId, page)
			.OnComplete(t => {
				if (t.IsCompleted) {
					currentPage = page;
					maxPage = Math.Max(t.Result.Pages, 1);
					Show(t.Result.GachaLog);
				}
			}), () => GetGachaHistory(page), true);
	}

	private void Show(List<GachaLogInfo> logs)
	{
		shown = true;
		gameObject.SetActive(true);
		rows.ForEach(row => NGUITools.Destroy(row));
		rows.Clear();
		var drawTypes = MasterDataManager.Instance.Get<GachaDrawTypeTable>();
		foreach (var log in logs) {
			var row = LoadChildUIFromPrefab(table.transform, rowPrefab);
			var drawType = drawTypes.Get(log.MasterGachaDrawTypeCode);
			var item = MasterDataManager.Instance.GetItemData(log.MasterItemCode);
			row.GetComponent<UILabel>().text = string.Format(rowFormat, DateTime.Parse(log.CreatedAt),
				drawType != null ? drawType.gacha_type_name : string.Empty, item != null ? item.name : string.Empty);
			rows.Add(row);
		}
		table.Reposition();
		pageNumberLabel.text = string.Format("{0}/{1}", currentPage, maxPage);
	}

	private void OnNextButton()
	{
		GetGachaHistory(currentPage < maxPage ? currentPage + 1 : 1);
	}

	private void OnBackButton()
	{
		GetGachaHistory(currentPage > 1 ? currentPage - 1 : maxPage);
	}

	private void OnCloseButton()
	{
		gameObject.SetActive(false);
	}
}
