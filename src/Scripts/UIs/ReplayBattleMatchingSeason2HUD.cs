/*
 * Replay-battle ranking screen: it pages through a server ranking 50 entries at a time, shows the
 * selected entry's level, name, stats, equipment skills and avatar, and starts a battle. Every
 * server call builds a task with an OnComplete handler and hands it to StartTask together with a
 * callback that repeats the same call. A ranking response resets the page counters, rebuilds the
 * cards and selects the first one, which chains a character-info request and then an equipment
 * request to fill the profile. Matching either registers the hole info and loads the matching
 * scene, or opens a dialog offering rematch or solo play.
 */
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using Solleren.Eagle.Network;
using ReplayBattleMatchingSeason2;
using Solleren.IteratorTasks;

public class ReplayBattleMatchingSeason2HUD : Eagle.UI.UIBehaviour
{
	/// <summary>
	/// Page size; GetRequestRank also uses it to turn a page number into the first rank to request.
	/// </summary>
	private static readonly int CardCountOfPage = 50;

	[SerializeField]
	private InfoPanel infoPanel;
	[SerializeField]
	private GameObject normalRankingCardPrefab;
	[SerializeField]
	private GameObject myRankingCardPrefab;
	[SerializeField]
	private AvatarModel avatarModel;
	[SerializeField]
    private UILabel playerLevelLabel;
	[SerializeField]
    private UILabel playerNameLabel;
	[SerializeField]
    private UILabel totalParamLabel;
	[SerializeField]
    private UILabel skillPowerParamLabel;
	[SerializeField]
    private UILabel powerParamLabel;
	[SerializeField]
    private UILabel spinParamLabel;
	[SerializeField]
    private UILabel controlParamLabel;
	[SerializeField]
    private UILabel stabilityParamLabel;
 	[SerializeField]
	private UISkillInfo headSkillInfo;
 	[SerializeField]
	private UISkillInfo upperBodySkillInfo;
 	[SerializeField]
	private UISkillInfo lowerBodySkillInfo;
 	[SerializeField]
	private UISkillInfo handsSkillInfo;
 	[SerializeField]
	private UISkillInfo feetSkillInfo;
	[SerializeField]
	private UITable rankingTable;
	[SerializeField]
	private AvatarGenderCameraChanger avatarCameraChanger;
	[SerializeField]
	private GameObject buttonPrev;
	[SerializeField]
	private GameObject buttonNext;
	[SerializeField]
	private GameObject buttonMyRank;

	private HOLE_SET_DATA holeSetData;
	private int currentPage;
	/// <summary>
	/// Null until the first ranking response; after that it holds the page the server returned,
	/// which turns on the my-rank button.
	/// </summary>
	private int? myPage;
	private int firstPage = 1;
	private int lastPage;
	private int maxRank;
	/// <summary>
	/// Replaced wholesale by each ranking response and read by UpdateRankingTable.
	/// </summary>
	private List<ReplayBattleRankingInfo> rankingDataList;
	/// <summary>
	/// A single instance shared by both battle-start paths, each of which fills a different set of
	/// its fields.
	/// </summary>
	private CharacterHoleInfo holeInfo = new CharacterHoleInfo();
	private List<ReplayBattleRankingInfo> currentRankingsCache;
	/// <summary>
	/// The card currently highlighted and shown in the profile, or null when no card is selected.
	/// </summary>
	private ReplayBattleMatchingSeason2.RankingCard currentRankingCard;

	private HeaderUI headerUI;
	private GameObject header;
	private GameObject chat;

	public int StageCode
	{
		get;
		set;
	}

	void Awake()
	{
		// The avatar stays hidden until UpdateAvatar shows it with the selected entry's equipment.
		avatarModel.Gender = GENDER.MALE;
		avatarModel.gameObject.SetActive(false);
	}

	void Start()
	{
		// Loads page 1 of the ranking, which also selects its first card and fills the profile.
		OnTopButton();
		Eagle.SceneSelector.CloseNowLoading();
		InitInfoPanel();
	}

	void OnEnable()
	{
		// Handlers are added in OnEnable and removed in OnDisable, so re-enabling the object does
		// not subscribe them twice.
		infoPanel.OnBattleClick += OnBattleButton;
		infoPanel.OnDescriptionClick += OnDescriptionClick;
	}

