/*
 * Fills one event reward cell from the reward master table, looked up by name. SetReward resolves
 * the item, feeds it to the icon's detail dialog, then sets the background, icon, name label and
 * amount. The long-press effect is turned on only for equipment. The three-argument overload also
 * shows the required points and the clear stamp. Labels, stamp and effect are null-checked and may
 * be left unassigned, but itemBg and itemIcon must be set.
 */
using UnityEngine;

public class EventRewardItemView : MonoBehaviour {
    [SerializeField]
    private UISprite itemBg;
    [SerializeField]
    private UITexture itemIcon;
    [SerializeField]
    private UILabel itemLabel;
    [SerializeField]
    private GameObject clearStamp;
    [SerializeField]
    private UILabel pointLabel;
    [SerializeField]
    private UILabel amount;
    [SerializeField]
    private InstantiateLongPressEffect longPress;

    /// <summary>
    /// イベントのリワードを生成
    /// </summary>
    public void SetReward(string rewardName)
    {
        REWARD_DATA reward = MasterDataManager.Instance.Get<RewardTable>().Get(rewardName);
        ITEM_DATA item = reward.GetItemData();
        
        // The icon's detail dialog gets the reward's initial skill level, cast to int, along with
        // the item.
        itemIcon.GetComponent<InstantiateItemDetailDialog>().SetItemData(item, (int)reward.initial_skill_level);
        this.SetItem(item, reward.amount);
        this.SetLongPressEffect(item.IsEquipment);

        if (amount != null)
        {
            amount.text = reward.amount.ToString();
        }
    }

    public void SetReward(string rewardName, int rewardPoint, int currentPoint)
    {
        this.SetReward(rewardName);
        SetPointLabel(rewardPoint);
        // The stamp is shown once currentPoint reaches rewardPoint, so 100 against 100 shows it
        // and 99 hides it.
        ShowStamp(currentPoint, rewardPoint);
    }
    /// <summary>
    /// アイテムを生成
    /// </summary>
    private void SetItem(ITEM_DATA item, int amount)
    {
        // 装備品生成の時と同じロジック
        itemBg.spriteName = Solleren.Eagle.Network.CharacterItemInfo.GetIconBackgroundSpriteName(item, false);
        ImageLoader.LoadItemIcon(item.iconPath, itemIcon);

        if (itemLabel != null)
        {
            itemLabel.text = string.Format(TextManager.GetString("EVENT_REWARD_ITEM_LABEL"), item.name, amount);
        }
    }

    /// <summary>
    /// ポイントラベルをセットする
    /// </summary>
    private void SetPointLabel(int rewardPoint)
    {
        if (pointLabel != null)
        {
            pointLabel.text = rewardPoint.ToString();
        }
    }

    /// <summary>
    /// クリアスタンプを表示するかどうかの判定
    /// </summary>
    private void ShowStamp(int currentPoint, int rewardPoint)
    {
        if (clearStamp != null)
        {
            clearStamp.SetActive(currentPoint >= rewardPoint);
        }
    }

    private void SetLongPressEffect(bool enable)
    {
        if (longPress != null)
        {
            longPress.gameObject.SetActive(enable);
        }
    }
}
