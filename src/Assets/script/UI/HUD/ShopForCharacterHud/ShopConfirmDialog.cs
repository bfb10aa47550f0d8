/*
 * Fills one confirmation panel for three flows (selling an item, buying a lineup item with CP, and
 * using a stamina item) and then reports the player's choice. Each Set method writes a before and
 * after pair into the same two label rows, so the gold row shows gold, CP or stamina depending on
 * the flow. The amount row shows either the held count or the storage capacity. Callers fill the
 * data first and then attach onYesClick. Yes runs that callback and then destroys the panel, while
 * No and the Android back button only destroy it.
 */
using UnityEngine;

public class ShopConfirmDialog : MonoBehaviour {

    public System.Action onYesClick;

    [SerializeField]
    BoxCollider backScreen;

    [SerializeField]
    UILabel beforeGoldLabel;

    [SerializeField]
    UILabel afterGoldLabel;

    [SerializeField]
    UILabel beforeAmountLabel;

    [SerializeField]
    UILabel afterAmountLabel;

    [SerializeField]
    UILabel messageLabel;

    [SerializeField]
    UILabel titleLabel;

    [SerializeField]
    GameObject tableRoot;

    [SerializeField]
    UILabel topTitleLabel;

    [SerializeField]
    UISprite topTitleIcon;

    [SerializeField]
    UILabel yesButtonLabel;

    [SerializeField]
    UILabel bottomTitleLabel;

    public void SetItemSellInfo(Solleren.Eagle.Network.CharacterItemInfo itemInfo)
    {
        int goldValue = WebAPIManager.GetInstance().UserInfo.Gold;
        // 処理前のゴールド量設定.
        beforeGoldLabel.text = goldValue.ToString();
        // 処理後のゴールド量設定.
        afterGoldLabel.text = (goldValue + itemInfo.GetItemData().gold / 2).ToString();

        beforeAmountLabel.text = itemInfo.Amount.ToString();
        // The count drops by one, the single unit this dialog confirms.
        afterAmountLabel.text = (itemInfo.Amount - 1).ToString();
        // タイトルテキスト設定.
        titleLabel.text = TextManager.GetString("ITEM_SHOP_SELL_TITLE");
        // メッセージテキスト設定.
        messageLabel.text = TextManager.Format("ITEM_SHOP_SELL_MESSAGE", itemInfo.GetItemData().name);
        yesButtonLabel.text = TextManager.GetString("ITEM_SHOP_SELL_BUTTON");

        topTitleLabel.gameObject.SetActive(false);
        topTitleIcon.gameObject.SetActive(true);
        topTitleIcon.spriteName = "Gold";
    }

    public void SetShopLineupInfo(ITEM_LINEUP_DATA data, Solleren.Eagle.Network.CharacterItemInfo inventoryItem)
    {
        ITEM_DATA itemData = MasterDataManager.Instance.GetItemData(data.master_item_code);

        // プレイヤーのCP.
        int cpValue = WebAPIManager.GetInstance().UserInfo.Cp;
        // プレイヤーの所持数.
        int haveAmount = inventoryItem != null ? inventoryItem.Amount : 0;

        beforeGoldLabel.text = cpValue.ToString();
        // For example, 500 CP with a price of 120 shows 380.
        afterGoldLabel.text = (cpValue - data.cp).ToString();

        // This is the same storage-extension check the shop card uses; here the amount row shows
        // storage capacity instead of the held count.
        if (itemData.resultType == 10)
        {
            titleLabel.text = TextManager.GetString("ITEM_SHOP_BUY_TITLE_STORAGE_EXTENSION");
            messageLabel.text = TextManager.Format("ITEM_SHOP_BUY_MESSAGE_STORAGE_EXTENSION", data.cp, data.amount);
            yesButtonLabel.text = TextManager.GetString("ITEM_SHOP_BUY_BUTTON_STORAGE_EXTENSION");

            int maxStorage = WebAPIManager.GetInstance().CharacterInfo.MaxStorage;
            beforeAmountLabel.text = maxStorage.ToString();
            // Max storage 50 with a lineup amount of 10 shows 50 going to 60.
            afterAmountLabel.text = (maxStorage + data.amount).ToString();

            bottomTitleLabel.text = TextManager.GetString("ITEM_SHOP_BUY_NUM_STORAGE_EXTENSION");
        }
        else
        {
            titleLabel.text = TextManager.GetString("ITEM_SHOP_BUY_TITLE");
            messageLabel.text = TextManager.Format("ITEM_SHOP_BUY_MESSAGE", data.name, data.cp);
            yesButtonLabel.text = TextManager.GetString("ITEM_SHOP_BUY_BUTTON");

            beforeAmountLabel.text = haveAmount.ToString();
            afterAmountLabel.text = (haveAmount + data.amount).ToString();
        }

        topTitleLabel.gameObject.SetActive(false);
        topTitleIcon.gameObject.SetActive(true);
        topTitleIcon.spriteName = "CP_S";
    }

