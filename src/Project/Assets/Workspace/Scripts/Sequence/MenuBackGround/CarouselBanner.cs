/*
 * Builds a self-advancing banner carousel with home banners on the main menu and trade shop
 * banners elsewhere. Start gathers the banner data and hides the whole object when the tutorial
 * step is not done, the DisableHomeBanner feature is on, or there is nothing to show. Otherwise it
 * adds one BannerContent per entry under the wrap content and sets up the dots and arrows. Each
 * time centering finishes, the matching dot lights and a coroutine waits, springs the panel one
 * item to the left and recenters, which repeats the cycle. Dragging stops the pending coroutine.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class CarouselBanner : MonoBehaviour {
    [SerializeField]
    private UIScrollView bannerPanel;

    [SerializeField]
    private UIGrid dotsGrid;

    [SerializeField]
    private GameObject arrowLeft;

    [SerializeField]
    private GameObject arrowRight;

    [SerializeField]
    private UICenterOnChild centerOnChild;

    [SerializeField]
    private GameObject bannerContentPrefab;

    [SerializeField]
    private GameObject wrapContentObj;

    private List<INFORMATION_BANNER_DATA> bannerDataList;
    private List<UISprite> dotSprite;
    private readonly string dotOff = "Dot off";
    private readonly string dotOn = "Dot on";
    private IEnumerator coroutine;
    private Vector3 localOffset;
    private INFORMATION_BANNER_DATA.BannerType bannerType;

    /// <summary>
    /// Spring strength passed to SpringPanel, and the seconds a banner stays centered before the
    /// carousel advances.
    /// </summary>
    private float springStrength = 16f;
    private float delayTweenStart = 4.75f;

    void Start()
    {
        bannerType = Eagle.SceneSelector.IsMainMenu() ? INFORMATION_BANNER_DATA.BannerType.Home : INFORMATION_BANNER_DATA.BannerType.TradeShop;

        bannerDataList = GetInformationBannerDataList();

        // チュートリアル未完了 or ホームバナー非表示設定の場合 or リストが空の場合には非表示
        bool isGameAchived = TutorialManager.Instance.IsTutorialAchieved(TutorialStepID.GuideToTheHole3);
        bool isHomeBannerDisabled = EnabledFeatures.Instance.IsFeatureEnabled("DisableHomeBanner");
        if (!isGameAchived || isHomeBannerDisabled || bannerDataList.Count == 0)
        {
            gameObject.SetActive(false);
            return;
        }

        SetupBanner();
        SetupDots();
        SetupArrows();

        var wrapObj = wrapContentObj.GetComponent<UIWrapContent>();
        // One item width along x: subtracting it from the panel position moves the content by
        // exactly one banner.
        localOffset = new Vector3(wrapObj.itemSize, 0, 0);

        bannerPanel.onDragStarted += () =>
        {
            if(coroutine != null)
                StopCoroutine(coroutine);
        };
    }
    
    private List<INFORMATION_BANNER_DATA> GetInformationBannerDataList()
    {
        List<INFORMATION_BANNER_DATA> bannerDatas = new List<INFORMATION_BANNER_DATA>();
        
        INFORMATION_BANNER_DATA.BannerType type = INFORMATION_BANNER_DATA.BannerType.Home;
        
        // Home banners start with the running event, team event and nightmare event banners, in
        // that order, built here rather than read from the table.
        if (bannerType == type)
        {
            if(EventTable.IsEventExists)
            {
                INFORMATION_BANNER_DATA data
                    = CreateBannerData(type, EventTable.CurrentEvent.EventBanner, "Event");
                bannerDatas.Add(data);
            }

            if(TeamEventTable.IsEventExists)
            {
                INFORMATION_BANNER_DATA data
                    = CreateBannerData(type, TeamEventTable.CurrentEvent.EventBanner, "TeamEvent");
                bannerDatas.Add(data);
            }

            if (NightmareEventTable.IsEventExists)
            {
                INFORMATION_BANNER_DATA data
                    = CreateBannerData(type, NightmareEventTable.CurrentEvent.EventBanner, "Nightmare");
                bannerDatas.Add(data);
            }
        }

        IEnumerable<INFORMATION_BANNER_DATA>
            allHomeDatas = MasterDataManager.Instance.Get<InformationBannerTable>().GetByType(bannerType);

        // Table rows follow; a row whose scene is TrialEvent is dropped while no trial event is
        // current.
        foreach(var data in allHomeDatas)
        {
            // トライアルイベントが開催されていない場合は表示しない
            if(data.sceneName == "TrialEvent" && TrialEventTable.CurrentEvent == null){
                continue;
            }

            bannerDatas.Add(data);
        }
        
        return bannerDatas;
    }

    public INFORMATION_BANNER_DATA CreateBannerData(INFORMATION_BANNER_DATA.BannerType type, string image, string scene)
    {
        return new INFORMATION_BANNER_DATA(){
            bannerType = type,
            imageName = image,
            sceneName = scene
        };
    }

    private void OnCenterFinished()
    {
        // contentIndex, set in BannerContent.Setup, maps the centered banner back to its dot;
        // banners past the number of dots light no dot.
        var currentBanner = centerOnChild.centeredObject.GetComponent<BannerContent>();

        var current = currentBanner.contentIndex;

        for(int i = 0; i < dotSprite.Count; ++i)
        {
            dotSprite[i].spriteName = (current == i) ? dotOn : dotOff;
        }

        // 次のバナーにアニメーションさせたい
        coroutine = ResetCarouselAnimation();
        // The coroutine is kept so a drag can stop it, and the recenter at its end calls this
        // method again.
        StartCoroutine(coroutine);
    }

    IEnumerator ResetCarouselAnimation()
    {
        yield return new WaitForSeconds(delayTweenStart);

        SpringPanel.Begin(bannerPanel.panel.cachedGameObject,
        bannerPanel.panel.cachedTransform.localPosition - localOffset, springStrength)
            .onFinished += () => centerOnChild.Recenter();
    }

    private void SetupBanner()
    {
        for (int i = 0; i < bannerDataList.Count; i++)
        {
            BannerContent content =
                NGUITools.AddChild(wrapContentObj, bannerContentPrefab).GetComponent<BannerContent>();
            content.Setup(bannerType, bannerDataList[i], i);
        }

        bannerPanel.ResetPosition();
        centerOnChild.onFinished += OnCenterFinished;
    }

    private void SetupDots()
    {
        dotSprite = new List<UISprite>();

        // バナーが一つの場合はドットを表示しない
        if (bannerDataList.Count <= 1)
        {
            dotsGrid.gameObject.SetActive(false);
            return;
        }

        Transform dot = dotsGrid.transform;
        int dotCount = dot.childCount;

        for (int i = 0; i < dotCount; i++)
        {
            Transform unitDot = dot.GetChild(i);
            // Dot children past the banner count are hidden, and only the shown ones are kept in
            // dotSprite.
            if (i >= bannerDataList.Count)
            {
                unitDot.gameObject.SetActive(false);
                continue;
            }
            dotSprite.Add(unitDot.GetComponent<UISprite>());
        }

        // Recentres the shorter row by shifting it half a cell per hidden dot: 5 dots, 3 banners
        // and a cell width of 30 move the grid 30 units right.
        int disableCount = dotCount - dotSprite.Count;
        Vector3 posOffset = dotsGrid.transform.localPosition;
        posOffset.x += dotsGrid.cellWidth / 2 * disableCount;
        dotsGrid.transform.localPosition = posOffset;

        // Lets the grid lay out the remaining dots on its next update.
        dotsGrid.repositionNow = true;
    }

    private void SetupArrows()
    {
        // Arrows appear only when there is more than one banner to move to.
        bool active = bannerDataList.Count > 1;
        arrowLeft.SetActive(active);
        arrowRight.SetActive(active);
    }
}
