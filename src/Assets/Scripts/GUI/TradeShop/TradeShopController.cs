using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using Solleren.Eagle.Network;

/// <summary>
/// 交換ショップ: ラインナップタイプごとのモードの切り替えと交換のリクエスト
/// </summary>
public class TradeShopController : MonoBehaviour {

	// TRADE_SHOP_LINEUP_DATA.lineup_type の値
	public enum Mode {
		dailyWeekly = 0,
		normal,
		limited,
	}

	[SerializeField]
	TradeShopHUD hud;

	Mode mode = Mode.normal;
	List<int> tradeLogs = new List<int>();

	void Start()
	{
		this.hud.UpdateHeader(WebAPIManager.GetInstance().UserInfo);
		var manager = WebAPIManager.GetInstance();
		var task = manager.WebAPI.Interface.ListTradeShopLogAsync(manager.UserInfo.SelectedCharacterId)
			.OnComplete(t => {
				if (t.IsCompleted) {
					this.tradeLogs = t.Result.TransactionLogs.Where(code => code.HasValue).Select(code => code.Value).ToList();
					this.SwitchMode(this.mode);
					if (Eagle.SceneSelector.NowLoading()) {
						Eagle.SceneSelector.CloseNowLoading();
					}
				}
			});
		manager.WebAPI.StartTask(task, this.Start);
	}

	List<TRADE_SHOP_LINEUP_DATA> Lineups(Mode mode)
	{
		return MasterDataManager.Instance.Get<TradeShopLineupTable>().All()
			.Where(data => data.lineup_type == (int)mode)
			.OrderBy(data => data.lineup_order).ToList();
	}

	void SwitchMode(Mode mode, TRADE_SHOP_LINEUP_DATA jumpTarget = null)
	{
		this.mode = mode;
		this.hud.SwitchMode(mode, this.Lineups(mode), this.tradeLogs, jumpTarget);
	}

	void OnDailyWeeklyButtonClick()
	{
		this.SwitchMode(Mode.dailyWeekly);
	}

	void OnNormalButtonClick()
	{
		this.SwitchMode(Mode.normal);
	}

	void OnLimitedButtonClick()
	{
		this.SwitchMode(Mode.limited);
	}

	public void JumpLineup(int lineupCode)
	{
		var target = MasterDataManager.Instance.Get<TradeShopLineupTable>().Get(lineupCode);
		if (target != null) {
			this.SwitchMode((Mode)target.lineup_type, target);
		}
	}

	public void RequestTradeItem(TradeShopItemCard card)
	{
		var data = card.Data;
		var user = WebAPIManager.GetInstance().UserInfo;
		if (user.Ep < data.ep || user.RareEp < data.rare_ep) {
			YesNoDialogPanel.CreateDialog(this.hud.transform,
				TextManager.GetString("TRADE_SHOP_NOT_ENOUGH_MESSAGE"),
				TextManager.GetString("TRADE_SHOP_NOT_CONFIRM_TITLE"),
				YesNoDialogPanel.DIALOG_TYPE.YES_ONLY);
			return;
		}
		CharacterItemInfo.LoadItems(items => {
			int havingCount = items.FindAll(item => item.MasterItemCode == data.master_item_code).Sum(item => item.Amount);
			this.hud.ShowConfirmDialog(data, havingCount, () => this.BuyTradeItem(data));
		});
	}

	void BuyTradeItem(TRADE_SHOP_LINEUP_DATA data)
	{
		var manager = WebAPIManager.GetInstance();
		var task = manager.WebAPI.Interface.BuyTradeShopAsync(manager.UserInfo.SelectedCharacterId, data.code)
			.OnComplete(t => {
				if (t.IsCompleted) {
					manager.UserInfo = t.Result.UserInfo;
					this.tradeLogs.Add(data.code);
					this.hud.UpdateHeader(manager.UserInfo);
					this.SwitchMode(this.mode);
				}
			});
		manager.WebAPI.StartTask(task, () => this.BuyTradeItem(data));
	}
}
