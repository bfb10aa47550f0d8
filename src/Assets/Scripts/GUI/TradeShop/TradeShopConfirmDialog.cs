/*
 * Shows a confirmation popup for one trade-shop purchase. It fills before/after labels for the
 * owned count and for the gold and platinum balances, using the lineup entry and the current user
 * info. A caller assigns onYesClick before calling Show. The yes handler runs that callback and
 * then hides the dialog, while the no handler and the Android back button only hide it.
 */
using UnityEngine;

public class TradeShopConfirmDialog : MonoBehaviour
{
	[SerializeField]
	UILabel messageLabel;

	[SerializeField]
	UILabel titleLabel;

	[SerializeField]
	GameObject topBackgroundRoot;

	[SerializeField]
	UISprite topBackgroundChangeIcon;

	[SerializeField]
	GameObject topLabelRoot;

	[SerializeField]
	UILabel beforeLabel1;

	[SerializeField]
	UILabel afterLabe1;

	[SerializeField]
	UILabel beforeLabel2;

	[SerializeField]
	UILabel afterLabe2;

	[SerializeField]
	UILabel beforeHavingLabel;

	[SerializeField]
	UILabel afterHavingLabel;

	[SerializeField]
	TweenScale tween;

	public System.Action onYesClick;

	/// <summary>
	/// Sprite names put on topBackgroundChangeIcon in the single-currency layout, so the icon shows
	/// which currency the one label pair refers to.
	/// </summary>
	const string epIconSpriteName = "GoldTee Icon";
	const string rareEpIconSpriteName = "PlatinumTee Icon";

	/// <summary>
	/// After values are plain sums and differences with no clamping. For example, owning 3 with
	/// amount 2 shows 3 → 5, and Ep 500 with ep 120 shows 500 → 380.
	/// </summary>
	public void Show(TRADE_SHOP_LINEUP_DATA data, int havingCount)
	{
		this.gameObject.SetActive (true);
		// Resetting before Play makes the open animation start from its first frame every time the
		// dialog is shown again.
		this.tween.ResetToBeginning ();
		this.tween.Play (true);

		beforeHavingLabel.text = havingCount.ToString ();
		afterHavingLabel.text = (havingCount + data.amount).ToString ();

		Solleren.Eagle.Network.UserInfo info = WebAPIManager.GetInstance ().UserInfo;
		// Both prices positive selects the dual layout: label pair 1 carries platinum (RareEp) and
		// pair 2 carries gold (Ep).
		if (data.rare_ep > 0 && data.ep > 0) { // double price
			this.topBackgroundRoot.SetActive (true);
			this.topBackgroundChangeIcon.gameObject.SetActive (false);
			this.topLabelRoot.SetActive (true);
			this.beforeLabel1.text = info.RareEp.ToString ();
			this.afterLabe1.text = (info.RareEp - data.rare_ep).ToString ();

			this.beforeLabel2.text = info.Ep.ToString ();
			this.afterLabe2.text = (info.Ep - data.ep).ToString ();

			messageLabel.text = TextManager.Format ("TRADE_SHOP_NOT_CONFIRM_MESSAGE1", data.name, data.ep, data.rare_ep);
		} else {
			// The single-currency layout uses only label pair 2, and the change icon tells which
			// currency it holds.
			this.topBackgroundRoot.SetActive (false);
			this.topBackgroundChangeIcon.gameObject.SetActive (true);
			this.topLabelRoot.SetActive (false);
			// Any entry whose ep is not positive takes the platinum branch, including one where
			// both prices are zero.
			if (data.ep > 0) { // gold price
				this.topBackgroundChangeIcon.spriteName = epIconSpriteName;
				this.beforeLabel2.text = info.Ep.ToString ();
				this.afterLabe2.text = (info.Ep - data.ep).ToString ();
				messageLabel.text = TextManager.Format ("TRADE_SHOP_NOT_CONFIRM_MESSAGE_EP", data.name, data.ep);
			} else { // platinum price
				this.topBackgroundChangeIcon.spriteName = rareEpIconSpriteName;
				this.beforeLabel2.text = info.RareEp.ToString ();
				this.afterLabe2.text = (info.RareEp - data.rare_ep).ToString ();
				messageLabel.text = TextManager.Format ("TRADE_SHOP_NOT_CONFIRM_MESSAGE_RARE_EP", data.name, data.rare_ep);
			}
		}


		this.titleLabel.text = TextManager.GetString ("TRADE_SHOP_NOT_CONFIRM_TITLE");
	}

	void OnYesClick()
	{
		// With no callback assigned, a yes click does nothing and the dialog stays open.
		if (onYesClick != null) {
			onYesClick ();
			this.gameObject.SetActive (false);
		}
	}

	void OnNoClick()
	{
		this.gameObject.SetActive (false);
	}

	public void OnAndroidBackButton(AndroidBackListener listener)
	{
		// Setting EventReceived before closing reports the back press to the listener as handled.
		listener.EventReceived = true;
		OnNoClick ();
	}
}
