using UnityEngine;
using Solleren.Eagle.Network;

/// <summary>
/// ロッカーのメニュー画面のロジック
/// </summary>
public class LockerMainMenuPanel : Eagle.UI.UIBehaviour
{
    [SerializeField] LockerMainMenuParts topsParts;
    [SerializeField] LockerMainMenuParts bottomParts;
    [SerializeField] LockerMainMenuParts headParts;
    [SerializeField] LockerMainMenuParts handParts;
    [SerializeField] LockerMainMenuParts shoesParts;
    [SerializeField] LockerMainMenuParts clubParts;
    [SerializeField] LockerMainMenuParts acceParts;

    public void SetBgMode(bool isMain)
    {
        topsParts.SetBgMode(isMain, ATTACH_POINT.UPPER_BODY);
        bottomParts.SetBgMode(isMain, ATTACH_POINT.LOWER_BODY);
        headParts.SetBgMode(isMain, ATTACH_POINT.HEAD);
        handParts.SetBgMode(isMain, ATTACH_POINT.HANDS);
        shoesParts.SetBgMode(isMain, ATTACH_POINT.FEET);
        clubParts.SetBgMode(isMain, ATTACH_POINT.CLUB);
        acceParts.SetBgMode(isMain, ATTACH_POINT.ACCESSORY);
    }

    public void SetMainMenuPanel(CharacterEquipmentInfo equipmentInfo, bool showItem)
    {
        SetParts(topsParts, equipmentInfo.UpperBody, showItem);
        SetParts(bottomParts, equipmentInfo.LowerBody, showItem);
        SetParts(headParts, equipmentInfo.Head, showItem);
        SetParts(handParts, equipmentInfo.Hands, showItem);
        SetParts(shoesParts, equipmentInfo.Feet, showItem);
        SetParts(clubParts, equipmentInfo.Club, showItem);
        SetParts(acceParts, equipmentInfo.Accessory, showItem);
    }

    void SetParts(LockerMainMenuParts parts, CharacterAttachPointInfo info, bool showItem)
    {
        parts.SetCharacterItemInfo(showItem ? info.MainCharacterItem : null, info.GetTotalCost());
        if (showItem && info.MainCharacterItem != null)
        {
            parts.SendMessage("SetItemDetailInfo", info.MainCharacterItem);
        }
        else
        {
            parts.SendMessage("ResetInfo");
        }
    }

    public void SetItemChange(ATTACH_POINT attachPoint, bool inchange)
    {
        headParts.SetItemChange(inchange && attachPoint == ATTACH_POINT.HEAD);
        topsParts.SetItemChange(inchange && attachPoint == ATTACH_POINT.UPPER_BODY);
        bottomParts.SetItemChange(inchange && attachPoint == ATTACH_POINT.LOWER_BODY);
        handParts.SetItemChange(inchange && attachPoint == ATTACH_POINT.HANDS);
        shoesParts.SetItemChange(inchange && attachPoint == ATTACH_POINT.FEET);
        clubParts.SetItemChange(inchange && attachPoint == ATTACH_POINT.CLUB);
        acceParts.SetItemChange(inchange && attachPoint == ATTACH_POINT.ACCESSORY);
    }
}
