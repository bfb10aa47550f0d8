/*
 * Shows one billing product's price, description and icon. On the buy button it raises
 * onBuyRequest with itself straight away, with no confirm dialog. SetItemInfo must run first so
 * that Item is set.
 */
using UnityEngine;
using Solleren.Eagle.Network;
using System.Text.RegularExpressions;

public class ShopCpCard : MonoBehaviour {

    public System.Action<ShopCpCard> onBuyRequest;

    [SerializeField]
    UILabel descriptionLabel;

    [SerializeField]
    UITexture iconTexture;

    [SerializeField]
    UILabel priceLabel;

    public MasterBillingInfo Item { get; private set; }

    public void SetItemInfo(MasterBillingInfo item)
    {
        this.Item = item;

        priceLabel.text = item.StorePrice.ToString();
        // Unescape turns escape sequences stored in the description, such as \n, into real
        // characters.
        descriptionLabel.text = Regex.Unescape(item.Description);
        ImageLoader.LoadItemIcon(item.IconPath, iconTexture);
    }

    private void OnBuyButton()
    {
        if (this.onBuyRequest != null)
        {
            this.onBuyRequest(this);
        }
    }
}
