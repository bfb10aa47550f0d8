/*
 * Shows one CP shop lineup entry and, on buy, opens a ShopConfirmDialog filled from the lineup
 * data and the player's held entry; onBuyRequest fires with the card only after yes.
 * SetItemLineupInfo stores the lineup data that UpdateInfo and the buy handler both read, so it
 * must be called first. UpdateInfo can be called again later to refresh the held entry and the
 * storage text.
 */
using UnityEngine;
using Eagle.UI;

public class ShopItemCard : MonoBehaviour
{

    public System.Action<ShopItemCard> onBuyRequest;

    [SerializeField]
    GameObject bonusBaloonRoot;

    [SerializeField]
    UILabel nameLabel;

    [SerializeField]
    UILabel descriptionLabel;

    [SerializeField]
    UITexture iconTexture;

    [SerializeField]
    UILabel priceLabel;

    [SerializeField]
    GameObject confirmDialog;

    [SerializeField] UIButton button;

    public ITEM_LINEUP_DATA data { get; private set; }

    public Solleren.Eagle.Network.CharacterItemInfo inventoryItem { get; set; }

    public void SetItemLineupInfo(ITEM_LINEUP_DATA data, Solleren.Eagle.Network.CharacterItemInfo inventoryItem)
    {
        this.data = data;
        bonusBaloonRoot.SetActive(false);
        UpdateInfo(inventoryItem);
    }

    public void UpdateInfo(Solleren.Eagle.Network.CharacterItemInfo inventoryItem)
    {
        // An unknown master item code returns before anything is set, so inventoryItem and the
        // labels keep their previous values.
        ITEM_DATA itemData = MasterDataManager.Instance.GetItemData(data.master_item_code);
        if (itemData == null)
        {
            return;
        }

        this.inventoryItem = inventoryItem;

        nameLabel.text = data.name;
        // The description is reset from the lineup data on each call so the appended storage text
        // does not pile up.
        descriptionLabel.text = data.description;

        // ストレージ拡張枠
        if (itemData.resultType == 10)
        {
            int buyableStorage = WebAPIManager.GetInstance().CharacterInfo.BuyableStorage;
            // Number of purchases still possible, rounded up: 25 buyable slots at 10 per purchase
            // gives 3.
            int capacity = (int)System.Math.Ceiling((float)buyableStorage / (float)data.amount);
            if (buyableStorage > 0)
            {
                descriptionLabel.text += TextManager.Format("ITEM_SHOP_STORAGE_EXTENSION_DESCRIPTION", capacity);
            }
            else
            {
                descriptionLabel.text += TextManager.Format("ITEM_SHOP_STORAGE_EXTENSION_CANT_BUY_DESCRIPTION", capacity);
                // 購入できなくする
                this.button.isEnabled = false;
                UIWidget[] wigets = button.GetComponentsInChildren<UIWidget>();
                foreach (UIWidget i in wigets)
                {
                    i.color = Color.gray;
                }
            }
        }

        priceLabel.text = data.cp.ToString();

        ImageLoader.LoadItemIcon(itemData.iconPath, iconTexture);
    }

    private void OnBuyButton()
    {
        GameObject dlg = UIBehaviour.LoadChildUIFromPrefab(UIBehaviour.Find2DUiCamera(), confirmDialog);
        ShopConfirmDialog comp = dlg.GetComponent<ShopConfirmDialog>();
        // Passes the held entry last stored by SetItemLineupInfo, UpdateInfo or the public setter.
        comp.SetShopLineupInfo(data, inventoryItem);

        comp.onYesClick += () =>
        {
            if (this.onBuyRequest != null)
            {
                this.onBuyRequest(this);
            }
        };
    }
}
