/*
 * Picks the single- or dual-price layout for a card. When either price is zero, the single layout
 * shows the nonzero currency's icon; when both are nonzero, the dual layout shows both. Objects
 * are only switched on, never off, so they must start inactive.
 */
using UnityEngine;

public class TradeShopItemCardPrice : MonoBehaviour
{

	public TRADE_SHOP_LINEUP_DATA Data {get; private set;}

	// single price
	[SerializeField]
	GameObject singlePriceGold;
	[SerializeField]
	GameObject singlePricePlatinum;
	[SerializeField]
	UILabel singleGoldTeeLabel;
	[SerializeField]
	UILabel singlePlatinumTeeLabel;

	// dual price
	[SerializeField]
	UILabel dualGoldTeeLabel;
	[SerializeField]
	UILabel dualPlatinumTeeLabel;

	// switcher
	[SerializeField]
	GameObject singlePriceRoot;
	[SerializeField]
	GameObject dualPriceRoot;

	public void SetPrice(TRADE_SHOP_LINEUP_DATA data)
	{
		if (data.ep == 0 || data.rare_ep == 0) { // single price
			this.singleGoldTeeLabel.text = data.ep.ToString();
			this.singlePlatinumTeeLabel.text = data.rare_ep.ToString();
			// When both prices are zero, ep == 0 selects the platinum icon with a price of 0.
			if (data.ep == 0) { // display is platinum icon
				this.singlePricePlatinum.SetActive(true);
			} else { // display is gold icon
				this.singlePriceGold.SetActive(true);
			}
			this.singlePriceRoot.SetActive(true);
		} else { // dual price
			this.dualGoldTeeLabel.text = data.ep.ToString();
			this.dualPlatinumTeeLabel.text = data.rare_ep.ToString();
			this.dualPriceRoot.SetActive(true);
		}
	}
}
