/*
 * Keeps one reference-counted loading indicator under the 2D UI camera. Create spawns it hidden or
 * adds a reference, Show makes its panel visible, and Hide drops a reference and destroys the
 * indicator at zero.
 */
using UnityEngine;

public class LoadingIndicator : MonoBehaviour
{
    static LoadingIndicator instance = null;

    [SerializeField]
    private GameObject loadingPanel;

    int reference;

    void HideAnimation()
    {
        loadingPanel.SetActive(false);
    }
    void PlayAnimation()
    {
        loadingPanel.SetActive(true);
    }

    public static void Create(string debugInfo = "")
    {
        if (instance != null)
        {
            // Create, Create, Hide leaves a count of 1 and keeps the indicator alive; one more
            // Hide destroys it.
            instance.reference++;
            return;
        }

        Camera uiCamera = NGUITools.FindCameraForLayer(LayerMask.NameToLayer("2D UI"));

        if (uiCamera == null)
        {
            Debug.LogWarning("[COMMON] Could not access 2D camera on API access at " + Application.loadedLevelName + "/" + debugInfo);
            // With no camera nothing is created, so later Show and Hide calls do nothing.
            return;
        }

        GameObject obj = (GameObject)Resources.Load("UIs/Shareds/Loading Indicator");
        instance = NGUITools.AddChild(uiCamera.gameObject, obj).GetComponent<LoadingIndicator>();

        //ロードインジケーター
        instance.reference = 1;
        instance.HideAnimation();
    }



    public static void Show()
    {
        if (instance == null)
            return;

        instance.PlayAnimation();
    }

    public static void Hide()
    {
        if (instance == null)
            return;

        instance.reference--;

        if (instance.reference > 0)
            return;

        Destroy(instance.gameObject);
        instance = null;
    }


}
