/*
 * Drives the locker status header: the hint text, the equip cost shown as "now/max", the mode
 * button sprites, and visibility, with the display type forwarded to LockerStatusParamRoot. Awake
 * marks the component ready and applies NewLockerHUD's initial mode and display type with an empty
 * hint and cost 0/0.
 */
using Solleren.Eagle.Network;
using UnityEngine;

public class LockerStatusRoot : Eagle.UI.UIBehaviour
{
    [SerializeField]
    private UILabel hintTextLabel       = null;

    [SerializeField]
    private UILabel equipCostLabel      = null;

    [SerializeField]
    private UIButton changeModeButton   = null;

    [SerializeField]
    private LockerStatusParamRoot statusParamRoot = null;

    /// <summary>
    /// SetStatusParamRoot ignores every call until Awake has set this flag.
    /// </summary>
    private bool isReady = false;

    private void Awake()
    {
        isReady = true;
        InitStatusParamRoot();
        // This runs after the initial setup, so the buttons end up visible even when the initial
        // display type is None.
        SetButtonsVisible(true);
    }

    private void InitStatusParamRoot()
    {
        SetStatusParamRoot( string.Empty, 0, 0,
                            NewLockerHUD.initialEquipMode,
                            NewLockerHUD.initialStatusDisplayType);
    }

    public void SetStatusParamRoot( string hintText, int nowEquipCost, int maxEquipCost,
                                    NewLockerHUD.eEQUIPMODE equipMode, NewLockerHUD.eSTATUDISPLAYTYPE displayType)
    {
        if( !isReady ) { return; }

        hintTextLabel.text = hintText;
        // E.g. a current cost of 12 and a maximum of 20 show as "12/20".
        equipCostLabel.text = nowEquipCost.ToString() + "/" + maxEquipCost.ToString();

        // The Main mode uses the main sprite, and every other mode falls back to the sub sprite;
        // hover uses the same sprite as normal.
        string changeModeSpriteName = (equipMode == NewLockerHUD.eEQUIPMODE.Main) ? "slot Button_main" : "slot Button_sub";
        changeModeButton.normalSprite = changeModeSpriteName;
        changeModeButton.hoverSprite = changeModeSpriteName;

        statusParamRoot.SetStatusDisplayType(displayType);

        // A None display type hides the whole parameter root and the mode button.
        SetButtonsVisible(displayType != NewLockerHUD.eSTATUDISPLAYTYPE.None);
    }

    public void SetButtonsVisible(bool visible)
    {
        statusParamRoot.gameObject.SetActive(visible);
        changeModeButton.gameObject.SetActive(visible);
    }


    public void SetStatusParam(CharacterEquipmentInfo oldinfo, CharacterEquipmentInfo newinfo)
    {
        // Only this path guards against an unassigned parameter root; the other methods use it
        // directly.
        if (statusParamRoot != null)
        {
            statusParamRoot.SetStatusParam(oldinfo,newinfo);
        }
    }
}