	void OnDisable()
	{
		infoPanel.OnBattleClick -= OnBattleButton;
		infoPanel.OnDescriptionClick -= OnDescriptionClick;
	}
	
	void OnCloseButton()
	{
		Eagle.SceneSelector.LoadReplayHoleSetSelect();
	}

	private void OnPrevButton()
	{
		// Decrements first and then clamps, so a press on page 1 stays on page 1.
		if (--currentPage < firstPage) {
			currentPage = firstPage;
		}
		UpdatePageButtons();
		GetRankingData();
	}

	private void OnNextButton()
	{
		// Increments first and then clamps, e.g. on page 3 of 3 it stays at 3; the reply then sets
		// currentPage again through InitPageCount.
		if (++currentPage > lastPage) {
			currentPage = lastPage;
		}
		GetRankingData();
	}

	private void OnTopButton()
	{
		currentPage = firstPage;
		GetRankingData();
	}

	private void OnMyRankButton()
	{
		if (myPage.HasValue == false) {
			return;
		}
		// Page -1 makes GetRequestRank send (-1-1)*50+1 = -99; the page actually shown comes back
		// in the response, and InitPageCount adopts it.
		currentPage = -1;
		GetRankingData();
	}

	private void OnClickRankingCard(ReplayBattleMatchingSeason2.RankingCard card)
	{
		SelectCurrentRankingCard(card);
	}

	private void OnLogTapRankingCard(ReplayBattleMatchingSeason2.RankingCard card)
	{
		// A long tap opens the entry's profile panel without changing the selected card.
		ProfileHUDManager.ShowPanel(card.GetInfo().CharacterId, false);
	}

	private void OnBattleButton()
	{
        CreateReplayBattle();
	}

	private void OnDescriptionClick()
	{
		ListRankingHistory(ShowRankingTransition);
	}

	public void UpdateCharacterProfile(int characterId)
	{
		// The requests run in sequence: equipment is fetched only after character info arrives,
		// and the view updates once both are in.
		GetCharacterInfo(characterId, (CharacterInfo characterInfo) =>
		{
			ListCharacterEquipment(characterId, (CharacterEquipmentInfo characterEquipmentInfo) =>
			{
				UpdateParam(characterInfo, characterEquipmentInfo);
				UpdateSkillInfo(characterEquipmentInfo);
				UpdateAvatar((GENDER)characterInfo.Gender, characterEquipmentInfo);
				avatarCameraChanger.ChangeCamera();
			});
		});
	}
	
	public void CreateReplayBattle()
	{
		// The callback receives the battle id, an optional parent battle id and a hole set code;
		// holeSetData is stored here for StartSingleBattle's stamina cost and code.
		MatchingReplayBattleSecondSeason(WebAPIManager.GetInstance().UserInfo.SelectedCharacterId, (replayBattleId, parentBattleId, masterHoleSetCode) =>
		{
			HoleSetTable table = MasterDataManager.Instance.Get<HoleSetTable>();
			holeSetData = table.Get(masterHoleSetCode);
			// With a parent battle, the hole info is registered for the next scene and the
			// matching scene loads; without one, the player chooses between rematch and solo play
			// on the set's first hole.
			if (parentBattleId.HasValue) {
				holeInfo.ReplayBattleId = replayBattleId;
				holeInfo.ParentBattleId = parentBattleId.Value;
				holeInfo.HoleSetCode = masterHoleSetCode;
				Eagle.SharedObjectManager.Register(holeInfo);
				Eagle.SceneSelector.LoadReplayBattleMatching(1);
			}
			else {
				ShowConfirmDialog(replayBattleId, holeSetData.master_hole_code.First());
			}
		});
	}

