/*
 * Drives the replay hole-set selection screen. Awake hides the area banner, loads the header, chat
 * and touch-screen overlay under the 2D camera, and hooks the class window so the arrows hide
 * while it is open. Start builds the hole-set list, the texts and the class icon, loads the event
 * score banner, and may open the class window once. Child buttons reach this screen through
 * SendMessageUpwards: SetActiveTouchScreen toggles the overlay and ShowRewardDetail reaches the
 * class window. The return button backs out of the class window one page at a time before it
 * leaves for the main menu.
 */
using Solleren.IteratorTasks;
using UnityEngine;
using System.Linq;
using System.Collections.Generic;
using Solleren.Eagle.Network;
using Eagle.UI;

public class ReplayHoleSetSelectHUD : UIBehaviour
{
    [SerializeField]
    private List<GameObject> classPointMin = new List<GameObject>();
    [SerializeField]
    private List<GameObject> classPointMax = new List<GameObject>();
    [SerializeField]
    private UILabel areaNumberLabel;
    [SerializeField]
    private UILabel areaNameLabel;
    [SerializeField]
    private HoleSetButtonTable holeSetButtonTable;
    [SerializeField]
    private UILabel helpTextLabel;
    [SerializeField]
    private UILabel dayLabel;
    [SerializeField]
    private UILabel seasonLabel;
    [SerializeField]
    private UILabel descriptionLabel;
    [SerializeField]
    private GameObject areaNameBanner;
    [SerializeField]
    private GameObject eventContestBanner;
    [SerializeField]
    private UISprite classIconSprite;
    [SerializeField]
    private UILabel classIconPoint;
    [SerializeField]
    private UISlider classIconSlider;
    [SerializeField]
    private ClassRewardWindow classRewardWindow;
    [SerializeField]
    private UISprite arrowLeftSprite;
    [SerializeField]
    private UISprite arrowRightSprite;
  	[SerializeField]
    private string eventMiniPanelPath;
    private GameObject touchScreen;

    private void Awake()
    {
        this.areaNameBanner.SetActive(false);
        this.Load2DUIObjects();
        this.classRewardWindow.onOpen += this.OnOpenClassRewardWindow;
        this.classRewardWindow.onClose += this.OnCloseClassRewardWindow;
    }

    private void Start()
    {
        this.ShowHoleSetList();
        this.UpdateTexts();
        this.UpdateClassIcon();
        this.LoadEventScore();
        this.ShowClassRewardWindowOnce();
    }

    private void LoadEventScore() {
        // The banner stays hidden unless an event is in session, a point type exists and the event
        // has a last reward; each missing piece returns early.
        this.eventContestBanner.SetActive(false);
        if (!EventTable.IsEventExists || !EventTable.CurrentEvent.IsInSession)
      		return;
  		int eventCode = EventTable.CurrentEvent.code;
      List<TOURNAMENT_POINT_TYPE> pointTypeList = EventRewardTable.GetPointTypeList(eventCode);
      if (pointTypeList.Count == 0)
      		return;
      // Only the first point type is used.
      TOURNAMENT_POINT_TYPE pointType = pointTypeList[0];
      EVENT_REWARD_DATA reward = EventRewardTable.GetLastReward(eventCode, pointType);
      if (reward == null)
      		return;

      WebAPIManager apiManager = WebAPIManager.GetInstance();
      WebAPI api = apiManager.WebAPI;
      // pointValue is captured by both completion handlers: the first sets it and the second,
      // attached after it, displays and registers it.
      int pointValue = 0;
      Solleren.IteratorTasks.Task<ListTournamentRankingsResponse> rankTask
        = api.Interface.ListTournamentRankingsAsync(apiManager.CharacterInfo.Id, eventCode, (int) pointType).
          OnComplete(t => {
            if(t.IsCompleted) {
                if(reward.competition_type == COMPETITION_TYPE.INDIVIDUAL) {
                    // An individual contest uses the player's own record for this point type; with
                    // no match, or with another competition type, the value stays 0.
                    EventScoreInfo ranking = t.Result.MyRecords.FirstOrDefault(record => record.PointType == (int) pointType);
                    if(ranking != null) {
                       pointValue = ranking.Value;
                    }
                } else if(reward.competition_type == COMPETITION_TYPE.TEAM) {
                    pointValue = t.Result.Points;
                }
            }
         });
      api.StartTask(rankTask.OnComplete(t => {
         if(rankTask.IsCompleted) {
         // The panel asset loads only after the rankings request completes, and a failed asset
         // load throws.
         AssetLoader.LoadAsync(this.eventMiniPanelPath, AssetKind.UIs,load => {
            if (!string.IsNullOrEmpty(load.ErrorMsg))
							throw new System.Exception("[ASSET BUNDLE] Load AssetBundle failed. " + load.AssetPath);
            // Unity's destroyed-object check stops the callback if the banner was torn down during
            // the asynchronous load.
            if(!this.eventContestBanner)
            		return;
            EventMiniPanel panel =
                         NGUITools.AddChild(this.eventContestBanner, load.GetMainAsset() as GameObject)
                                  .GetComponent<EventMiniPanel>();
             panel.EventCurrentPointLabel.text = pointValue.ToString();
             panel.EventCompletePointLabel.text = reward.point_value.ToString();
             // The stamp shows once the goal is met, for example at 12 points against a reward
             // value of 10, and also at exactly 10.
             panel.EventCompleteStamp.SetActive(pointValue >= reward.point_value);
             Eagle.SharedObjectManager.Register("TournamentWinCount", pointValue);
            this.eventContestBanner.SetActive(true);
         });
         }
      }), () => this.LoadEventScore(), true);
    }

