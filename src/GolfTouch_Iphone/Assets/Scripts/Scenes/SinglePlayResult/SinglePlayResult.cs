/*
 * Runs the single-play result screen as a chain of steps, skipping any step that doesn't apply:
 * medals, medal bonuses, reward summary, storage extension, gem reward, level up, first level-up,
 * unlocked-hole windows, hard mode, hole end message, team event, the Welsaza dialog and finally
 * the menu. Each Show method displays one UI group and stores the following step in onChangeState.
 * A screen touch runs that step only while touchToNextEnabled is set. Animations report back
 * through the public Finish methods, which enable touch and choose the next step. Most steps read
 * the shared FinishHoleResponse and compare the current CharacterInfo with beforeInfo, so
 * SetBeforeCharacterInfo must run before ShowFirstUIGroup.
 */
using System;
using System.Collections.Generic;
using Solleren.Eagle.Network;
using HutongGames.PlayMaker;
using UnityEngine;

using Eagle;
using Eagle.UI;

/// <summary>
/// Result scene.
/// </summary>
public class SinglePlayResult : MonoBehaviour
{
    #region Member
    [SerializeField]
    private MedalGetUIGroup medalGetUIGroup;

    [SerializeField]
    private MedalBonusUIGroup medalBonusUIGroup;

    [SerializeField]
    private FirstStepResultUIGroup firstStepResultUIGroup;

    [SerializeField]
    private GetGemResultUIGroup getGemResultUIGroup;

    [SerializeField]
    private LevelUpResultUIGroup levelUpResultUIGroup;

    [SerializeField]
    private HardModeOpenUIGroup hardModeOpenUIGroup;

    private HoleEndMessageUIGroup holeEndMessageUIGroup;

    private FirstLvupUIGroup firstLvupUIGroup;

    [SerializeField]
    private MenuUIGroup menuUIGroup;

    [SerializeField]
    private GameObject touchToNextBannerUI;

    [SerializeField]
    private SinglePlayResultStorageExtensionDialog storageExtensionDialog;

    /// <summary>
    /// Gates OnTouchScreenToNext. EnableTouchButton sets it together with the banner, and
    /// DisableTouchButton clears both.
    /// </summary>
    private bool touchToNextEnabled;
    /// <summary>
    /// The step run on the next accepted touch. When it is null, touching does nothing, as on the
    /// menu or while the Welsaza dialog is in control.
    /// </summary>
    private Action onChangeState;

    /// <summary>
    /// Stroke count before this play. It may be null, and it is passed as is to the medal
    /// calculation and to the medals panel.
    /// </summary>
    public int? BeforeStrokeCount;
    public SinglePlayResultBeforeInformation beforeInfo;
    
    public HoleRecord HoleRecord { get; set; }
    /// <summary>
    /// The group now on screen. Its type is also checked by the tutorial branch of
    /// OnTouchScreenToNext.
    /// </summary>
    private IResultUIGroup currentUIGroup = null;
    #endregion

    #region MonoBehaviour callback
    /// <summary>
    /// Raises the start event.
    /// </summary>
    private void Start()
    {
        // Menu buttons are exposed to the tutorial state machine only when one exists.
        if (TutorialManager.Instance.Fsm != null) { 
            SetFsmVariables ();
        }
    }

    /// <summary>
    /// Sets the fsm variables.
    /// </summary>
    private void SetFsmVariables()
    {
        // The variable names must match those defined in the tutorial FSM, or GetFsmGameObject
        // will not find them.
        var values = TutorialManager.Instance.Fsm.FsmVariables;
        values.GetFsmGameObject ("ResultMenuRetryButton").Value = menuUIGroup.retryButton;
        values.GetFsmGameObject ("ResultMenuNextButton").Value = menuUIGroup.nextButton;
        values.GetFsmGameObject ("ResultMenuLockerButton").Value = menuUIGroup.lockerButton;
        values.GetFsmGameObject ("ResultMenuGachaButton").Value = menuUIGroup.gachaButton;
        values.GetFsmGameObject ("ResultMenuHoleSelectButton").Value = menuUIGroup.holeSelectButton;
    }
    #endregion


