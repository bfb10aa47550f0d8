/*
 * Login menu that opens a login page in a web panel under UiCamera and intercepts that panel's
 * closing. When the panel is about to close, it is hidden and a caution dialog appears. The
 * dialog's left button shows the page again, while its right button or the back key closes the
 * panel.
 */
using UnityEngine;

public class WelsazaLogin : MonoBehaviour {
	[SerializeField]
	private GameObject noticeWebPanelPrefab;
	public Camera UiCamera;

	void OnClose() {
		NGUITools.Destroy(gameObject);
	}

	public void OnShowWelsazaWeb() {
		var webPanel = OpenWebView(URLs.WelsazaLoginPageURL());
		// This runs in place of an immediate close, so the page stays alive but hidden until the
		// user chooses.
		webPanel.onBeforeClose = () => {
			webPanel.Hide();

			var cdPrefab = Resources.Load("UIs/Shareds/Close Dialog UI") as GameObject;
			var cd = NGUITools.AddChild(UiCamera.gameObject, cdPrefab);
			cd.SetActive(true);
			cd.transform.localPosition = new Vector3(0, 0, -450f);
			var closeDialog = cd.GetComponentInChildren<CloseDialog>();
			closeDialog.Title = TextManager.GetString("WELSAZA_CAUTION_DIALOG_TITLE");
			closeDialog.Message = TextManager.GetString("WELSAZA_CAUTION_DIALOG_MESSAGE");
			closeDialog.onLeftClick += delegate { 
				webPanel.Show(); };
			closeDialog.onRightClick += delegate { 
				webPanel.Close(); };
			closeDialog.onAndroidBack += delegate {
				webPanel.Close();
			};
			closeDialog.EnableCenterButton(false);
		};
	}

	public void OnShowWelsazaHelp() {
		Application.OpenURL(UrlManager.GetUrl("HELP_WELSAZA"));

	}

	NoticeWebPanel OpenWebView(string url) {
		// The panel is loaded as a child of UiCamera and is then given that camera and the URL, so
		// UiCamera must be assigned first.
		var webViewObject = Eagle.UI.UIBehaviour.LoadChildUIFromPrefab(UiCamera.transform, noticeWebPanelPrefab).GetComponent<NoticeWebPanel>();
		webViewObject.SetupWebView(UiCamera, false);
		webViewObject.LoadURL(url);
		return webViewObject;
	}

	public void OnAndroidBackButton(AndroidBackListener listener) {
		listener.EventReceived = true;
		// Marks the back press as handled and destroys this menu.
		OnClose();
	}
}
