/*
 * Runs the contact form screen. It passes preset and validated texts to a ContactPanel, toggles
 * the contact-type pull-down popup, and relays the chosen type and the typed text to the static
 * ContactHUDManager. Sending asks ContactHUDManager.OpenMailView for an integer result, which
 * either ends the send or opens a one-button alert. The submit button stays disabled until that
 * alert is answered. The Android back button closes an open pull-down first, and only otherwise
 * closes the whole screen.
 */
using UnityEngine;

using Solleren.Eagle.Network;

public class ContactHUD : Eagle.UI.UIBehaviour
{
    [SerializeField]
    private GameObject yesNoDialogPrefab;

    [SerializeField]
    GameObject noticeWebPanelPrefab;

    [SerializeField]
    private ContactPanel contactPanel;

    [SerializeField]
    private GameObject popupRootObj;

    private void Awake()
    {
        // The popup starts hidden, so the first pull-down click opens it.
        popupRootObj.SetActive(false);
    }

    public void SetPresetTexts(string userName, string teamName, string contactType, string contactText)
    {
        contactPanel.SetPresetTexts(userName, teamName, contactType, contactText);
    }

    public void SetContentTypeWithSatisfy(string contactType, bool satisfy)
    {
        contactPanel.SetContentTypeWithSatisfy(contactType, satisfy);
    }

    public void SetContentTextWithSatisfy(string contactText, bool satisfy)
    {
        contactPanel.SetContentTextWithSatisfy(contactText, satisfy);
    }

    public void OnClickCloseButton()
    {
        ContactHUDManager.HidePanel();
    }

    public void OnClickTextPullDown()
    {
        // Toggles the popup; while the list is open the panel flips its arrow sprite and disables
        // the scroll view.
        popupRootObj.SetActive(!popupRootObj.activeInHierarchy);
        contactPanel.SetPullDownButtonDirection(popupRootObj.activeInHierarchy);

        // 開いたときではなく閉じた時に
        if (popupRootObj.activeInHierarchy == false)
        {
            ContactHUDManager.UpdateContextType();
        }
    }

    /// <summary>
    /// Same toggle as OnClickTextPullDown.
    /// </summary>
    public void OnClickButtonPullDown()
    {
        popupRootObj.SetActive(!popupRootObj.activeInHierarchy);
        contactPanel.SetPullDownButtonDirection(popupRootObj.activeInHierarchy);

        // 開いたときではなく閉じた時に
        if (popupRootObj.activeInHierarchy == false)
        {
            ContactHUDManager.UpdateContextType();
        }
    }

    public void OnClickContentTypeL(GameObject sender)
    {
        // The clicked entry's label text becomes the contact type; a sender with no UILabel child
        // only closes the popup.
        UILabel label = sender.GetComponentInChildren<UILabel>();
        if (label)
        {
            ContactHUDManager.SetContextType(label.text);
        }
        popupRootObj.SetActive(false);
        contactPanel.SetPullDownButtonDirection(popupRootObj.activeInHierarchy);
    }

    public void OnSubmitContentText()
    {
        // Reached by SendMessage from ContactContensInput when the text input loses selection.
        string text = contactPanel.GetContentText();
        ContactHUDManager.SetContextText(text);
    }

    public void OnClickSendContact()
    {
        // A result of 1 shows nothing. A result of 0 picks the no-content message, and a result
        // above contentTextMaxLegnth picks the over-length message with that limit formatted in.
        // Any other result opens the dialog with an empty message.
        int validationResult = ContactHUDManager.OpenMailView();
        if (validationResult == 1)
        {
            return;
        }
        string message = string.Empty;
        if (validationResult == 0)
        {
            message = TextManager.GetString("CONTACT_DIALOG_NOCONTENT");
        }
        else if (validationResult > ContactHUDManager.contentTextMaxLegnth)
        {
            message = string.Format(TextManager.GetString("CONTACT_DIALOG_OVERCONTENT"), ContactHUDManager.contentTextMaxLegnth);
        }
        // Either dialog button re-enables the submit button.
        contactPanel.SetSubmitButtonActive(false);
        YesNoDialogPanel dialog = YesNoDialogPanel.CreateDialog(transform.parent, message, TextManager.GetString("CONTACT_DIALOG_TITLE"), YesNoDialogPanel.DIALOG_TYPE.YES_ONLY);
        dialog.onYesClick += delegate {
            contactPanel.SetSubmitButtonActive(true);
        };
        dialog.onNoClick += delegate {
            contactPanel.SetSubmitButtonActive(true);
        };
    }

    #region Event

    public void OnPrivacyPolicy()
    {
        // The web view is parented to the camera of the first UIAnchor found among the children.
        Camera cam = GetComponentInChildren<UIAnchor>().uiCamera;
        NoticeWebPanel web = LoadChildUIFromPrefab(cam.transform, noticeWebPanelPrefab).GetComponent<NoticeWebPanel>();
        web.SetupWebView(cam, false);
        web.LoadURL(UrlManager.GetWebViewUrl("PRIVACY_POLICY"));
    }

    #endregion
    
    public void OnAndroidBackButton(AndroidBackListener listener)
    {
        // The press is always flagged as received, whichever branch runs.
        listener.EventReceived = true;
        if (popupRootObj.activeInHierarchy)
        {
            popupRootObj.SetActive(false);
        }
        else
        {
            OnClickCloseButton();
        }
    }

}
