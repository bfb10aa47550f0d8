using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;
using Eagle;
using Eagle.UI;
using Solleren.Eagle.Network;

/// <summary>
/// ガチャ一台分。本体を押すと実行ダイアログを開き、引く種類のボタンでコストを確かめてガチャを実行し、結果のシーンへ渡す
/// </summary>
public class Gacha : UIBehaviour {

	// 実行したガチャの種類(GACHA_DRAW_TYPE_DATA)と引いたアイテム(List<CharacterItemInfo>)を結果のシーンへ渡すキー
	public const string sharedKeyGachaDrawTypeData = "GachaDrawTypeData";
	public const string sharedKeyGachaResultItems = "GachaResultItems";

	[SerializeField] private int gachaCode;
	[SerializeField] private int dotNo;
	[SerializeField] private string iconSpriteName;
	// ガチャ本体のボタン
	public GameObject button;
	// 1回引くボタン
	public GameObject onceButton;
	// 実行ダイアログ
	[SerializeField] private GameObject executeDialog;
	[SerializeField] private GachaPointsPanel pointPanel;
	// 献上箱ガチャの中身
	[SerializeField] private BoxGachaDetail boxGachaDetail;

	public int GachaCode { get { return gachaCode; } }
	public int DotNo { get { return dotNo; } }
	public string IconSpriteName { get { return iconSpriteName; } }
	public GachaPointsPanel PointPanel { get { return pointPanel; } }
	public GACHA_DATA GachaData { get; set; }
	public bool LoadFinished { get; private set; }
	public bool IsExcuteDialogVisible { get { return executeDialog.activeSelf; } }
	public bool Clickable { get; set; }

	public event Action<Gacha> onExecuteDialogChange;

	// 献上箱の残り(レアリティ毎)
	private List<int> boxTotal;
	private List<int> boxContents;

	private List<GACHA_DRAW_TYPE_DATA> DrawTypes {
		get {
			return MasterDataManager.Instance.Get<GachaDrawTypeTable>().All()
				.Where(d => d.master_gacha_code == gachaCode).OrderBy(d => d.draw_count).ToList();
		}
	}

	private bool IsBoxGacha {
		get { return DrawTypes.Any(d => d.cost_type == GACHA_COST_TYPE.BOX_TICKET); }
	}

	private void Start()
	{
		executeDialog.SetActive(false);
		pointPanel.gameObject.SetActive(false);
		if (IsBoxGacha) {
			GetBoxGachaStatusAsync();
		} else {
			LoadFinished = true;
		}
	}

	/// <summary> 本体を押した: 実行ダイアログを開く </summary>
	private void OnGachaButton()
	{
		if (!Clickable)
			return;
		SetExecuteDialogVisible(true);
	}

	private void OnCloseButton()
	{
		SetExecuteDialogVisible(false);
	}

	/// <summary> 1回引く </summary>
	private void OnOnceButton()
	{
		Execute(DrawTypes.FirstOrDefault());
	}

	/// <summary> まとめて引く </summary>
	private void OnElevenButton()
	{
		Execute(DrawTypes.LastOrDefault());
	}

	/// <summary> 献上箱の中身を見る </summary>
	private void OnDetailButton()
	{
		boxGachaDetail.Gacha = this;
		boxGachaDetail.Open();
	}

	/// <summary> 戻るボタン: ダイアログを開いていたら閉じて true </summary>
	public bool OnPressReturnButton()
	{
		if (!IsExcuteDialogVisible)
			return false;
		SetExecuteDialogVisible(false);
		return true;
	}

	private void SetExecuteDialogVisible(bool visible)
	{
		executeDialog.SetActive(visible);
		if (onExecuteDialogChange != null)
			onExecuteDialogChange(this);
	}

	/// <summary> 払えるか: 種類ごとのコストをユーザーの持ち分と比べる </summary>
	private static int Owned(GACHA_COST_TYPE type, UserInfo user)
	{
		switch (type) {
		case GACHA_COST_TYPE.FREE: return user.GachaPoints;
		case GACHA_COST_TYPE.CP: return user.Cp;
		case GACHA_COST_TYPE.TICKET: return user.RaidGachaTickets;
		case GACHA_COST_TYPE.BOX_TICKET: return user.BoxGachaTickets;
		}
		return 0;
	}

	private static void Pay(GACHA_DRAW_TYPE_DATA drawType, UserInfo user)
	{
		switch (drawType.cost_type) {
		case GACHA_COST_TYPE.FREE: user.GachaPoints -= drawType.cost_value; break;
		case GACHA_COST_TYPE.CP: user.Cp -= drawType.cost_value; break;
		case GACHA_COST_TYPE.TICKET: user.RaidGachaTickets -= drawType.cost_value; break;
		case GACHA_COST_TYPE.BOX_TICKET: user.BoxGachaTickets -= drawType.cost_value; break;
		}
	}

	private void Execute(GACHA_DRAW_TYPE_DATA drawType)
	{
		if (drawType == null)
			return;
		var webapi = WebAPIManager.GetInstance();
		if (Owned(drawType.cost_type, webapi.UserInfo) < drawType.cost_value) {
			YesNoDialogPanel.Open(TextManager.GetString("GACHA_NOT_ENOUGH_TITLE"), TextManager.GetString("GACHA_NOT_ENOUGH_MESSAGE"));
			return;
		}
		webapi.WebAPI.StartTask(webapi.WebAPI.Interface.GachaExecuteAsync(webapi.UserInfo.SelectedCharacterId, gachaCode, drawType.code)
			.OnComplete(t => {
				if (t.IsCompleted) {
					Pay(drawType, webapi.UserInfo);
					SharedObjectManager.Register(sharedKeyGachaDrawTypeData, drawType);
					SharedObjectManager.Register(sharedKeyGachaResultItems, t.Result.ItemList);
					SceneSelector.LoadGachaResult();
				}
			}), () => Execute(drawType), true);
	}

	/// <summary> 献上箱の残りを取得して表示する </summary>
	public void GetBoxGachaStatusAsync()
	{
		var webapi = WebAPIManager.GetInstance();
		webapi.WebAPI.StartTask(webapi.WebAPI.Interface.BoxGachaStatusAsync(webapi.UserInfo.SelectedCharacterId, gachaCode)
			.OnComplete(t => {
				if (t.IsCompleted) {
					boxTotal = t.Result.BoxTotal.ConvertAll(x => x.Value);
					boxContents = t.Result.BoxContents.ConvertAll(x => x.Value);
					UpdateBoxStatus();
					LoadFinished = true;
				}
			}), () => GetBoxGachaStatusAsync(), true);
	}

	/// <summary> 献上箱をリセットした: 中身は満タンに戻る </summary>
	public void OnResetGacha()
	{
		if (boxTotal == null)
			return;
		boxContents = new List<int>(boxTotal);
		UpdateBoxStatus();
	}

	private void UpdateBoxStatus()
	{
		foreach (var card in GetComponentsInChildren<BoxGachaRarityCard>(true)) {
			card.Set(boxContents, boxTotal);
		}
	}
}