    /// <summary>
    /// Hides the previous group before showing the new one. Passing null just hides whatever is on
    /// screen.
    /// </summary>
    private void SetCurrentUIGroup(IResultUIGroup uiGroup)
    {
        if (currentUIGroup != null)
            currentUIGroup.HideAll();

        currentUIGroup = uiGroup;

        if (currentUIGroup != null)
            currentUIGroup.ShowAll();
    }

    /// <summary>
    /// 次へボタンを有効化
    /// </summary>
    public void EnableTouchButton()
    {
        touchToNextBannerUI.SetActive(true);
        touchToNextEnabled = true;
    }

    /// <summary>
    /// 次へボタン無効化
    /// </summary>
    private void DisableTouchButton()
    {
        touchToNextBannerUI.SetActive(false);
        touchToNextEnabled = false;
    }

    private void ShowMedalGetUIGroup()
    {
        DisableTouchButton();
        // The label starts at the old total. MedalLabelUpdate later switches it to the new total,
        // and touch stays off until FinishMedalGetAnimation.
        medalGetUIGroup.medalCountLabel.text = string.Format(medalGetUIGroup.medalCountFormat, medalGetUIGroup.medalBefore);
        medalGetUIGroup.medalsPanel.SetHoleRecordAndReposition(HoleRecord, BeforeStrokeCount);
        SetCurrentUIGroup(medalGetUIGroup);
    }

    public void MedalLabelUpdate()
    {
        medalGetUIGroup.medalCountLabel.text = string.Format(medalGetUIGroup.medalCountFormat, medalGetUIGroup.medalAfter);
    }

    /// <summary>
    /// Called when the medal animation ends. It queues bonus index 0 if the response has any medal
    /// bonuses, otherwise the summary.
    /// </summary>
    public void FinishMedalGetAnimation()
    {
        TutorialManager.Instance.SendEvent("FINISH RESULT PERFOMANCE");
        EnableTouchButton();

        FinishHoleResponse response = SharedObjectManager.Get<FinishHoleResponse>();
        if (response.MedalBonuses != null && response.MedalBonuses.Count > 0)
        {
            onChangeState = () =>
            {
                ShowMedalBonusUIGroup(0);
            };
        }
        else
        {
            onChangeState = ShowFirstUIGroup;
        }
    }

    /// <summary>
    /// Shows the bonus at medalNum and stores that index in currentNum for
    /// FinishMedalBonusAnimation. It hides and assigns the group directly rather than through
    /// SetCurrentUIGroup.
    /// </summary>
    private void ShowMedalBonusUIGroup(int medalNum)
    {
        if (currentUIGroup != null)
            currentUIGroup.HideAll();
        DisableTouchButton();
        medalBonusUIGroup.currentNum = medalNum;
        FinishHoleResponse response = SharedObjectManager.Get<FinishHoleResponse>();
        MedalBonus medalBonus = response.MedalBonuses[medalNum];
        // With zero items only a warning is logged, and the group is still shown. With one item
        // the single-card layout is used. With two or more, the two-card layout shows only the
        // first two items.
        if (medalBonus.ItemInfos.Count == 0)
        {
            Debug.LogWarning("wrong medal bonus");
        }
        else if (medalBonus.ItemInfos.Count == 1)
        {
            medalBonusUIGroup.oneItemCard.SetActive(true);
            medalBonusUIGroup.twoItemCards.SetActive(false);
            SetMedalBonusItemCards(medalBonusUIGroup.itemCard1, medalBonus.ItemInfos[0]);
        }
        else
        {
            medalBonusUIGroup.oneItemCard.SetActive(false);
            medalBonusUIGroup.twoItemCards.SetActive(true);
            SetMedalBonusItemCards(medalBonusUIGroup.itemCard1, medalBonus.ItemInfos[0]);
            SetMedalBonusItemCards(medalBonusUIGroup.itemCard2, medalBonus.ItemInfos[1]);
        }

        currentUIGroup = medalBonusUIGroup;

        if (currentUIGroup != null)
            currentUIGroup.ShowAll();
    }

