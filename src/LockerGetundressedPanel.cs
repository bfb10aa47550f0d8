using UnityEngine;

/// <summary>
/// ロッカーのゲットアンドレスボタン
/// </summary>
public class LockerGetundressedPanel : Eagle.UI.UIBehaviour
{
    [SerializeField] GameObject undressButtonObj;
    [SerializeField] UISprite undressSpr;

    public void SetGetundressedButtonSprite(NewLockerHUD.eLOCKERSTATE lockerState, NewLockerHUD.eEQUIPMODE equipMode)
    {
        undressButtonObj.SetActive(lockerState == NewLockerHUD.eLOCKERSTATE.Top);
        undressSpr.spriteName = equipMode == NewLockerHUD.eEQUIPMODE.Main ? "Spritetext Getundressed_A" : "Spritetext Getundressed_S";
    }
}
