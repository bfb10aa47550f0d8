/*
 * Shows a detail dialog for one trial stage. It covers the hole info, the clear conditions, the
 * trophy score thresholds and rewards, the player's best result, a start-pin marker on the hole
 * map, and a ranking of guild members' records for the stage. Either Open overload stores the
 * stage data and play callback, then calls ResetView, which replays the scale tween, resets which
 * sections are visible and runs each Update step in turn. The first overload first fetches the
 * member logs for the player's guild from the web API. Every Update step reads the stageData
 * field, so it must be set before ResetView runs.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using Solleren.Eagle.Network;
using CharacterInfo = Solleren.Eagle.Network.CharacterInfo;

public class TrialHoleDetailDialog : MonoBehaviour
{
	/// <summary>
	/// Y positions the start-pin flag switches between: UpdateFlagUIPosition picks mapPinPosDown
	/// when the pin's stage y is at or below mapPinStateThreshold, otherwise mapPinPosUp.
	/// </summary>
	[SerializeField]
	private float mapPinPosUp = 35.5f;
	[SerializeField]
	private float mapPinPosDown = -37.5f;
	[SerializeField]
	private int mapPinStateThreshold = 100;

	[SerializeField]
	private GameObject trophyConditionsRoot;
	[SerializeField]
	private GameObject trophyRewardRoot;
	[SerializeField]
	private GameObject stageRankingRoot;
	[SerializeField]
	private UILabel stageNumber;
	[SerializeField]
	private UILabel holeName;
	[SerializeField]
	private UILabel holePar;
	[SerializeField]
	private UILabel holeDistance;
	[SerializeField]
	private UITexture holeMap;
	[SerializeField]
	private UILabel holeStamina;

	[SerializeField]
	private UILabel clearConditionLabel;

	[SerializeField]
	private UILabel bestResultScoreLabel;
	[SerializeField]
	private UILabel bestResultUnitLabel;

	[SerializeField]
	private GameObject playButton;
	[SerializeField]
	private UISprite playButtonSprite;

	[SerializeField]
	private TweenScale panelTween;
	
	/// <summary>
	/// One entry per trophy tier, set in the inspector; UpdateTrophyRewardInfo reads
	/// stageData.TrophyScoreList at the same index, so this list must not be longer than the
	/// stage's score list.
	/// </summary>
	[SerializeField]
	private List<TrophyRewardInfo> trophyRewardList;
	
	/// <summary>
	/// One entry per reward tier; UpdateRewardLabelInfo reads stageData.TrophyRewardList at the
	/// same index, so the same length rule applies.
	/// </summary>
	[SerializeField]
	private List<RewardLabelInfo> rewardLabelList;

	[SerializeField]
	private GameObject mapStartPinPanel;
	[SerializeField]
	private GameObject mapStartPinFlagUI;
	[SerializeField]
	private UILabel mapStartPinInfo;

	/// <summary>
	/// Assigned by Open before ResetView; every Update method reads it.
	/// </summary>
	private TRIAL_STAGE_DATA stageData;
	/// <summary>
	/// Replaced on each Open and invoked by OnPlayButton if not null.
	/// </summary>
	private System.Action onPlayButton;

	/// <summary>
	/// Fixed pool of rows; UpdateStageRanking fills one row per ranked member in order and hides
	/// the rest, so members beyond its count are not shown.
	/// </summary>
	[SerializeField]
	private List<TrialStageRankingLabel> stageRankingList;
	
	private static readonly Color32 buttonOnColor = new Color32(255, 255, 255, 255);
	private static readonly Color32 buttonOffColor = new Color32(100, 100, 100, 255);

	/// <summary>
	/// Nothing is assigned or shown until the member request completes, because stageData, the
	/// callback and ResetView all run inside the completion callback.
	/// </summary>
	public void Open(CharacterTrialStageLogInfo log, TRIAL_STAGE_DATA data, int latestStageNumber, System.Action onPlay)
	{
		LoadMembersLogs(data.stage_number, (members, stageLogs) =>
        {
			this.stageData = data;
            this.onPlayButton = onPlay;

            ResetView(log, latestStageNumber, members, stageLogs);
		});
	}
	
	/// <summary>
	/// Shows the dialog with member logs the caller already holds, without a web request.
	/// </summary>
	public void Open(CharacterTrialStageLogInfo log, TRIAL_STAGE_DATA data, int latestStageNumber, List<CharacterInfo> members, List<CharacterTrialStageLogInfo> stageLogs, System.Action onPlay)
	{
		this.stageData = data;
		this.onPlayButton = onPlay;
		
		ResetView(log, latestStageNumber, members, stageLogs);
	}

	/// <summary>
	/// Always reopens on the conditions view with the reward list hidden, so OnRewardListButton
	/// starts from a known state. stageRankingRoot is hidden here and switched on again by
	/// UpdateStageRanking.
	/// </summary>
	private void ResetView(CharacterTrialStageLogInfo log, int latestStageNumber, List<CharacterInfo> members, List<CharacterTrialStageLogInfo> stageLogs)
	{
		ResetTweenScale();
		gameObject.SetActive(true);
		trophyConditionsRoot.SetActive(true);
		trophyRewardRoot.SetActive(false);
		stageRankingRoot.SetActive(false);

		UpdateStageRanking(members, stageLogs);
		UpdateStageData();
		UpdateClearCondition();
		UpdateTrophyRewardInfo(log);
		UpdateRewardLabelInfo(log);

		UpdateBestResult(log);

		UpdatePlayButton(latestStageNumber);

		UpdateMapStartPinPanel();
	}

	private void ResetTweenScale()
	{
		// Rewinding before enabling makes the open animation play from its start on every Open,
		// even if the tween finished earlier.
		panelTween.ResetToBeginning();
		panelTween.enabled = true;
	}

	private void UpdateStageData()
	{
		stageNumber.text = this.stageData.stage_number.ToString();
		holeStamina.text = this.stageData.stamina_cost.ToString ();
		HOLE_DATA hole_data = this.stageData.GetHoleData();
		holeName.text = hole_data.name;
		holePar.text = hole_data.par.ToString();
		holeDistance.text = hole_data.distance.ToString();
		holeMap.mainTexture = hole_data.PickupHoleIcon();
	}

	/// <summary>
	/// Builds one line per condition the stage has, in the fixed order below, each prefixed by the
	/// next localized prefix. For example, a stage with a stroke count and a time limit gives two
	/// lines using prefixes 0 and 1.
	/// </summary>
	private void UpdateClearCondition()
	{
		// Each line of this localized string is one prefix, so its line count caps how many
		// conditions can be listed.
		string[] conditionPrefix = TextManager.GetString("TRIAL_STAGE_CLEAR_CONDITION_INDEX").Split('\n');

		int conditionIndex = 0;
		List<string> conditionList = new List<string>();

		if(stageData.HasClearStrokeCount)
		{
			AddConditionToList(conditionList, conditionPrefix, ref conditionIndex, stageData.ClearStrokeCountText);
		}
		
		if(stageData.HasClearPlayPoint)
		{
			AddConditionToList(conditionList, conditionPrefix, ref conditionIndex, stageData.ClearPlayPointText);
		}
		
		if(stageData.HasClearHoleRing)
		{
			AddConditionToList(conditionList, conditionPrefix, ref conditionIndex, stageData.ClearHoleRingText);
		}

		if(stageData.HasClearTimeLimit)
		{
			AddConditionToList(conditionList, conditionPrefix, ref conditionIndex, stageData.ClearTimeLimitText);
		}
		
		if(stageData.HasClearShotDistance)
		{
			AddConditionToList(conditionList, conditionPrefix, ref conditionIndex, stageData.ClearShotDistanceText);
		}

		if(stageData.HasClearNoBunker)
		{
			AddConditionToList(conditionList, conditionPrefix, ref conditionIndex, stageData.ClearNoBunkerText);
		}
		
		if(stageData.HasClearFairwayKeep)
		{
			AddConditionToList(conditionList, conditionPrefix, ref conditionIndex, stageData.ClearFairwayKeepText);
		}

		if(stageData.HasClearAllNiceShot)
		{
			AddConditionToList(conditionList, conditionPrefix, ref conditionIndex, stageData.ClearAllNiceShotText);
		}

		if(stageData.HasClearReplayBattle)
		{
			AddConditionToList(conditionList, conditionPrefix, ref conditionIndex, stageData.ClearReplayBattleText);
		}
		
		clearConditionLabel.text = string.Join("\n", conditionList.ToArray());
	}

	/// <summary>
	/// Once the prefixes run out, the condition is dropped without error; with three prefix lines a
	/// fourth condition is not shown. The index advances only when a line is added.
	/// </summary>
	private void AddConditionToList(List<string> conditionList, string[] indexList, ref int index, string conditionText)
	{
		if(index >= indexList.Length)
		{
			return;
		}
		
		conditionList.Add(indexList[index] + conditionText);
		index++;
	}

	private void UpdateTrophyRewardInfo(Solleren.Eagle.Network.CharacterTrialStageLogInfo log)
	{
		//// カップ画像を更新
        int trophyCount = log == null ? 0 : log.TrophyCount;
		// Tier i counts as earned when i is below the trophy count; with 2 trophies and three
		// tiers, tiers 0 and 1 show the got cup and tier 2 the off cup. A null log counts as no
		// trophies.
		for(int i = 0; i < trophyRewardList.Count; i++)
		{
			TrophyRewardInfo rewardInfo = trophyRewardList[i];
			bool isCupGet = i < trophyCount;
			
			rewardInfo.cupGetRoot.SetActive(isCupGet);
			rewardInfo.cupOffRoot.SetActive(!isCupGet);
			
			int score = stageData.TrophyScoreList[i];
			// A threshold of 90 is passed as 90000. If both condition flags are set, the play
			// point branch below runs last and its text wins; if neither is set, the labels keep
			// their earlier text.
			if(stageData.IsTrophyConditionClearTime)
			{
				rewardInfo.scoreLabel.text = TRIAL_STAGE_DATA.GetClearTimeScoreText(score * 1000);		// msec へ変換
				rewardInfo.unitLabel.text = TextManager.GetString("TRIAL_STAGE_TROPHY_CONDITION_UNIT_CLEAR_TIME");
			}
			
			if(stageData.IsTrophyConditionPlayPoint)
			{
				rewardInfo.scoreLabel.text = score.ToString();
				rewardInfo.unitLabel.text = TextManager.GetString("TRIAL_STAGE_TROPHY_CONDITION_UNIT_PLAY_POINT");
			}
		}
	}

	private void UpdateRewardLabelInfo(Solleren.Eagle.Network.CharacterTrialStageLogInfo log)
	{
		// The same trophy count as the cup images decides which rewards are marked as already
		// received.
		int clearTrophyCount = log == null ? 0 : log.TrophyCount;
		for(int i = 0; i < rewardLabelList.Count; i ++)
		{
			RewardLabelInfo rewardLabelInfo = rewardLabelList[i];
			
			bool isAlreadyReward = i < clearTrophyCount;
			rewardLabelInfo.clearIcon.enabled = isAlreadyReward;
			
			// The reward id at index i of the stage's reward list is looked up in the master
			// RewardTable.
			REWARD_DATA rewardData = MasterDataManager.Instance.Get<RewardTable>().Get(stageData.TrophyRewardList[i]);
			ITEM_DATA itemData = rewardData.GetItemData();
			
			rewardLabelInfo.itemBg.spriteName = CharacterItemInfo.GetIconBackgroundSpriteName(itemData, false);
			ImageLoader.LoadItemIcon(itemData.iconPath, rewardLabelInfo.itemIcon);
			rewardLabelInfo.itemLabel.text = "×" + rewardData.amount.ToString();
			
			// The labels are reused on every Open, so non-equipment items reset the detail
			// component and hide the long-press object. This keeps data from an earlier equipment
			// reward from staying on the label.
			if(itemData.IsEquipment)
			{
				rewardLabelInfo.itemIcon.GetComponent<InstantiateItemDetailDialog>().SetItemData(itemData, rewardData.initial_skill_level);
				rewardLabelInfo.longPress.SetActive(true);
			}
			else
			{
				rewardLabelInfo.itemIcon.GetComponent<InstantiateItemDetailDialog>().ResetInfo();
				rewardLabelInfo.longPress.SetActive(false);
			}
		}
	}
	
	/// <summary>
	/// The score label is cleared first, so a stage without a record shows only the unit. Here
	/// clear time is checked last and wins if both flags are set; if neither is set, the unit label
	/// keeps its earlier text.
	/// </summary>
	private void UpdateBestResult(CharacterTrialStageLogInfo log)
	{
		bestResultScoreLabel.text = string.Empty;
		
		if(stageData.IsTrophyConditionPlayPoint)
		{
			bestResultUnitLabel.text = TextManager.GetString("TRIAL_STAGE_TROPHY_CONDITION_UNIT_PLAY_POINT");
            if (log != null && log.PlayPointRecord.HasValue)
            {
                bestResultScoreLabel.text = log.PlayPointRecord.ToString();
            }
		}

		if(stageData.IsTrophyConditionClearTime)
		{
			bestResultUnitLabel.text = TextManager.GetString("TRIAL_STAGE_TROPHY_CONDITION_UNIT_CLEAR_TIME");
            if (log != null && log.ClearTimeRecord.HasValue)
            {
                // The record is passed unscaled, unlike the trophy thresholds, which are
                // multiplied by 1000 first.
                bestResultScoreLabel.text = TRIAL_STAGE_DATA.GetClearTimeScoreText(log.ClearTimeRecord.Value);
            }
		}
	}

	private void UpdateMapStartPinPanel()
	{
		Vector2 pinPosition = this.stageData.map_start_pin_position;
		// A zero vector means the stage has no start pin, and the panel is hidden.
		if (pinPosition != Vector2.zero)
		{
			this.mapStartPinPanel.SetActive(true);
			Vector3 localPosition = this.mapStartPinPanel.transform.localPosition;
			localPosition.x = pinPosition.x;
			// Stage data holds y with the opposite sign to the panel's local y, so a pin at (40,
			// 120) lands at local (40, -120); z is kept.
			localPosition.y = pinPosition.y * -1;
			this.mapStartPinPanel.transform.localPosition = localPosition;
			// The flag threshold is checked against the raw, not the negated, y.
			UpdateFlagUIPosition(pinPosition.y);
			this.mapStartPinInfo.text = this.stageData.map_start_pin_info;
		}
		else
		{
			this.mapStartPinPanel.SetActive(false);
		}
    }
	
	private void UpdateFlagUIPosition(float pinPosition)
	{
		Vector3 localPosition = this.mapStartPinFlagUI.transform.localPosition;
		// With the default threshold of 100, a pin y of 100 puts the flag at -37.5 and 101 puts it
		// at 35.5.
		localPosition.y = pinPosition <= mapPinStateThreshold ? mapPinPosDown : mapPinPosUp;
		this.mapStartPinFlagUI.transform.localPosition = localPosition;
	}
	
	private void UpdatePlayButton(int latestStageNumber)
	{
		// Stages up to the latest reachable number are playable; for example, stage 5 with latest
		// 4 is blocked. Turning off the collider stops taps, and the grey tint shows the button as
		// off.
		bool isClick = this.stageData.stage_number <= latestStageNumber;
		this.playButton.collider.enabled = isClick;
		this.playButtonSprite.color = isClick ? buttonOnColor : buttonOffColor;
	}

	/// <summary>
	/// Flips both panels, which relies on ResetView leaving exactly one of them active.
	/// </summary>
	private void OnRewardListButton()
	{
		this.trophyConditionsRoot.SetActive(!this.trophyConditionsRoot.activeInHierarchy);
		this.trophyRewardRoot.SetActive(!this.trophyRewardRoot.activeInHierarchy);
	}

	private void OnCloseButton()
	{
		this.gameObject.SetActive(false);
	}

	private void OnPlayButton()
	{
		if(this.onPlayButton != null)
		{
			this.onPlayButton();
		}
	}

	/// <summary>
	/// Flags the back event as received, then closes the dialog like the close button.
	/// </summary>
	public void OnAndroidBackButton(AndroidBackListener listener)
	{
		listener.EventReceived = true;
		this.OnCloseButton();
	}
    
    #region support team ranking code

    /// <summary>
    /// Requests every guild member's log for the stage and hands members and stage logs to
    /// onComplete. StartTask is given an action that calls this method again with the same
    /// arguments.
    /// </summary>
    private void LoadMembersLogs(int stageNumber, System.Action<List<CharacterInfo>, List<CharacterTrialStageLogInfo>> onComplete)
    {
        var webAPIManager = WebAPIManager.GetInstance();
        var webAPI = webAPIManager.WebAPI;

        // GuildId must have a value; reading Value on an empty nullable throws.
        var task = webAPI.Interface.GetMembersTrialStageLogsAsync(webAPIManager.CharacterInfo.GuildId.Value, stageNumber)
            .OnComplete(t =>
            {
                // An incomplete task returns without calling onComplete, so the dialog is not
                // shown for that request.
                if (t.IsCompleted == false)
                {
                    return;
                }

                if (onComplete != null)
                {
                    onComplete(t.Result.Members, t.Result.Stages);
                }
            });

        webAPI.StartTask(task, () => LoadMembersLogs(stageNumber, onComplete), true);
    }
    
    /// <summary>
    /// Ranks members by the stage's trophy condition: higher play points first, or shorter clear
    /// time first. Equal scores share a dense rank, so scores 500, 500, 420 get ranks 1, 1, 2.
    /// </summary>
    private void UpdateStageRanking(List<CharacterInfo> members, List<CharacterTrialStageLogInfo> stageLogs)
    {
        this.stageRankingRoot.SetActive(true);
        
		// A log missing either record is left out, even when the missing one is not the condition
		// being ranked.
		var clearStageRecordLogs = stageLogs.Where(s => s.PlayPointRecord.HasValue && s.ClearTimeRecord.HasValue).ToList();

		// ソート完了後に選手名を取って、順位を計算する
        List<KeyValuePair<int, int>> scoreList = new List<KeyValuePair<int, int>>();  // Collection: キャラクターID, ハイスコア
        if(stageData.IsTrophyConditionPlayPoint)	// 降順
        {
            clearStageRecordLogs.Sort((x, y) => y.PlayPointRecord.Value - x.PlayPointRecord.Value);
            clearStageRecordLogs.ForEach(l => scoreList.Add(new KeyValuePair<int, int>(l.CharacterId, l.PlayPointRecord.Value)));
        }

        if(stageData.IsTrophyConditionClearTime)	// 昇順
        {
            clearStageRecordLogs.Sort((x, y) => x.ClearTimeRecord.Value - y.ClearTimeRecord.Value);
            clearStageRecordLogs.ForEach(l => scoreList.Add(new KeyValuePair<int, int>(l.CharacterId, l.ClearTimeRecord.Value)));
        }
        
        int characterId = WebAPIManager.GetInstance().CharacterInfo.Id;
		
		// Holds the player's row index, not the displayed rank, and keeps its starting value when
		// the player is not among the filled rows.
		int hitRank = 20;
		int currentRank = 0;
		// Starting value chosen so the first entry opens rank 1.
		int originalScore = int.MinValue;
        for(int i = 0; i < this.stageRankingList.Count; i++)
        {
            if(i >= scoreList.Count)
            {
                this.stageRankingList[i].gameObject.SetActive(false);
            }
            else
            {
				if (originalScore != scoreList[i].Value)
				{
					currentRank++;
					originalScore = scoreList[i].Value;
				}

				int id = scoreList[i].Key;
				CharacterInfo memberInfo = members.Find(m => m.Id == id);
          		// Both lookups match on character id; the row receives the first log found for
          		// that id.
          		CharacterTrialStageLogInfo stageLog = clearStageRecordLogs.Find(s => s.CharacterId == id);
                
				if (id == characterId)
				{
					hitRank = i;
				}
				
                this.stageRankingList[i].gameObject.SetActive(true);
				this.stageRankingList[i].SetInfo(currentRank, memberInfo, stageLog, stageData);
            }
        }

		// トレーニング結果画面でカードにフォーカスする為、TrialStageResultRankingHUD が参照する
		Eagle.SharedObjectManager.Register(TrialStageResultRankingHUD.SharedObjectRankingKey, hitRank);
    }
    #endregion support team ranking code


	/// <summary>
	/// Inspector-set UI for one trophy tier: cup roots toggled opposite each other, plus score and
	/// unit labels.
	/// </summary>
	[System.Serializable]
	private class TrophyRewardInfo
	{
		public GameObject cupGetRoot;
		public GameObject cupOffRoot;
		public UILabel scoreLabel;
		public UILabel unitLabel;
	}
	
	/// <summary>
	/// Inspector-set UI for one reward item; clearIcon marks it as received, and longPress is shown
	/// only for equipment.
	/// </summary>
	[System.Serializable]
	private class RewardLabelInfo
	{
		public UISprite itemBg;
		public UITexture itemIcon;
		public UILabel itemLabel;
		public UISprite clearIcon;
		public GameObject longPress;
	}
}