    /// <summary>
    /// Every card in the list gets the same item, so each layout variant holds matching content.
    /// </summary>
    private void SetMedalBonusItemCards(List<MedalBonusItemCard> itemCards, ItemInfo info)
    {
        foreach (var itemCard in itemCards)
        {
            SetMedalBonusItemCard(itemCard, info);
        }
    }

    private void SetMedalBonusItemCard(MedalBonusItemCard itemCard, ItemInfo info)
    {
        // Item name and icon come from master data by item code. The description shows the amount.
        ITEM_DATA itemdata = MasterDataManager.Instance.GetItemData(info.MasterItemCode);
        ImageLoader.LoadItemIcon(itemdata.iconPath, itemCard.icon);
        itemCard.name.text = itemdata.name;
        itemCard.descriptionObject.SetActive(true);
        itemCard.description.text = TextManager.Format("HOLE_FINISH_MEDAL_BONUS_ITEM_NUM_FORMAT", info.Amount);
    }

    /// <summary>
    /// Chooses what follows a bonus. With 3 bonuses and currentNum 1, nextNum is 2 and 3 &gt; 2, so
    /// bonus 2 is queued. After bonus 2, nextNum is 3, which is not below the count, so the summary
    /// is queued.
    /// </summary>
    public void FinishMedalBonusAnimation()
    {
        EnableTouchButton();
        FinishHoleResponse response = SharedObjectManager.Get<FinishHoleResponse>();
        int nextNum = medalBonusUIGroup.currentNum + 1;
        if (response.MedalBonuses.Count > nextNum)
        {
            onChangeState = () =>
            {
                ShowMedalBonusUIGroup(nextNum);
            };
        }
        else
        {
            onChangeState = ShowFirstUIGroup;
        }
    }

    /// <summary>
    /// Binds the hole record to the summary view. The storage dialog is queued only when MaxStorage
    /// grew during this play, and that dialog continues with AfterFirstUIEvent.
    /// </summary>
    private void ShowFirstUIGroup()
    {
        SetCurrentUIGroup(firstStepResultUIGroup);

        var info = firstStepResultUIGroup.rewardsSummaryUI.GetComponent<SinglePlayResultInfoViewModel>();
        info.SetHoleRecord(HoleRecord);

        if (beforeInfo.MaxStorage < WebAPIManager.GetInstance().CharacterInfo.MaxStorage)
            onChangeState = ShowStorageExtensionDialog;
        else
            onChangeState = AfterFirstUIEvent;
    }

    private void ShowStorageExtensionDialog()
    {
        storageExtensionDialog.Show(beforeInfo.MaxStorage, WebAPIManager.GetInstance().CharacterInfo.MaxStorage, AfterFirstUIEvent);
    }

    /// <summary>
    /// Public because the storage dialog calls it back. The gem step runs only when the response
    /// carries a reward item.
    /// </summary>
    public void AfterFirstUIEvent()
    {
        FinishHoleResponse response = SharedObjectManager.Get<FinishHoleResponse>();

        if (response.RewardItem != null)
            ShowGetGemUIGroup();
        else
            ShowLevelUpUIGroup();
    }

    private void ShowGetGemUIGroup()
    {
        SetCurrentUIGroup(getGemResultUIGroup);

        FinishHoleResponse response = SharedObjectManager.Get<FinishHoleResponse>();

        if (response.RewardItem != null)
        {
            var rewardItem = getGemResultUIGroup.scoreBonusEffectUI.GetComponent<SinglePlayResultRewardItem>();
            rewardItem.ItemInfo = response.RewardItem;
        }

        onChangeState = ShowLevelUpUIGroup;
    }

