/*
 * Switches between a compact status button and the full status parameter view. OnStatusButton and
 * OnCloseButton swap which of the two is active. Show refreshes the view's display type and
 * values, then shows the button only while the view is closed, so an open view stays open.
 */
using UnityEngine;
using Solleren.Eagle.Network;

public class LockerStatusWindowPanel : Eagle.UI.UIBehaviour
{
    [SerializeField]
    private UIButton statusButton;
    [SerializeField]
    private LockerStatusParamRoot statusParamRoot;

    void OnStatusButton()
    {
        statusButton.gameObject.SetActive(false);
        statusParamRoot.gameObject.SetActive(true);
    }

    void OnCloseButton()
    {
        statusParamRoot.gameObject.SetActive(false);
        statusButton.gameObject.SetActive(true);
    }

    public void Hide()
    {
        statusButton.gameObject.SetActive(false);
        statusParamRoot.gameObject.SetActive(false);
    }

    public void Show(CharacterEquipmentInfo oldinfo, CharacterEquipmentInfo newinfo, NewLockerHUD.eSTATUDISPLAYTYPE displayType)
    {
        statusParamRoot.SetStatusDisplayType(displayType);
        statusParamRoot.SetStatusParam(oldinfo, newinfo);

        // activeInHierarchy also reads false while any parent of the view is inactive.
        bool ret = statusParamRoot.gameObject.activeInHierarchy;

        statusButton.gameObject.SetActive(!ret);
    }
}
