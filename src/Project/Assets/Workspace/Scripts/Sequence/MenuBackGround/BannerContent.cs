/*
 * One carousel banner. Setup loads its image from the home or the trade shop banner source and
 * points its jump target at the banner's scene. It also tags the added analytics trigger with
 * category Banner, the scene name as action and the image name as label.
 */
using UnityEngine;

public class BannerContent : MonoBehaviour {
    private UITexture imageTexture;
    private JumpScene jumpScene;
    private GoogleAnalyticsTrigger analytics;
    
    public int contentIndex;

    void Awake()
    {
        imageTexture = gameObject.GetComponentInChildren<UITexture>();
        jumpScene = gameObject.GetComponentInChildren<JumpScene>();
        analytics = gameObject.AddComponent<GoogleAnalyticsTrigger>();
    }

    public void Setup(INFORMATION_BANNER_DATA.BannerType bannerType, INFORMATION_BANNER_DATA data, int index)
    {
        if (bannerType == INFORMATION_BANNER_DATA.BannerType.Home)
            ImageLoader.LoadBannerImage(data.imageName, imageTexture);
        else
            ImageLoader.LoadTradeShopBannerImage(data.imageName, imageTexture);

        jumpScene.SetSceneName(data.sceneName);

        analytics.Category = "Banner";
        analytics.Action = data.sceneName;
        analytics.Label = data.imageName;

        // Index into the carousel's banner list, used to light the matching dot.
        contentIndex = index;
    }
}