    /// <summary>
    /// While the reward item is still animating, a touch only skips the animation (and only after
    /// the SingleGolfPlay tutorial is achieved), then returns. onChangeState stays unchanged, so
    /// the next touch retries this step.
    /// </summary>
    private void ShowLevelUpUIGroup()
    {
        var reward = getGemResultUIGroup.scoreBonusEffectUI.GetComponent<SinglePlayResultRewardItem>();
        if (reward.IsAnimating)
        {

            if (TutorialManager.Instance.IsTutorialAchieved(TutorialStepID.SingleGolfPlay))
            {
                reward.SkipToRewardResult();
            }
            return;
        }

        // This local delegate shadows the method name. It shows the level-up group and queues the
        // first-level-up check.
        Action ShowLevelUpUIGroup = () =>
        {
            SetCurrentUIGroup(levelUpResultUIGroup);
            onChangeState = ShowFirstLvupUIGroup;
        };
        FinishHoleResponse response = SharedObjectManager.Get<FinishHoleResponse>();
        var isShowRewardItemDialog = false;
        // A null RewardItemIsPresent counts as false. When it is true, a yes-only dialog comes
        // first and the level-up group appears on Yes.
        if (response.RewardItemIsPresent.HasValue)
        {
            isShowRewardItemDialog = response.RewardItemIsPresent.Value;
        }

        if (isShowRewardItemDialog)
        {
            var title = TextManager.GetString("HOLE_FINISH_REWARD_DIALOG_TITLE");
            var message = TextManager.GetString("HOLE_FINISH_REWARD_DIALOG_MESSAGE");

            OpenCommonDialog(title, message, ShowLevelUpUIGroup, () => { });
        }
        else
        {
            ShowLevelUpUIGroup();
        }
    }

    private void ShowFirstLvupUIGroup()
    {
        // The special first-level-up group appears only when the character was level 1 and has
        // since levelled up. Otherwise the flow jumps straight to the normal unlocked-hole window.
        if (beforeInfo.Level == 1 && beforeInfo.Level < WebAPIManager.GetInstance().CharacterInfo.Level)
        {
            var ui = new FirstLvupUIGroup();
            SetCurrentUIGroup(ui);
            onChangeState = () => ShowUnlockedHoleMessage(HOLE_CATEGORY.NORMAL, ShowHardModeOpenUIGroup);
        }
        else
        {
            ShowUnlockedHoleMessage(HOLE_CATEGORY.NORMAL, ShowHardModeOpenUIGroup);

        }
    }

    /// <summary>
    /// Both handlers are attached even though the dialog is created yes-only.
    /// </summary>
    private void OpenCommonDialog(string title, string message, Action onYes, Action onNo)
    {
        YesNoDialogPanel yesNoDialog = YesNoDialogPanel.CreateDialog(
            UIBehaviour.Find2DUiCamera(),
            message,
            title,
            YesNoDialogPanel.DIALOG_TYPE.YES_ONLY
        );

        yesNoDialog.onYesClick += onYes;
        yesNoDialog.onNoClick += onNo;
    }

    /// <summary>
    /// Hides the current group and hands control to the window, which receives next. onChangeState
    /// is left as it was.
    /// </summary>
    private void ShowUnlockedHoleMessage(HOLE_CATEGORY category, Action next)
    {
        if (currentUIGroup != null)
            currentUIGroup.HideAll();

        UnlockedHoleNPCWindow.ShowWindow(category, next);

    }

    private void ShowHardModeOpenUIGroup()
    {
        // The hard-mode panel is shown once per character: the prefs flag is set to 1 when it is
        // shown. If hard mode is locked or the panel was already read, the flow goes straight to
        // the hard unlocked-hole window.
        bool hasReadRecently = PlayerPrefsManager.GetInt<PlayerPrefsManager.CharacterKey>(
            PlayerPrefsManager.CharacterKey.ReadHardModeUnlockMessage) != 0;

        if (!CharacterHoleInfo.IsHardModeUnlocked() || hasReadRecently)
        {
            ShowUnlockedHoleMessage(HOLE_CATEGORY.HARD, ShowHoleEndMessageUIGroup);
        }
        else
        {
            SetCurrentUIGroup(hardModeOpenUIGroup);
            PlayerPrefsManager.SetInt<PlayerPrefsManager.CharacterKey>(PlayerPrefsManager.CharacterKey.ReadHardModeUnlockMessage, 1);
            onChangeState = () => ShowUnlockedHoleMessage(HOLE_CATEGORY.HARD, ShowHoleEndMessageUIGroup);
        }
    }

