/*
 * Exposes the popup list and settings label, both assigned in the inspector, as read-only
 * properties.
 */
using UnityEngine;

public class DebugMenuButton : MonoBehaviour
{
    [SerializeField]
    private UIPopupList popupList;

    [SerializeField]
    private UILabel settingsLabel;

    /// <summary>
    /// ポップアップリスト
    /// </summary>
    public UIPopupList PopupList { get { return popupList; } }
    public UILabel SettingsLabel { get { return settingsLabel; } }

}