    private void ShowClassRewardWindowOnce()
    {
        // The class window opens only when ReadOnceFlag returns true for the ClassRewardWindow
        // key.
        if (!PlayerPrefsManager.ReadOnceFlag<PlayerPrefsManager.UserKey>(PlayerPrefsManager.UserKey.ClassRewardWindow))
            return;
        this.OnClassButton();
    }

    private void Load2DUIObjects()
    {
        UICamera parentCamera = this.transform.Find("2D UI Objects").GetComponentInChildren<UICamera>();
        Transform t = parentCamera.transform;
        this.LoadChildUI(t, "UIs/HeaderUI/Header UI").GetComponent<HeaderUI>();
        this.LoadChildUI(t, GuildChatUI.chatUIPath);
        this.touchScreen = this.LoadChildUI(t, "UIs/ReplayHoleSetSelectHUD/2DParts/Screen Touch UI");
        // The overlay starts hidden and is later turned on and off by hole-set buttons through
        // SetActiveTouchScreen.
        this.touchScreen.SetActive(false);
    }

    private void ShowHoleSetList()
    {
        this.helpTextLabel.text = TextManager.GetString("BATTLE_SELECT_HOLE_SET");
        this.holeSetButtonTable.CreateHoleSetButton();
    }

    private void UpdateTexts()
    {
        this.descriptionLabel.text = TextManager.GetString("BATTLE_SELECT_DESCRIPTION");
        FeatureFlagInfo flagInfo = EnabledFeatures.Instance.GetFlagInfo("HoleSetSeasonInfo");
        if (flagInfo == null)
            return;
        // The flag's Extra holds comma-separated values: the first goes to the season label and
        // the second to the day label. With fewer than two values both labels are left unchanged.
        string[] strArray = flagInfo.Extra.Split(',');
        if (strArray.Length < 2)
            return;
        this.seasonLabel.text = strArray[0];
        this.dayLabel.text = strArray[1];
    }

    private void UpdateClassIcon()
    {
        var characterInfo = WebAPIManager.GetInstance().CharacterInfo;
        var rank = characterInfo.Rank;

        // ランク画像
        PLAYER_RANK_DATA rankData = PlayerRankTable.GetRankData(rank);
        this.classIconSprite.spriteName = rankData.name;

        // ランクポイント
        var rankPoints = characterInfo.RankPoints;
        this.classIconPoint.text = string.Format("{0}pt", rankPoints);

        // ランクポイントゲージ
        this.classIconSlider.value = rankPoints / 1000f;

        // ランク維持/昇格有効マーク
        this.classPointMin.ForEach(c => c.SetActive(false));
        this.classPointMax.ForEach(c => c.SetActive(false));
        if (characterInfo.IsRankDemotive())
            this.classPointMin.ForEach(c => c.SetActive(true));
        if (characterInfo.IsRankPromotive())
            this.classPointMax.ForEach(c => c.SetActive(true));

    }

    private void OnClassButton()
    {
        this.classRewardWindow.Open();
    }

    private void OnPressReturnButton()
    {
        // The back action closes the class window one page at a time before it ever leaves the
        // scene.
        if (this.classRewardWindow.IsOpen)
        {
            this.classRewardWindow.Close();
        }
        else
        {
            Eagle.SceneSelector.LoadMainMenu();
        }
    }

    private void SetActiveTouchScreen(bool flag)
    {
        this.touchScreen.SetActive(flag);
    }

    private void OnOpenClassRewardWindow()
    {
        this.EnableArrowSprite(false);
    }

    private void OnCloseClassRewardWindow()
    {
        this.EnableArrowSprite(true);
    }

    private void EnableArrowSprite(bool enable)
    {
        // The arrows are hidden while the class window is open and shown again when it closes.
        arrowLeftSprite.enabled = enable;
        arrowRightSprite.enabled = enable;
    }
}
