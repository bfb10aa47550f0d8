/*
 * Draws one sub-slot cell: an item card created in Awake, a level label, a background and a text
 * sprite. SetBg compares the current level with the slot's opening level and shows either the open
 * state or the required level. SetDisable hides the cell, and SetItem places or clears the card.
 * SetBg reads the card's current item, so an earlier SetItem decides whether the background is
 * hidden.
 */
using UnityEngine;
using Solleren.Eagle.Network;

public class LockerSubSlot : Eagle.UI.UIBehaviour
{
    static readonly Color bgOkColor = new Color(0.827451f, 0.75686276f, 0.6745098f);
    static readonly Color bgNgColor = new Color(0.59607846f, 0.59607846f, 0.59607846f);
    static readonly Color openLvColor = new Color(0.26666668f, 0.26666668f, 0.26666668f);

    [SerializeField] GameObject itemCardPrefab;
    [SerializeField] UILabel lvLabel;
    [SerializeField] UISprite bgSpr;
    [SerializeField] UISprite textSpr;
    [SerializeField] GameObject itemCardDummy;

    /// <summary>
    /// Created once per cell and reused; SetItem with null deactivates it but does not destroy it.
    /// </summary>
    SelectableItemCard itemCard;

    void Awake()
    {
        itemCard = NGUITools.AddChild(this.gameObject, itemCardPrefab).GetComponent<SelectableItemCard>();
    }

    public void SetBg(int level, int openedLevel, ATTACH_POINT attachPoint)
    {
        lvLabel.gameObject.SetActive(true);
        bgSpr.gameObject.SetActive(true);
        textSpr.gameObject.SetActive(true);
        itemCardDummy.gameObject.SetActive(true);

        // Equal levels count as open: level 10 with openedLevel 10 shows the open state.
        if (level >= openedLevel)
        {
            lvLabel.text = string.Empty;
            bgSpr.color = bgOkColor;
            textSpr.alpha = 0.0f;
            //ItemCardが存在していてEquippedがtrueならbgを消す
            if (itemCard.ItemInfo != null && itemCard.IsEquipped())
            {
                bgSpr.alpha = 0.0f;
            }
            //アイテムを装着していない場合は
            else
            {
                bgSpr.alpha = 1.0f;
                //アクセサリーのサブスロットのみ、サブスロの空きがある場合に
                //レベルの下の＋テキストを表示するようにする。
                if (attachPoint == ATTACH_POINT.ACCESSORY)
                {
                    textSpr.alpha = 1.0f;
                    textSpr.spriteName = "Subslot text2";
                }
            }
        }
        else
        {
            // A locked slot shows the level that opens it, for example 15, with the first text
            // sprite in the locked colour.
            lvLabel.text = openedLevel.ToString();
            bgSpr.color = bgNgColor;
            textSpr.alpha = 1.0f;
            textSpr.spriteName = "Subslot text1";
            textSpr.color = openLvColor;
        }
        // Resizes the text sprite to the native size of whichever sprite was chosen above.
        textSpr.MakePixelPerfect();
    }

    public void SetDisable()
    {
        lvLabel.gameObject.SetActive(false);
        bgSpr.gameObject.SetActive(false);
        textSpr.gameObject.SetActive(false);
        itemCardDummy.gameObject.SetActive(false);

        lvLabel.text = string.Empty;
        bgSpr.color = bgNgColor;
        textSpr.alpha = 0.0f;
    }

    public void SetItem(CharacterItemInfo item)
    {
        itemCard.SetSelectableItemCard(item);
        if (item != null)
        {
            // The card has already received the item; with an item the background is hidden so
            // only the card shows.
            bgSpr.alpha = 0.0f;
        }
        else
        {
            bgSpr.alpha = 1.0f;
            itemCard.gameObject.SetActive(false);
        }

    }
}