    private void ShowHoleEndMessageUIGroup()
    {
        var holeId = HoleRecord.GetHoleId();
        // The last hole id whose end message was shown is stored per user. Clearing the same final
        // hole again shows nothing, while a different final hole shows the message again.
        var endMessageHoleId = PlayerPrefsManager.GetInt<PlayerPrefsManager.UserKey>(PlayerPrefsManager.UserKey.EndMessageHoleId);

        if (HoleRecord.IsClearedEndOfHole() && holeId != endMessageHoleId)
        {
            PlayerPrefsManager.SetInt<PlayerPrefsManager.UserKey>(PlayerPrefsManager.UserKey.EndMessageHoleId, holeId);
            SetCurrentUIGroup(new HoleEndMessageUIGroup());
            onChangeState = () => ShowTeamEventResult(ShowWelsazaDialog);
        }
        else
        {
            ShowTeamEventResult(ShowWelsazaDialog);
        }
    }

    private void ShowTeamEventResult(Action next)
    {
        // The team event result is skipped before the GuideToTheHole3 tutorial step is achieved,
        // when no event is in session, or when the response has no TeamEventPp. In each of these
        // cases next runs immediately.
        if (!TutorialManager.Instance.IsTutorialAchieved(TutorialStepID.GuideToTheHole3))
        {
            next();
            return;
        }

        var teamEventData = TeamEventTable.CurrentEvent;
        var response = SharedObjectManager.Get<FinishHoleResponse>();

        if (teamEventData == null || !teamEventData.IsInSession ||
            response.TeamEventPp == null)
        {
            next();
            return;
        }

        DisableTouchButton();
        // The team event prefab is loaded as a child of this object, and its dialog receives next
        // as its continuation.
        var layer = NGUITools.AddChild(gameObject, Resources.Load("UIs/Team Event HUD/Team Event Golf Play Result") as GameObject);
        var dialog = layer.GetComponent<TeamEventSinglePlayResultDialog>();
        dialog.SetInfo(next, response.TeamEventPp.Value, response.TeamEventTep.Value);
    }

	/// <summary>
	/// The final step. Clearing onChangeState ends the touch chain, and AppReview.Check is given
	/// the challenger encounter check and the hole score.
	/// </summary>
	private void ShowMenuUIGroup()
	{
		SetCurrentUIGroup(menuUIGroup);
		DisableTouchButton();
		AppReview.Check(this.CheckChallengerEncount, this.HoleRecord.GetScore());
		onChangeState = null;
	}

    /// <summary>
    /// Hides every group and clears onChangeState so touches are ignored while the Welsaza dialog
    /// decides. The dialog then leads to the menu.
    /// </summary>
    private void ShowWelsazaDialog()
    {
        DisableTouchButton();
        SetCurrentUIGroup(null);
        onChangeState = null;
        WelsazaDialog.CheckFlagAndShowDialog(ShowMenuUIGroup);
    }

    /// <summary>
    /// チャレンジャーエンカウント処理
    /// </summary>
    private void CheckChallengerEncount()
    {
        // The encounter dialog is shown only when the check finishes and no encounter is reserved.
        ChallengerEncount.Instance.CheckEncount(
            ChallengerEncount.EncountCheckType.SingleResult,
            () =>
            {
                if (ChallengerEncount.Instance.IsReserve() == false)
                {
                    ChallengerEncount.Instance.ShowEncountDialog();
                }
            });
    }

