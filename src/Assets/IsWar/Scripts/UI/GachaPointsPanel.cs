/*
 * Shows the player's gacha points, CP, raid gacha tickets and box gacha tickets as plain numbers.
 * Start fills the labels once from the user info held by WebAPIManager. UpdatePoints is public, so
 * it can be called again with newer info.
 */
using UnityEngine;
using Solleren.Eagle.Network;
using Eagle.UI;

/// <summary>
/// ガチャポイントパネル
/// </summary>
public class GachaPointsPanel : MonoBehaviour {
	
	/// <summary>
	/// ガチャポイントのラベル
	/// </summary>
	[SerializeField]
	private UILabel gachaPointsLabel;

	/// <summary>
	/// CPラベル
	/// </summary>
	[SerializeField]
	private UILabel cpLabel;

	/// <summary>
	/// レイドガチャチケットラベル
	/// </summary>
	[SerializeField]
	private UILabel ticketLabel;

	/// <summary>
	/// 献上箱ガチャチケットラベル
	/// </summary>
	[SerializeField]
	private UILabel boxTicketLabel;

	private void Start() {
		UserInfo info = WebAPIManager.GetInstance().UserInfo;
		UpdatePoints(info);
	}

	/// <summary>
	/// ポイントを反映する
	/// </summary>
	public void UpdatePoints(UserInfo info) {
		// Each label is optional and a null one is skipped, so a panel can show any subset of the
		// four counts.
		if (gachaPointsLabel != null) {
			gachaPointsLabel.text = info.GachaPoints.ToString();
		}
		if (cpLabel != null) {
			cpLabel.text = info.Cp.ToString();
		}
		if (ticketLabel != null) {
			ticketLabel.text = info.RaidGachaTickets.ToString();
		}

		if (boxTicketLabel != null) {
			boxTicketLabel.text = info.BoxGachaTickets.ToString();
		}
	}
}
