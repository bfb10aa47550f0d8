/*
 * Displays one owned item (name, description, count and icon) and turns its sell and use buttons
 * into confirmed requests. SetItemInfo must run before either button is pressed, because both pass
 * the stored ItemInfo to a ShopConfirmDialog spawned from the confirmDialog prefab under the 2D UI
 * camera. Only when that dialog's yes is clicked does the card raise onSellRequest or onUseRequest
 * with itself. The sale or use itself is left to whoever subscribed.
 */
using UnityEngine;
using Eagle.UI;
using Solleren.Eagle.Network;

public class InventoryItemCard : MonoBehaviour {

    public System.Action<InventoryItemCard> onSellRequest;
    public System.Action<InventoryItemCard> onUseRequest;

    [SerializeField]
    UILabel nameLabel;

    [SerializeField]
    UILabel descriptionLabel;

    [SerializeField]
    UILabel amountLabel;

    [SerializeField]
    UITexture iconTexture;

    [SerializeField]
    GameObject confirmDialog;
    public CharacterItemInfo ItemInfo { get; private set; }

    public void SetItemInfo(CharacterItemInfo info)
    {
        ItemInfo = info;

        ITEM_DATA data = info.GetItemData();
        nameLabel.text = data.name;
        descriptionLabel.text = data.description;
        amountLabel.text = info.Amount.ToString();

        ImageLoader.LoadItemIcon(data.iconPath, iconTexture);
    }

    private void OnSellButton()
    {
        GameObject dlg = UIBehaviour.LoadChildUIFromPrefab(UIBehaviour.Find2DUiCamera(), confirmDialog);
        ShopConfirmDialog comp = dlg.GetComponent<ShopConfirmDialog>();
        comp.SetItemSellInfo(ItemInfo);

        // Each press spawns a new dialog, so this handler belongs to that one dialog and fires
        // when its yes is clicked.
        comp.onYesClick += () =>
        {
            if (this.onSellRequest != null)
            {
                this.onSellRequest(this);
            }
        };
    }

    private void OnUseButton()
    {
        // スタミナが満タンの場合は使用できないようにする.
        if (WebAPIManager.GetInstance().CharacterInfo.IsStaminaMax())
        {
            // With full stamina only a yes-only warning appears, and neither a confirm dialog nor
            // a request follows.
            OpenWarningDialog(TextManager.GetString("ITEM_USE_STAMINA_IS_FULL"));
            return;
        }

        GameObject dlg = UIBehaviour.LoadChildUIFromPrefab(UIBehaviour.Find2DUiCamera(), confirmDialog);

        ShopConfirmDialog comp = dlg.GetComponent<ShopConfirmDialog>();
        comp.SetItemUseInfo(ItemInfo);

        comp.onYesClick += () =>
        {
            if (this.onUseRequest != null)
            {
                this.onUseRequest(this);
            }
        };
    }

    private void OpenWarningDialog(string message)
    {
        YesNoDialogPanel.CreateDialog(UIBehaviour.Find2DUiCamera(), message, TextManager.GetString("ITEM_SHOP_USE_TITLE"), YesNoDialogPanel.DIALOG_TYPE.YES_ONLY);
    }
}
