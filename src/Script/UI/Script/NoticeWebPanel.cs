/*
 * Full-screen notice panel that wraps the shared web view. Open loads a new panel from the prefab
 * under the 2D UI camera, sets the web view insets and loads a URL with the character id appended.
 * The named dialogs instead reuse the cached Instance and load URLs resolved by key. Every close
 * route goes through OnClose, which defers to onBeforeClose when it is set and otherwise calls
 * Close; Close destroys the web view, runs onClose and destroys the panel. The login-page flow
 * chains panels by carrying the cached panel's onClose over to the dialog opened after it.
 */
using Solleren.Eagle.Network;
using System;
using UnityEngine;

public class NoticeWebPanel : MonoBehaviour
{
    /// <summary>
    /// Left and right web view inset in pixels, used by ActivateApproveButton.
    /// </summary>
    public const int marginWidth = 8;
    [SerializeField]
    private GameObject titlePanel;
    [SerializeField]
    private UILabel titleLabel;
    [SerializeField]
    private GameObject closeButton;
    [SerializeField]
    private GameObject returnButton;
    [SerializeField]
    private GameObject topSprite;
    [SerializeField]
    private GameObject approveButton;

    public Action onApprove;
    public Action onBeforeClose;
    public Action onClose;
    private bool closeForce = false;

    /// <summary>
    /// Holds the last URL built by GetCharacterUrlExtension and is shared by all panels.
    /// </summary>
    private static string ExtendedsUrl;

    /// <summary>
    /// シングルトンオブジェクトを取得
    /// </summary>
    static private NoticeWebPanel instance = null;
    static readonly string noticeWebPanelPrefabPath = "UIs/NoticeUI/Notice Center Anchor";
    static public NoticeWebPanel Instance
    {
        get
        {
            // Unity's overloaded null check also treats a destroyed panel as null, so after Close
            // the next access loads a new panel from the prefab.
            if (instance == null)
            {
                var uiCamera = Eagle.UI.UIBehaviour.Find2DUiCamera();
                instance = Eagle.UI.UIBehaviour
                    .LoadChildUIFromPath(uiCamera, noticeWebPanelPrefabPath)
                    .GetComponent<NoticeWebPanel>();
            }
            return instance;
        }
    }

    static public NoticeWebPanel Open(string url)
    {
        // Unlike Instance, this always creates a new panel and does not store it in instance.
        var uiCamera = Eagle.UI.UIBehaviour.Find2DUiCamera();
        var webPanel = Eagle.UI.UIBehaviour
            .LoadChildUIFromPath(uiCamera, noticeWebPanelPrefabPath)
            .GetComponent<NoticeWebPanel>();
        webPanel.SetupWebView(uiCamera.gameObject.GetComponent<Camera>());
        webPanel.LoadURL(GetCharacterUrlExtension(url));
        return webPanel;
    }

    static string GetCharacterUrlExtension(string ActiveData)
    {
        var character = WebAPIManager.GetInstance().CharacterInfo;
        // The parameter is appended with &, so the given URL must already have a query string; for
        // example, page?a=1 becomes page?a=1&character_id=42.
        ExtendedsUrl = ActiveData + "&character_id=" + character.Id.ToString();
        Debug.Log("Retreived New URL Concat: " + ExtendedsUrl);
        return ExtendedsUrl;
    }

    NoticeWebPanel GetWelsazaWebPanel(string webViewUrl, string titleUIText)
    {
        // The approve button is hidden first, which also resets the web view insets before the
        // page loads.
        this.ActivateApproveButton(false);
        this.LoadURL(UrlManager.GetWebViewUrl(webViewUrl));
        this.ReplaceCloseButtonWithReturnButton();
        this.SetTitlePanel(TextManager.GetString(titleUIText));
        return this;
    }

    static public NoticeWebPanel OpenWelsazaMigrationDialog()
    {
        return Instance.GetWelsazaWebPanel("WELSAZA_MIGRATION", "WELSAZA_MIGRATION_DIALOG_TITLE");
    }

    static public NoticeWebPanel OpenWelsazaUnregisteredDialog()
    {
        return Instance.GetWelsazaWebPanel("WELSAZA_UNREGISTERED", "WELSAZA_UNREGISTERED_DIALOG_TITLE");
    }

    static public NoticeWebPanel OpenWelsazaRegisterDialog()
    {
        return Instance.GetWelsazaWebPanel("WELSAZA_REGISTER", "WELSAZA_REGISTER_DIALOG_TITLE");
    }