    /// <summary>
    /// OnTouchScreen
    /// </summary>
    public void OnTouchScreenToNext()
    {
        if (!touchToNextEnabled) return;
        if (onChangeState == null) return;

        // During the SingleGolfPlay tutorial step, this handler never runs onChangeState itself;
        // it sends a tutorial event for specific screens. The delegate comparisons match only when
        // onChangeState was assigned from that same method group, so lambdas never match.
        if (TutorialManager.Instance.TutorialStep == TutorialStepID.SingleGolfPlay)
        {
            if (currentUIGroup is FirstStepResultUIGroup &&
                (onChangeState == AfterFirstUIEvent || onChangeState == ShowStorageExtensionDialog))
            {
                TutorialManager.Instance.SendEvent("ON TOUCH SCORE RESULT");
            
            }
            else if (currentUIGroup is GetGemResultUIGroup &&
                (onChangeState == ShowLevelUpUIGroup))
            {
                var reward = getGemResultUIGroup.scoreBonusEffectUI.GetComponent<SinglePlayResultRewardItem>();
                if (!reward.IsAnimating)
                    TutorialManager.Instance.SendEvent("ON ITEM GET RESULT");
            }
            else if (currentUIGroup is LevelUpResultUIGroup &&
                (onChangeState == ShowFirstLvupUIGroup))
            {
                TutorialManager.Instance.SendEvent("ON LEVEL UP RESULT");
            }
        }
        else
        {
            onChangeState();
        }
    }

    /// <summary>
    /// A null-safe call to the queued step without the touch and tutorial gates.
    /// </summary>
    private void OnChangeState()
    {
        if (onChangeState != null)
            onChangeState();
    }

    public void ShowResult(GameObject sender)
    {
        // Medals for this hole are computed from the stroke count before and after the play. Max
        // keeps a worse score from lowering the count.
        int medalBefore = SinglePlayResultMedals.CalcMedalNum(HoleRecord.GetHoleId(), BeforeStrokeCount);
        int medalAfter = Mathf.Max(SinglePlayResultMedals.CalcMedalNum(HoleRecord.GetHoleId(), HoleRecord.StrokeCount), medalBefore);

        // The local medal values are per-hole counts, while these fields are totals. For example,
        // with 1 medal before, 3 after and a response MedalCount of 10, medalAfter is 10 and
        // medalBefore is 10 - (3 - 1) = 8.
        medalGetUIGroup.medalAfter = SharedObjectManager.Get<FinishHoleResponse>().CharacterInfo.MedalCount;
        medalGetUIGroup.medalBefore = medalGetUIGroup.medalAfter - (medalAfter - medalBefore);

        if (medalBefore < medalAfter)
        {
            ShowMedalGetUIGroup();
        }
        else
        {
            // With no new medals, the medal animation is skipped and touch goes straight to the
            // summary.
            TutorialManager.Instance.SendEvent("FINISH RESULT PERFOMANCE");
            EnableTouchButton();
            onChangeState = ShowFirstUIGroup;
        }
    }

    /// <summary>
    /// 新記録の判定情報をセットします
    /// </summary>
    /// <param name="isScoreNewRecord">Is score new record.</param>
    /// <param name="isPPNewRecord">Is PP new record.</param>
    public void SetNewRecordJudgementInfo(bool isScoreNewRecord, bool isPPNewRecord)
    {
        var info = firstStepResultUIGroup.rewardsSummaryUI.GetComponent<SinglePlayResultInfoViewModel>();
        info.SetNewRecordJudgementInfo(isScoreNewRecord, isPPNewRecord);
    }

    /// <summary>
    /// The same snapshot goes to the experience counter, which reads it in its own Start, so this
    /// must be called before that component starts.
    /// </summary>
    public void SetBeforeCharacterInfo(int level, int experience, int maxStorage)
    {
        beforeInfo = new SinglePlayResultBeforeInformation(level, experience, maxStorage);

        var info = levelUpResultUIGroup.experienceCounterUI.GetComponent<SinglePlayResultExperience>();
        info.BeforeInfo = beforeInfo;
    }
}

/// <summary>
/// Level, experience and max storage taken before the play, compared later against the current
/// CharacterInfo.
/// </summary>
public class SinglePlayResultBeforeInformation
{
    public int Level;
    public int Experience;
    public int MaxStorage;

    public SinglePlayResultBeforeInformation(int level, int experience, int maxStorage)
    {
        Level = level;
        Experience = experience;
        MaxStorage = maxStorage;
    }
}