    public void SetItemUseInfo(Solleren.Eagle.Network.CharacterItemInfo itemInfo)
    {
        // Only the two stamina types fill the labels; NO_EFFECT and any other type leave them as
        // the prefab set them, and only the title row is toggled below.
        switch ((Solleren.Eagle.Network.RESULT_TYPE)itemInfo.GetItemData().resultType)
        {
            case Solleren.Eagle.Network.RESULT_TYPE.NO_EFFECT:
                break;
            case Solleren.Eagle.Network.RESULT_TYPE.RESTORE_STAMINA:
            case Solleren.Eagle.Network.RESULT_TYPE.RESTORE_STAMINA_PERCENT:
                // スタミナ回復ポーション使用時のみ表示
                SetItemUseInfoAbountStaminaPotion(itemInfo);
                break;
        }

        // The use flow shows the text title instead of the currency icon, the reverse of the sell
        // and buy flows.
        topTitleLabel.gameObject.SetActive(true);
        topTitleIcon.gameObject.SetActive(false);
    }

    private void SetItemUseInfoAbountStaminaPotion(Solleren.Eagle.Network.CharacterItemInfo itemInfo)
    {
        int maxStamina = WebAPIManager.GetInstance().CharacterInfo.MaxStamina;
        int beforeStamina = WebAPIManager.GetInstance().CharacterInfo.ExpectedStamina;
        int afterStamina = 0;
        if (itemInfo.GetItemData().resultType == 1) // 固定値回復
        {
            afterStamina = beforeStamina + itemInfo.GetItemData().resultValue;
        }
        else // パーセンテージ回復
        {
            // Percentage restore is taken from max stamina and truncated: max 120 at 25 adds 30,
            // so 100 becomes 130 before the clamp.
            afterStamina = beforeStamina + (int)(maxStamina * (itemInfo.GetItemData().resultValue / 100f));
        }
        // 回復後のスタミナが上限値越えないように修正
        if (afterStamina > maxStamina)
        {
            // Continuing the example, 130 is clamped to 120.
            afterStamina = maxStamina;
        }

        // The gold row is reused here to show stamina before and after.
        beforeGoldLabel.text = beforeStamina.ToString();
        afterGoldLabel.text = afterStamina.ToString();

        beforeAmountLabel.text = itemInfo.Amount.ToString();
        afterAmountLabel.text = (itemInfo.Amount - 1).ToString();
        // タイトルテキスト設定.
        titleLabel.text = TextManager.GetString("ITEM_SHOP_USE_TITLE");
        // メッセージテキスト設定.
        messageLabel.text = TextManager.Format("ITEM_SHOP_USE_MESSAGE", itemInfo.GetItemData().name);
        yesButtonLabel.text = TextManager.GetString("ITEM_SHOP_USE_BUTTON");
        topTitleLabel.text = TextManager.GetString("ITEM_SHOP_STAMINA_LABEL");
    }

    private void OnYesClick()
    {
        // The callback runs before the destroy, so it still sees the panel alive.
        if (onYesClick != null)
        {
            onYesClick();
        }

        // 自分自身を削除
        NGUITools.Destroy(gameObject);
    }

    private void OnNoClick()
    {
        // 自分自身を削除
        NGUITools.Destroy(gameObject);
    }

	public void OnAndroidBackButton(AndroidBackListener listener) {
		// Marks the back event as handled and closes as No, so onYesClick is not called.
		listener.EventReceived = true;
		OnNoClick ();
	}
}