    static public NoticeWebPanel OpenWelsazaWeb()
    {
        // The cached panel's onClose is saved and cleared before the panel is closed, so it does
        // not fire now and can be handed on later.
        var closeEvent = Instance.onClose;
        Instance.onClose = null;
        Instance.Close();
        var ui2dCamera = Eagle.UI.UIBehaviour.Find2DUiCamera();
        var webPanel = NoticeWebPanel.Open(URLs.WelsazaLoginPageURL());
        // Closing the login page first hides it and asks for confirmation. The left button shows
        // the page again, while the right button and Android back close it for real.
        webPanel.onBeforeClose = () =>
        {
            webPanel.Hide();
            GameObject source = Resources.Load("UIs/Shareds/Close Dialog UI") as GameObject;
            GameObject dialog = NGUITools.AddChild(ui2dCamera.gameObject, source);
            dialog.SetActive(true);
            dialog.transform.localPosition = new Vector3(0f, 0f, -450f);
            var dialogView = dialog.GetComponentInChildren<CloseDialog>();
            dialogView.Title = TextManager.GetString("WELSAZA_CAUTION_DIALOG_TITLE");
            dialogView.Message = TextManager.GetString("WELSAZA_CAUTION_DIALOG_MESSAGE");
            dialogView.onLeftClick += () =>
            {
                webPanel.Show();
            };
            dialogView.onRightClick += () =>
            {
                webPanel.Close();
            };
            dialogView.onAndroidBack += () =>
            {
                webPanel.Close();
            };
            dialogView.EnableCenterButton(false);
        };
        webPanel.onClose = () =>
        {
            // With no saved handler, the register dialog follows. Otherwise the migration dialog
            // follows and receives the saved handler as its own onClose.
            if (closeEvent == null)
            {
                NoticeWebPanel.OpenWelsazaRegisterDialog();
            }
            else
            {
                var panel = NoticeWebPanel.OpenWelsazaMigrationDialog();
                panel.onClose = closeEvent;
            }
        };
        return webPanel;
    }

    public void SetupWebView(Camera uiCamera, bool approve = false)
    {
        ActivateApproveButton(approve);
    }

    public void ActivateApproveButton(bool approve)
    {
        // Insets scale with screen height: at 1000 pixels the top is 120, and the bottom is 170
        // with the approve button or 0 without it.
        var topHeight = (int)(UniWebViewHelper.screenHeight * 0.12f);
        var bottomHeight = 0.0f;

        approveButton.SetActive(approve);
        if (approve)
        {
            bottomHeight = (int)(UniWebViewHelper.screenHeight * 0.17f);
        }

        WebViewManager.Instance.Insets = new UniWebViewEdgeInsets(topHeight, marginWidth, (int)bottomHeight, marginWidth);
    }

    public void SetTitlePanel(string title)
    {
        this.titlePanel.SetActive(true);
        this.titleLabel.text = title;
    }

    public void ActivateCloseButton(bool isActive)
    {
        this.closeButton.SetActive(isActive);
    }

    public void ActivateReturnButton(bool isActive)
    {
        this.returnButton.SetActive(isActive);
    }

    public void ReplaceCloseButtonWithReturnButton()
    {
        this.ActivateCloseButton(false);
        this.ActivateReturnButton(true);
    }

    public void LoadURL(string url)
    {
        // Close is passed to the web view manager as its callback, so when the manager invokes it
        // the panel tears down and runs onClose.
        WebViewManager.Instance.LoadURL(url, this.Close);
    }

    void OnApprove()
    {
        // Approving tears down the same way as Close but runs onApprove instead of onClose.
        WebViewManager.Instance.Destroy();
        if (this.onApprove != null)
        {
            this.onApprove();
        }
        NGUITools.Destroy(this.gameObject);
    }

    public void Hide()
    {
        // Hide and Show change the manager's flag, the native web view and this panel together so
        // the three stay in step.
        WebViewManager.Instance.IsHide = true;
        WebViewManager.Instance.uniWebView.Hide();
        this.gameObject.SetActive(false);
    }

    public void Show()
    {
        WebViewManager.Instance.IsHide = false;
        WebViewManager.Instance.uniWebView.Show();
        this.gameObject.SetActive(true);
    }

    public void Close()
    {
        WebViewManager.Instance.Destroy();
        if (this.onClose != null)
        {
            this.onClose();
        }
        NGUITools.Destroy(this.gameObject);
    }

    void OnClose()
    {
        // When onBeforeClose is set, it replaces closing entirely and must call Close itself to
        // finish.
        if (this.onBeforeClose != null)
        {
            this.onBeforeClose();
        }
        else
        {
            this.Close();
        }
    }

    void OnPressReturnButton()
    {
        this.OnClose();
    }

    public void OnAndroidBackButton(AndroidBackListener listener)
    {
        // Marks the back press as handled before closing.
        listener.EventReceived = true;
        this.OnClose();
    }
}
