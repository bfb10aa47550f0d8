/*
 * Two click handlers open a NoticeWebPanel under the 2D UI camera and load a page into it.
 * OpenWebViewButton uses an inspector prefab and a URL looked up from UrlManager by key.
 * OpenWebViewByURLButton loads the panel prefab from Resources and uses a fixed URL. Both set up
 * the web view with the camera before loading.
 */
using UnityEngine;

public class OpenWebViewButton : MonoBehaviour
{
    [SerializeField] private GameObject noticeWebPanelPrefab;
    [SerializeField] private string urlKey;

    public void OnClick()
    {
        var parent2DUiCamera = Eagle.UI.UIBehaviour.Find2DUiCamera();
        var noticeWebPanel = Eagle.UI.UIBehaviour.LoadChildUIFromPrefab(parent2DUiCamera, this.noticeWebPanelPrefab).GetComponent<NoticeWebPanel>();
        noticeWebPanel.SetupWebView(parent2DUiCamera.GetComponent<Camera>());
        noticeWebPanel.LoadURL(UrlManager.GetWebViewUrl(urlKey));
    }
}

public class OpenWebViewByURLButton : MonoBehaviour
{
    [SerializeField] private string url;

    public void OnClick()
    {
        var parent2DUiCamera = Eagle.UI.UIBehaviour.Find2DUiCamera();
        var ResourcesPath = "UIs/NoticeUI/Notice Center Anchor";
        // The path is relative to a Resources folder, without extension; Resources.Load returns
        // null when nothing is found there.
        GameObject loadedObject = Resources.Load(ResourcesPath) as GameObject;
        var noticeWebPanel = Eagle.UI.UIBehaviour.LoadChildUIFromPrefab(parent2DUiCamera, loadedObject).GetComponent<NoticeWebPanel>();
        noticeWebPanel.SetupWebView(parent2DUiCamera.GetComponent<Camera>());
        noticeWebPanel.LoadURL(this.url);
    }
}