	private void StartSingleBattle(int characterId, int battleId, int masterHoleCode)
	{
		WebAPIManager webAPIManager = WebAPIManager.GetInstance();
		var task = webAPIManager.WebAPI.Interface.StartReplayBattleHoleAsync(characterId, battleId, masterHoleCode).OnComplete(t =>
		{
			// Returns early when the task did not complete, so no stamina is deducted and no scene
			// loads.
			if (!t.IsCompleted)
				return;
			// Deducts stamina locally using the holeSetData cost, which CreateReplayBattle must
			// have set beforehand.
			webAPIManager.CharacterInfo.UseStamina(holeSetData.stamina_cost);
			HolePlayRecordInfo playRecordInfo = t.Result.HolePlayRecordInfo;
			holeInfo.ReplayBattleId = battleId;
			holeInfo.ParentBattleId = 0;
			holeInfo.HoleSetCode = holeSetData.code;
			holeInfo.MasterHoleCode = masterHoleCode;
			holeInfo.PlayRecordInfo = playRecordInfo;
			// The green, wind angle and wind speed come from the server's play record; the wind
			// values are converted to float for the scene.
			holeInfo.GreenType = playRecordInfo.CupPosition;
			holeInfo.WindAngle = (float)playRecordInfo.WindDirection;
			holeInfo.WindVelocity = (float)playRecordInfo.WindForce;
			Eagle.SceneSelector.LoadReplayBattleGolfCourse(holeInfo);
		});
		webAPIManager.WebAPI.StartTask(task, () => StartSingleBattle(characterId, battleId, masterHoleCode));
	}
	
	private void GetCharacterInfo(int characterId, System.Action<CharacterInfo> complete)
	{
		WebAPIManager webAPIManager = WebAPIManager.GetInstance();
		var task = webAPIManager.WebAPI.Interface.GetCharacterInfoAsync(characterId).OnComplete(t =>
		{
			complete(t.Result.CharacterInfo);
		});
		webAPIManager.WebAPI.StartTask(task, () => GetCharacterInfo(characterId, complete));
	}

	private void ListCharacterEquipment(int characterId, System.Action<CharacterEquipmentInfo> complete)
	{
		WebAPIManager webAPIManager = WebAPIManager.GetInstance();
		var task = webAPIManager.WebAPI.Interface.ListCharacterEquipmentAsync(characterId).OnComplete(t =>
		{
			complete(t.Result.CharacterEquipmentInfo);
		});
		webAPIManager.WebAPI.StartTask(task, () => ListCharacterEquipment(characterId, complete));
	}

	private void MatchingReplayBattleSecondSeason(int characterId, System.Action<int, int?, int> complete)
	{
		WebAPIManager webAPIManager = WebAPIManager.GetInstance();
		var task = webAPIManager.WebAPI.Interface.MatchingReplayBattleSecondSeasonAsync(characterId).OnComplete(t =>
		{
			// complete runs only for a completed task; otherwise the caller hears nothing.
			if (t.IsCompleted) {
				complete(t.Result.ReplayBattleId, t.Result.ParentBattleId, t.Result.MasterHoleSetCode);
			}
		});
		webAPIManager.WebAPI.StartTask(task, () => MatchingReplayBattleSecondSeason(characterId, complete));
	}

	private void ListRankingHistory(System.Action<List<ChartPointInfo>, List<ChartPointInfo>> complete)
	{
		WebAPIManager webAPIManager = WebAPIManager.GetInstance();
		var task = webAPIManager.WebAPI.Interface.ListRankingHistoryAsync(webAPIManager.UserInfo.SelectedCharacterId).OnComplete(t =>
		{
			// Passes the week and period chart points on, in that order, to ShowRankingTransition.
			complete(t.Result.Week, t.Result.Period);
		});
		webAPIManager.WebAPI.StartTask(task, () => ListRankingHistory(complete));
	}

	private void ShowConfirmDialog(int battleId, int masterHoleCode)
	{
		Transform transform = Find2DUiCamera();
		Transform anchor = LoadChildUI(transform.transform, "UIs/ReplayHoleSetSelectHUD/2DParts/Confirm Dialog Anchor").transform;
		HoleSetSelectConfirmDialog dialog = anchor.FindChild("Play Data Entry Panel").GetComponent<HoleSetSelectConfirmDialog>();
		// Rematch runs the whole matching flow again, while solo play uses the signed-in
		// character's id.
		dialog.onRematching += CreateReplayBattle;
		dialog.onOneself += () => StartSingleBattle(WebAPIManager.GetInstance().CharacterInfo.Id, battleId, masterHoleCode);
	}

	private void ShowRankingTransition(List<ChartPointInfo> week, List<ChartPointInfo> period)
	{
		Transform transform = Find2DUiCamera();
		GameObject go = LoadChildUI(transform.transform, "UIs/RankingTransitionHUD/Ranking Transition HUD");
		RankingTransitionHUD hud = go.GetComponent<RankingTransitionHUD>();
		hud.Week = week;
		hud.Period = period;
		// The chart data must be assigned before InitChart and ShowEffect run.
		hud.InitChart();
		hud.ShowEffect();
	}

