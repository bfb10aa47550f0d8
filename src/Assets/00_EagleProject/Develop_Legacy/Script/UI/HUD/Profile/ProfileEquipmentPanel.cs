/*
 * Shows a character's equipment on the profile across seven slots: head, upper body, lower body,
 * hands, feet, club and accessory. SetInfo fills the item cards first and then each slot's
 * background from the same equipment info and the character level. For each slot, a main item card
 * is loaded under the slot's root object, and the four sub items go into inspector-assigned cards
 * at indices 1 to 4 of that slot's array.
 */
using Solleren.Eagle.Network;
using Eagle.UI;
using UnityEngine;

public class ProfileEquipmentPanel : UIBehaviour
{
    #region Set root
    /// <summary>
    /// Root objects under which each slot's main item card is loaded.
    /// </summary>
    [SerializeField] private GameObject headSet;
    [SerializeField] private GameObject upperBodySet;
    [SerializeField] private GameObject lowerBodySet;
    [SerializeField] private GameObject handsSet;
    [SerializeField] private GameObject feetSet;
    [SerializeField] private GameObject clubSet;
    [SerializeField] private GameObject accessorySet;
    #endregion

    #region EquipmentBG
    /// <summary>
    /// One background per slot, set up from that slot's equipment info and the character level.
    /// </summary>
    [SerializeField] private EquipmentCardBG headItemBg;
    [SerializeField] private EquipmentCardBG upperBodyItemBg;
    [SerializeField] private EquipmentCardBG lowerBodyItemBg;
    [SerializeField] private EquipmentCardBG handsItemBg;
    [SerializeField] private EquipmentCardBG feetItemBg;
    [SerializeField] private EquipmentCardBG clubItemBg;
    [SerializeField] private EquipmentCardBG accessoryItemBg;
    #endregion

    #region Item Card
    /// <summary>
    /// Five cards per slot; SetItemInfo writes only indices 1 to 4 and leaves index 0 untouched.
    /// </summary>
    [SerializeField]
    private SelectableItemCard[] headItemCards = new SelectableItemCard[5];
    [SerializeField]
    private SelectableItemCard[] upperBodyItemCards = new SelectableItemCard[5];
    [SerializeField]
    private SelectableItemCard[] lowerBodyItemCards = new SelectableItemCard[5];
    [SerializeField]
    private SelectableItemCard[] handsItemCards = new SelectableItemCard[5];
    [SerializeField]
    private SelectableItemCard[] feetItemCards = new SelectableItemCard[5];
    [SerializeField]
    private SelectableItemCard[] clubItemCards = new SelectableItemCard[5];
    [SerializeField]
    private SelectableItemCard[] accessoryItemCards = new SelectableItemCard[5];
    #endregion

    /// <summary>
    /// Cards are set before backgrounds; both read the same equipment info.
    /// </summary>
    public void SetInfo(CharacterEquipmentInfo characterEquipmentInfo, int characterLevel)
    {
        // カードの表示
        SetItemInfo(characterEquipmentInfo);

        // 背景の表示
        SetBG(characterEquipmentInfo, characterLevel);
    }

    /// <summary> 各アイテムの情報を設定 /// </summary>
    public void SetItemInfo(CharacterEquipmentInfo equipmentInfo)
    {
        // メインカードの設定
        CreateMainItemCard(headSet.transform, equipmentInfo.Head.MainCharacterItem);
        CreateMainItemCard(upperBodySet.transform, equipmentInfo.UpperBody.MainCharacterItem);
        CreateMainItemCard(lowerBodySet.transform, equipmentInfo.LowerBody.MainCharacterItem);
        CreateMainItemCard(handsSet.transform, equipmentInfo.Hands.MainCharacterItem);
        CreateMainItemCard(feetSet.transform, equipmentInfo.Feet.MainCharacterItem);
        CreateMainItemCard(clubSet.transform, equipmentInfo.Club.MainCharacterItem);
        CreateMainItemCard(accessorySet.transform, equipmentInfo.Accessory.MainCharacterItem);

        // サブカードの設定
        for (int i = 0; i < 4; i++)
        {
            // Sub item i goes to card i + 1, so each SubCharacterItems list needs at least four
            // entries and each card array at least five, or the indexing throws.
            headItemCards[i + 1].SetSelectableSubItemCard(equipmentInfo.Head.SubCharacterItems[i]);
            upperBodyItemCards[i + 1].SetSelectableSubItemCard(equipmentInfo.UpperBody.SubCharacterItems[i]);
            lowerBodyItemCards[i + 1].SetSelectableSubItemCard(equipmentInfo.LowerBody.SubCharacterItems[i]);
            handsItemCards[i + 1].SetSelectableSubItemCard(equipmentInfo.Hands.SubCharacterItems[i]);
            feetItemCards[i + 1].SetSelectableSubItemCard(equipmentInfo.Feet.SubCharacterItems[i]);
            clubItemCards[i + 1].SetSelectableSubItemCard(equipmentInfo.Club.SubCharacterItems[i]);
            accessoryItemCards[i + 1].SetSelectableSubItemCard(equipmentInfo.Accessory.SubCharacterItems[i]);
        }
    }

    /// <summary> 各アイテムの背景を設定 /// </summary>
    public void SetBG(CharacterEquipmentInfo equipmentInfo, int characterLevel)
    {
        // アイテム背景の更新
        headItemBg.SetUp(equipmentInfo.Head, characterLevel);
        upperBodyItemBg.SetUp(equipmentInfo.UpperBody, characterLevel);
        lowerBodyItemBg.SetUp(equipmentInfo.LowerBody, characterLevel);
        handsItemBg.SetUp(equipmentInfo.Hands, characterLevel);
        feetItemBg.SetUp(equipmentInfo.Feet, characterLevel);
        clubItemBg.SetUp(equipmentInfo.Club, characterLevel);
        accessoryItemBg.SetUp(equipmentInfo.Accessory, characterLevel);
    }

    /// <summary> メインアイテムカードの作成 /// </summary>
    /// <param name="parent"> アイテムカードを作成する親のオブジェクト </param>
    /// <param name="info"> メインアイテムの情報 </param>
    private void CreateMainItemCard(Transform parent, CharacterItemInfo info)
    {
        // Each call loads a card from the shared Item Card path under parent, and nothing here
        // removes a card from an earlier call.
        GameObject cardObj = LoadChildUIFromPath(parent, "UIs/Shareds/Item Card");
        var card = cardObj.GetComponent<SelectableItemCard>();

        // Fixed local offset of the main card inside its slot root.
        card.gameObject.transform.localPosition = new Vector3(125f, 0f, -10f);

        card.SetSelectableItemCardOnProfile(info);
    }
}
