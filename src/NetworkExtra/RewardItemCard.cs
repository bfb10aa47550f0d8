/*
 * Fills a plain item reward card with its amount, name, description and icon; RewardDetailRoot
 * uses it for every reward that does not get an equipment card.
 */
using Solleren.Eagle.Network;
using UnityEngine;

public class RewardItemCard : MonoBehaviour
{
    [SerializeField]
    private UILabel amountLabel;
    [SerializeField]
    private UILabel nameLabel;
    [SerializeField]
    private UILabel detailLabel;
    [SerializeField]
    private UITexture itemIcon;

    public void SetInfo(ITEM_DATA itemData, int amount)
    {
        this.amountLabel.text = amount.ToString();
        this.nameLabel.text = itemData.name;
        this.detailLabel.text = itemData.description;
        ImageLoader.LoadItemIcon(itemData.iconPath, this.itemIcon);
    }
}