	private void UpdateAvatar(GENDER gender, CharacterEquipmentInfo equipmentInfo)
	{
		avatarModel.gameObject.SetActive(true);
		avatarModel.Gender = gender;
		avatarModel.IsDefaultGolfClub = true;
		avatarModel.GenerateAvatar(equipmentInfo);
		avatarModel.SendMessage("SetMotionLockerPose");
		// Turns the avatar 180 degrees about the vertical axis.
		avatarModel.transform.localRotation = Quaternion.AngleAxis(180.0f, Vector3.up);
	}
	
	private void UpdateParam(CharacterInfo characterInfo, CharacterEquipmentInfo characterEquipmentInfo)
	{
		playerLevelLabel.text = characterInfo.Level.ToString();
		playerNameLabel.text = characterInfo.Name;
		EquipmentAttributeCalculator calc = new EquipmentAttributeCalculator();
		// The attribute values come from equipment alone; the level and name come from the
		// character info.
		calc.UpdateAttributes(characterEquipmentInfo);
		skillPowerParamLabel.text = calc.SkillPower.ToString();
		powerParamLabel.text = calc.Power.ToString();
		spinParamLabel.text = calc.Spin.ToString();
		controlParamLabel.text = calc.Control.ToString();
		stabilityParamLabel.text = calc.Stability.ToString();
		totalParamLabel.text = calc.TotalParam.ToString();
	}

	private void UpdateSkillInfo(CharacterEquipmentInfo equipmentInfo)
	{
		SetSkillInfo(headSkillInfo, equipmentInfo.Head.MainCharacterItem);
		SetSkillInfo(upperBodySkillInfo, equipmentInfo.UpperBody.MainCharacterItem);
		SetSkillInfo(lowerBodySkillInfo, equipmentInfo.LowerBody.MainCharacterItem);
		SetSkillInfo(handsSkillInfo, equipmentInfo.Hands.MainCharacterItem);
		SetSkillInfo(feetSkillInfo, equipmentInfo.Feet.MainCharacterItem);
	}

	private void SetSkillInfo(UISkillInfo skillInfo, CharacterItemInfo item)
	{
		// A slot with no main item passes null data and level 0, which hides that slot's widgets.
		SKILL_DATA skillData = item != null ? item.GetSkillData() : null;
		int level = item != null ? item.SkillLevel : 0;
		skillInfo.SetSkill(skillData, level);
	}

	private void InitInfoPanel()
	{
		int rating = WebAPIManager.GetInstance().CharacterInfo.Rating;

		ReplayBattleHoleSetTable replayTable = MasterDataManager.Instance.Get<ReplayBattleHoleSetTable>();
		List<REPLAY_BATTLE_HOLESET_DATA> replayBattleDataList = replayTable.All();
		REPLAY_BATTLE_HOLESET_DATA replayData = replayBattleDataList.Where((data) =>
		{
			// Takes the first replay row whose inclusive rating range holds the rating, e.g.
			// rating 1200 matches a 1000–1499 row; First throws if no row matches.
			return data.rating_from <= rating && rating <= data.rating_to;
		}).First();
		int holeSetCode = replayData.master_hole_set_code;

		HoleSetTable holeTable = MasterDataManager.Instance.Get<HoleSetTable>();
		List<HOLE_SET_DATA> holeDataList = holeTable.All();
		HOLE_SET_DATA holeData = holeDataList.Where((data) =>
		{
			// Looks up that row's hole set to show its stamina cost; First throws if the code is
			// absent.
			return data.code == holeSetCode;
		}).First();
		int stamina = holeData.stamina_cost;
		infoPanel.SetStamina(stamina);
	}

	private void UpdateInfoPanel(ListReplayBattleRankingResponse response)
	{
		infoPanel.SetYesterdayRank(response.MyYesterdayRank);
		infoPanel.SetRank(response.MyTodayRank);
		infoPanel.UpdateInfo();
	}

	private void UnselectCurrentRankingCard()
	{
		if (currentRankingCard == null) {
			return;
		}

		currentRankingCard.SetCurrent(false);
		currentRankingCard = null;
	}

