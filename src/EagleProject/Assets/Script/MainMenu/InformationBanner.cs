/*
 * Runs a looping three-slot banner carousel. Start builds the banner records and deactivates the
 * object if the GuideToTheHole3 tutorial step isn't done, DisableHomeBanner is enabled, or there
 * are no banners. The left, center and right slots always show the previous, current and next
 * records, so the carousel wraps around. With more than one banner, the end of the center slot's
 * position tween moves to the next record. A press stops the tweens, and the center-on-child
 * callback shifts the index by whichever slot the drag settled on. Dots and arrows follow the
 * count and the current index.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class InformationBanner : MonoBehaviour {
  [SerializeField]
  UIScrollView bannerPanel;
  [SerializeField]
  GameObject bannerObjectLeft;
  [SerializeField]
  GameObject bannerObjectCenter;
  [SerializeField]
  GameObject bannerObjectRight;
  [SerializeField]
  UIGrid dotsGrid;
  [SerializeField]
  GameObject arrowLeft;
  [SerializeField]
  GameObject arrowRight;

  UICenterOnChild centerOnChild;

  List<INFORMATION_BANNER_DATA> bannerDataList;
  int currentDataIndex;

  BannerContents bannerLeft;
  BannerContents bannerCenter;
  BannerContents bannerRight;
  List<UITweener> bannerTweener;

  List<UISprite> dotSprite;

  readonly string dotOff = "Dot off";
  readonly string dotOn = "Dot on";
  INFORMATION_BANNER_DATA.BannerType bannerType;

  /// <summary>
  /// Wraps forward: with 3 banners and index 2, (2+1)%3 = 0. It is only valid on a non-empty list,
  /// which Start ensures before any setup runs.
  /// </summary>
  int nextDataIndex {
    get { return (currentDataIndex + 1) % bannerDataList.Count; }
  }

  /// <summary>
  /// Adds Count before the modulo so the result stays non-negative: with 3 banners and index 0,
  /// (0-1+3)%3 = 2, the last banner.
  /// </summary>
  int prevDataIndex {
    get { return (currentDataIndex - 1 + bannerDataList.Count) % bannerDataList.Count; }
  }

  /// <summary>
  /// Per-slot handles collected by GetBannerContents; SetInformation writes the image, target scene
  /// and analytics fields through them.
  /// </summary>
  class BannerContents {
    public UITexture imageTexture;
    public TweenPosition tweenPosition;
    public JumpScene jumpScene;
    public GoogleAnalyticsTrigger analytics;
  }

  void Start() {
    // The screen type decides which master-table rows are used and which image loader
    // SetInformation calls: Home on the main menu, TradeShop anywhere else.
    bannerType = Eagle.SceneSelector.IsMainMenu() ? INFORMATION_BANNER_DATA.BannerType.Home : INFORMATION_BANNER_DATA.BannerType.TradeShop;

    bannerDataList = GetInformationBannerDataList();
    currentDataIndex = 0;

    bool isTutorialAchived = TutorialManager.Instance.IsTutorialAchieved(TutorialStepID.GuideToTheHole3);
    bool isDisableHomeBanner = EnabledFeatures.Instance.IsFeatureEnabled("DisableHomeBanner");
    if (!isTutorialAchived || isDisableHomeBanner || bannerDataList.Count == 0) {
      gameObject.SetActive(false);
      return;
    }

    // The order matters: SetupBanner must fill the slot handles and SetupDots the dot list before
    // UpdateInformation reads them.
    SetupBanner();
    SetupDots();
    SetupArrows();
    UpdateInformation();
  }

  /// <summary>
  /// On the home screen, a banner for each running event comes first, in the order regular, team,
  /// nightmare. Each is built from the event's banner image with a fixed scene name. Master-table
  /// rows for the screen type follow.
  /// </summary>
  List<INFORMATION_BANNER_DATA> GetInformationBannerDataList() {
    var infoList = new List<INFORMATION_BANNER_DATA>();

    var homeType = INFORMATION_BANNER_DATA.BannerType.Home;
    if (bannerType == homeType) {
      if (EventTable.IsEventExists) {
        var bannerData = CreateBannerData(homeType, EventTable.CurrentEvent.EventBanner, "Event");
        infoList.Add(bannerData);
      }
      if (TeamEventTable.IsEventExists) {
        var bannerData = CreateBannerData(homeType, TeamEventTable.CurrentEvent.EventBanner, "TeamEvent");
        infoList.Add(bannerData);
      }
      if (NightmareEventTable.IsEventExists) {
        var bannerData = CreateBannerData(homeType, NightmareEventTable.CurrentEvent.EventBanner, "Nightmare");
        infoList.Add(bannerData);
      }
    }

    var informationTable = MasterDataManager.Instance.Get<InformationBannerTable>();
    foreach (var data in informationTable.GetByType(bannerType)) {
      // A TrialEvent row is dropped when no trial event is current, so no banner points to a trial
      // event that isn't running.
      if (data.sceneName == "TrialEvent" && TrialEventTable.CurrentEvent == null) {
        continue;
      }
      infoList.Add(data);
    }

    return infoList;
  }

  /// <summary>
  /// Builds a banner record that is not in the master table; only the type, image and scene name
  /// are filled.
  /// </summary>
  public INFORMATION_BANNER_DATA CreateBannerData(INFORMATION_BANNER_DATA.BannerType type, string image, string scene) {
    var data = new INFORMATION_BANNER_DATA();
    data.bannerType = type;
    data.imageName = image;
    data.sceneName = scene;
    return data;
  }

  void SetupBanner() {
    bannerLeft = GetBannerContents(bannerObjectLeft);
    bannerCenter = GetBannerContents(bannerObjectCenter);
    bannerRight = GetBannerContents(bannerObjectRight);

    // Held as a list so StopTweenPosition and ResetTweenPosition act on all three slots together.
    bannerTweener = new List<UITweener> { bannerLeft.tweenPosition, bannerCenter.tweenPosition, bannerRight.tweenPosition };

    // A single banner has nothing to rotate to, so the tweens are disabled and the side slots
    // hidden. Otherwise only the center tween's finish advances the carousel, giving one step per
    // cycle even though all three tweens run.
    if (bannerDataList.Count == 1) {
      StopTweenPosition();
      bannerObjectLeft.SetActive(false);
      bannerObjectRight.SetActive(false);

    } else {
      EventDelegate.Add(bannerCenter.tweenPosition.onFinished, OnTweenFinished);
    }

    // The center-on-child callback is hooked in both cases, so a drag on a single banner still
    // snaps the panel back.
    centerOnChild = bannerPanel.GetComponentInChildren<UICenterOnChild>();
    centerOnChild.onFinished += OnCenterFinished;
  }

  void StopTweenPosition() {
    bannerTweener.ForEach(t => t.enabled = false);
  }

  void ResetTweenPosition() {
    bannerTweener.ForEach(t => {
      t.ResetToBeginning();
      t.Play(true);
    });
  }

  /// <summary>
  /// After the center tween ends, the next record becomes current and the three slots are refilled
  /// with the shifted records. The tweens then restart from the beginning, so the slots return to
  /// their start positions showing the new content.
  /// </summary>
  void OnTweenFinished() {
    currentDataIndex = nextDataIndex;
    UpdateInformation();

    ResetTweenPosition();
  }

  /// <summary>
  /// Any press stops all three tweens. OnCenterFinished restarts them once the drag settles, if
  /// there is more than one banner.
  /// </summary>
  void OnPress(bool isDown) {
    StopTweenPosition();
  }

  void UpdateInformation() {
    UpdateBanner();
    UpdateDots();
  }

  #region Drag
  /// <summary>
  /// Runs when a drag settles. Settling on the left slot steps back one record, settling on the
  /// right steps forward, and the center keeps the index. The panel is then reset and the slots
  /// refilled, so the chosen content shows in the middle slot again.
  /// </summary>
  void OnCenterFinished() {
    if (centerOnChild.centeredObject == bannerObjectLeft) {
      currentDataIndex = prevDataIndex;

    } else if (centerOnChild.centeredObject == bannerObjectRight) {
      currentDataIndex = nextDataIndex;
    }

    bannerPanel.ResetPosition();
    UpdateInformation();

    if (bannerDataList.Count > 1) {
      ResetTweenPosition();
    }
  }
  #endregion Drag

  #region Information  
  /// <summary>
  /// With 2 banners and index 0, prev is (0-1+2)%2 = 1 and next is (0+1)%2 = 1, so the left and
  /// right slots both show record 1.
  /// </summary>
  void UpdateBanner() {
    SetInformation(bannerLeft, bannerDataList[prevDataIndex]);
    SetInformation(bannerCenter, bannerDataList[currentDataIndex]);
    SetInformation(bannerRight, bannerDataList[nextDataIndex]);
  }

  /// <summary>
  /// The image loader depends on the screen type. The analytics action and label copy the scene and
  /// image names, so each click is logged with the banner's target.
  /// </summary>
  void SetInformation(BannerContents banner, INFORMATION_BANNER_DATA data) {
    if (bannerType == INFORMATION_BANNER_DATA.BannerType.Home) {
      ImageLoader.LoadBannerImage(data.imageName, banner.imageTexture);
    } else {
      ImageLoader.LoadTradeShopBannerImage(data.imageName, banner.imageTexture);
    }

    banner.jumpScene.SetSceneName(data.sceneName);

    banner.analytics.Category = "Banner";
    banner.analytics.Action = data.sceneName;
    banner.analytics.Label = data.imageName;
  }

  BannerContents GetBannerContents(GameObject bannerObject) {
    var contents = new BannerContents();
    contents.imageTexture = bannerObject.GetComponentInChildren<UITexture>();
    contents.tweenPosition = bannerObject.GetComponentInChildren<TweenPosition>();
    contents.jumpScene = bannerObject.GetComponentInChildren<JumpScene>();
    // AddComponent adds a new GoogleAnalyticsTrigger rather than finding one; SetupBanner calls
    // this once per slot.
    contents.analytics = bannerObject.AddComponent<GoogleAnalyticsTrigger>();
    return contents;
  }
  #endregion Information

  #region Dots
  /// <summary>
  /// The list is created before the early return, so UpdateDots finds an empty list rather than
  /// null when there is only one banner.
  /// </summary>
  void SetupDots() {
    dotSprite = new List<UISprite>();

    if (bannerDataList.Count <= 1) {
      dotsGrid.gameObject.SetActive(false);
      return;
    }

    var dotsTransform = dotsGrid.transform;
    // The grid has a fixed set of dot children. Those past the banner count are hidden, and the
    // rest are kept in order, so dot i marks banner i.
    int spriteCount = dotsTransform.childCount;
    for (int i = 0; i < spriteCount; i++) {
      var targetTransform = dotsTransform.GetChild(i);

      if (i >= bannerDataList.Count) {
        targetTransform.gameObject.SetActive(false);
        continue;
      }

      dotSprite.Add(targetTransform.GetComponent<UISprite>());
    }

    // Shifts the grid by half a cell per hidden dot so the visible dots stay centered. With 5
    // children and 3 banners, the 2 hidden dots move it one cellWidth along x.
    int hideDotCount = spriteCount - dotSprite.Count;
    var pos = dotsGrid.transform.localPosition;
    pos.x += dotsGrid.cellWidth / 2f * hideDotCount;
    dotsGrid.transform.localPosition = pos;
    // Asks the NGUI grid to lay out its active children again on its next update.
    dotsGrid.repositionNow = true;
  }

  void UpdateDots() {
    for (int i = 0; i < dotSprite.Count; i++) {
      dotSprite[i].spriteName = (currentDataIndex == i) ? dotOn : dotOff;
    }
  }
  #endregion Dots


  #region Arrows
  void SetupArrows() {
    // Arrows appear only when there is another banner to move to.
    bool enableArrow = bannerDataList.Count > 1;
    arrowLeft.SetActive(enableArrow);
    arrowRight.SetActive(enableArrow);
  }
  #endregion Arrows
}