	private void SelectCurrentRankingCard(ReplayBattleMatchingSeason2.RankingCard card)
	{
		// Clears the previous highlight first, so only one card is marked current at a time.
		UnselectCurrentRankingCard();

		currentRankingCard = card;
		currentRankingCard.SetCurrent(true);

		UpdateCharacterProfile(card.GetInfo().CharacterId);
	}

	private void GetRankingData()
	{
		int requestRank = GetRequestRank();
		WebAPIManager webAPIManager = WebAPIManager.GetInstance();
		var task = webAPIManager.WebAPI.Interface.ListReplayBattleRankingAsync(webAPIManager.CharacterInfo.Id, requestRank).OnComplete(t =>
		{
			// The page counters and the data are set before the table is rebuilt and the page
			// buttons refreshed, because both of those read them.
			InitPageCount(t.Result.CurrentPage, t.Result.MaxPage);
			currentRankingsCache = t.Result.Rankings;
			rankingDataList = t.Result.Rankings;
			UpdateRankingTable();
			UpdatePageButtons();
			UpdateInfoPanel(t.Result);
		});
		// The repeat callback recomputes the requested rank from currentPage as it stands at that
		// moment.
		webAPIManager.WebAPI.StartTask(task, GetRankingData);
	}

	private void UpdateRankingTable()
	{
		// Clears the selection before the old cards are destroyed, so currentRankingCard never
		// points at a destroyed card and the loop below selects the new first card.
		UnselectCurrentRankingCard();

		foreach (Transform child in rankingTable.GetChildList()) {
			NGUITools.Destroy(child.gameObject);
		}
		
		int myCharacterID = WebAPIManager.GetInstance().CharacterInfo.Id;
		// An empty list leaves the table empty with nothing selected.
		for (int i = 0; i < rankingDataList.Count; i++) {
			ReplayBattleRankingInfo rankingInfo = rankingDataList[i];
			bool isMyCard = rankingInfo.CharacterId == myCharacterID;
			// The signed-in character's own entry uses a separate prefab.
			GameObject cardPrefab = isMyCard ? myRankingCardPrefab : normalRankingCardPrefab;
			ReplayBattleMatchingSeason2.RankingCard card = NGUITools.AddChild(rankingTable.gameObject, cardPrefab).GetComponent<ReplayBattleMatchingSeason2.RankingCard>();
			card.SetInfo(rankingInfo);
			card.onClick += OnClickRankingCard;
			card.onLongTap += OnLogTapRankingCard;

			if (currentRankingCard == null && i == 0) {
				SelectCurrentRankingCard(card);
			}
		}
		// Asks the table to lay out its new children, then scrolls the containing view back to its
		// start.
		rankingTable.repositionNow = true;

		UIScrollView uiScrollView = NGUITools.FindInParents<UIScrollView>(rankingTable.gameObject);
		if (uiScrollView != null) {
			uiScrollView.ResetPosition();
		}
	}

	private void InitPageCount(int currentPage, int maxPage)
	{
		this.currentPage = currentPage;
		// myPage takes the returned page on every response, not only on my-rank requests.
		myPage = currentPage;
		lastPage = maxPage;
	}

	private void UpdatePageButtons()
	{
		buttonPrev.SetActive(firstPage < currentPage);
		buttonNext.SetActive(currentPage < lastPage);
		buttonMyRank.SetActive(myPage.HasValue);
	}

	private int GetRequestRank()
	{
		// Page 1 gives rank 1, and page 3 gives (3-1)*50+1 = 101.
		return (currentPage - 1) * CardCountOfPage + 1;
	}

	[System.Serializable]
	private class UISkillInfo
	{
		[SerializeField]
		private UITexture skillIcon;
		[SerializeField]
		private UISprite skillBg;
	    [SerializeField]
		private UISprite skillLevel;

		public void SetSkill(SKILL_DATA skill, int level)
		{
            bool enableSkill = skill != null;
			// Shows or hides the icon, background and level together.
			skillLevel.enabled = skillBg.enabled = skillIcon.enabled = enableSkill;
			if (skill == null) {
				return;
			}

			ImageLoader.LoadSkillIcon(skill.SpriteName, skillIcon);
            // The level sprite is named by the level number, e.g. level 3 uses the sprite "3".
            skillLevel.spriteName = level.ToString();
		}
	}
}
