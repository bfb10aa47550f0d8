/*
 * Runs the trial stage map screen. Awake resolves the event code, returning to the main menu when
 * an event screen has no current event, reads any pending stage result from SharedObjectManager,
 * and builds the header, chat and avatar list objects. Start waits one frame, then chains the
 * server calls: player progress first, then guild member progress, then an optional distribution
 * serial code. After that it builds the stage buttons, places the avatars, closes the loading
 * screen and plays a scenario. Clicking a stage opens a detail dialog whose confirm action checks
 * stamina and starts the stage through a warmup scenario.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Eagle;
using Solleren.Eagle.Network;
using Solleren.IteratorTasks;
using CharacterInfo = Solleren.Eagle.Network.CharacterInfo;

public class TrialHUD : Eagle.UI.UIBehaviour
{
	/// <summary>
	/// When false, currentEventCode stays 0 and the regular trial APIs are used instead of the
	/// event ones.
	/// </summary>
	[SerializeField] bool isTrialEvent;
	[SerializeField] Solleren.Eagle.Network.DISTRIBUTION_CODE_TYPE distributionCodeType;
	[SerializeField] GameObject distributionCodeRoot;
	[SerializeField] UILabel distributionCodeLabel;
	[SerializeField] Camera backUiCamera;
	[SerializeField] Camera forwardUiCamera;
	[SerializeField] GameObject stageButtonPrefab;
	[SerializeField] List<TrialMapStage> stageList;
	[SerializeField] TrialHoleDetailDialog holeDetailDialog;
	[SerializeField] TrialTeamRankingDialog teamRankingDialog;
	[SerializeField] GameObject mapAvatarListPrefab;
	[SerializeField] GameObject noticeWebPanelPrefab;
	[SerializeField] UIScrollView mapDraggablePanel;
	[SerializeField] GameObject leftArrowRoot;
	[SerializeField] GameObject rightArrowRoot;

	int currentEventCode;
	/// <summary>
	/// Raw stage logs of every guild member, filled only in event mode; the detail dialog lists who
	/// cleared a given stage from it.
	/// </summary>
	List<CharacterTrialStageLogInfo> membersTrialEventStageLogs = new List<CharacterTrialStageLogInfo>();
	
	/// <summary>
	/// Stage the player should play next: one past the highest cleared stage, capped at
	/// maxStageNumber.
	/// </summary>
	int latestStageNumber;
	int maxStageNumber;
	List<CharacterTrialStageLogInfo> playerTrialStageLogs = new List<CharacterTrialStageLogInfo>();
	/// <summary>
	/// Stage number and outcome left by a finished stage; when either is missing, PlayScenario
	/// plays only the opening.
	/// </summary>
	int? scenarioStageNumber;
	string scenarioState;
	List<TRIAL_STAGE_DATA> stageDataList;
	TrialMapAvatarList mapAvatarList;
	/// <summary>
	/// Scroll margin in panel units; a side arrow shows only while more than this much map lies
	/// hidden on that side.
	/// </summary>
	static readonly float showMapSideObjectRange = 150f;
	List<TrialMemberStageInfo> memberStageList = new List<TrialMemberStageInfo>();
	/// <summary>
	/// Keyed by stage number; holds at most one member per stage, the first in memberStageList
	/// order, and never the player.
	/// </summary>
	Dictionary<int, TrialMemberStageInfo> stageMapMembers = new Dictionary<int, TrialMemberStageInfo>();

	/// <summary>
	/// True only once the player's log for the final stage is marked cleared; this gates the serial
	/// code request.
	/// </summary>
	bool IsAllStageClear {
		get {
			return playerTrialStageLogs.Exists(s => s.TrialStageNumber == maxStageNumber && s.IsStageCleared);
		}
	}

	bool IsLastStageClearScenario {
		get {
			return scenarioStageNumber != null &&
			scenarioStageNumber.Value == maxStageNumber &&
			scenarioState == TrialStageScenario.Clear;
		}
	}

	CharacterTrialStageLogInfo GetStageLogInfo (int stageNumber)
	{
		return playerTrialStageLogs.FirstOrDefault (i => i.TrialStageNumber == stageNumber);
	}

	TRIAL_STAGE_DATA GetStageData (int stageNumber)
	{
		return stageDataList.Find ((TRIAL_STAGE_DATA s) => s.stage_number == stageNumber);
	}

	void Awake ()
	{
		if (isTrialEvent) {
			if (TrialEventTable.CurrentEvent == null) {
				SceneSelector.CloseNowLoading ();
				SceneSelector.LoadMainMenu ();
				gameObject.SetActive (false);
				return;
			}
			currentEventCode = TrialEventTable.CurrentEvent.code;
		}
		maxStageNumber = TrialStageTable.GetMaxStageNumber (currentEventCode);
		// The `as int?` cast gives null when the key is absent or holds a non-int value.
		scenarioStageNumber = SharedObjectManager.Get (TrialStageScenario.SharedObjectStageNumberKey) as int?;
		scenarioState = SharedObjectManager.Get (TrialStageScenario.SharedObjectStateKey) as string;
		LoadUi2dObjects ();
		SetupStageMapAvatar ();
	}

	IEnumerator Start ()
	{
		yield return null;
		// The nesting fixes the order: IsAllStageClear, latestStageNumber and stageMapMembers must
		// be loaded before the serial code check, the buttons and the avatars read them.
		LoadTrialStageProgress (delegate {
			GetTrialEventDistributionSerialCode (delegate {
				UpdateStageButtons ();
				ShowStageMapAvatar ();
				SceneSelector.CloseNowLoading ();
				PlayScenario ();
			});
		});
	}

	void Update ()
	{
		UpdateMapSideObjects ();
	}

	void UpdateMapSideObjects ()
	{
		// clipOffset.x is the scroll distance. For example, with content 2000 wide and a view 800
		// wide (baseClipRegion.z), the right arrow shows while x < 1050 and the left one while x >
		// 150.
		Vector2 clipRange = mapDraggablePanel.panel.clipOffset;
		float bounds = mapDraggablePanel.bounds.size.x;
		leftArrowRoot.SetActive (clipRange.x > showMapSideObjectRange);
		rightArrowRoot.SetActive (clipRange.x < bounds - showMapSideObjectRange - mapDraggablePanel.panel.baseClipRegion.z);
	}

	void PlayScenario ()
	{
		// The keys are cleared first so that a later visit without a new stage result plays just
		// the opening.
		SharedObjectManager.Unregister (TrialStageScenario.SharedObjectStageNumberKey);
		SharedObjectManager.Unregister (TrialStageScenario.SharedObjectStateKey);
		if (scenarioStageNumber == null || string.IsNullOrEmpty (scenarioState)) {
			TrialStageScenario.Play (TrialStageScenario.Scene.Opening, latestStageNumber, currentEventCode, delegate { });
			return;
		}
		// A clear of the final stage plays only the clear scene, with no opening after it, since
		// there is no next stage.
		if (IsLastStageClearScenario) {
			TrialStageScenario.Play (TrialStageScenario.Scene.Claer, scenarioStageNumber.Value, currentEventCode, delegate { });
			return;
		}
		// A clear of an earlier stage plays the clear scene, then the opening for the new
		// latestStageNumber.
		if (scenarioState == TrialStageScenario.Clear) {
			TrialStageScenario.Play (TrialStageScenario.Scene.Claer, scenarioStageNumber.Value, currentEventCode, delegate {
				TrialStageScenario.Play (TrialStageScenario.Scene.Opening, latestStageNumber, currentEventCode, delegate { });
			});
		} else {
			// Any state other than Clear is treated as a failure, and the state string is passed
			// on to the scenario.
			TrialStageScenario.Play (TrialStageScenario.Scene.Failed, scenarioState, scenarioStageNumber.Value, currentEventCode, delegate {
				TrialStageScenario.Play (TrialStageScenario.Scene.Opening, latestStageNumber, currentEventCode, delegate { });
			});
		}
	}

	void LoadUi2dObjects ()
	{
		Transform parent = forwardUiCamera.transform;
		LoadChildUI (parent, "UIs/HeaderUI/Header UI");
		LoadChildUI (parent, GuildChatUI.chatUIPath);
	}

	void LoadTrialStageProgress (System.Action onComplete)
	{
		WebAPIManager manager = WebAPIManager.GetInstance ();
		WebAPI webApi = manager.WebAPI;
		APIInterface api = webApi.Interface;
		int characterId = manager.CharacterInfo.Id;
		if (isTrialEvent) {
			TRIAL_EVENT_DATA trialEvent = TrialEventTable.CurrentEvent;
			// The OnComplete callbacks store results as each request finishes; the requests run
			// only once StartTask is given the chain below.
			Task<GetTrialEventProgressResponse> authenticatePlayerTask = api.GetTrialEventProgressAsync (characterId, trialEvent.code).OnComplete ((Task<GetTrialEventProgressResponse> t) => {
				if (t.IsCompleted) {
					playerTrialStageLogs = t.Result.Stages;
					UpdateLatestStageNumber ();
				}
			});
			// The character must have a guild id here; reading Value on an empty nullable throws
			// InvalidOperationException.
			int guildId = manager.CharacterInfo.GuildId.Value;
			Task<GetMembersTrialEventStageLogsResponse> loadGuildTask = api.GetMembersTrialEventStageLogsAsync (guildId, trialEvent.code).OnComplete ((Task<GetMembersTrialEventStageLogsResponse> t) => {
				if (t.IsCompleted) {
					SetMembersEventStageLogs (t.Result);
					UpdateStageMapMembers ();
				}
			});
			// The member request runs after the player request. onComplete fires only if the
			// chained task completes, and the second delegate re-issues both requests from scratch
			// with the same onComplete.
			webApi.StartTask (authenticatePlayerTask.ContinueWithTask (() => loadGuildTask).OnComplete ((Task<GetMembersTrialEventStageLogsResponse> t) => {
				if (t.IsCompleted && onComplete != null) {
					onComplete ();
				}
			}), () => {
				LoadTrialStageProgress (onComplete);
			}, true);

		} else {
			Task<GetTrialProgressResponse> authenticatePlayerTask = api.GetTrialProgressAsync (characterId).OnComplete ((Task<GetTrialProgressResponse> t) => {
				if (t.IsCompleted) {
					playerTrialStageLogs = t.Result.Stages;
					UpdateLatestStageNumber ();
				}
			});
			int guildId = manager.CharacterInfo.GuildId.Value;
			Task<GetMembersTrialProgressResponse> loadGuildTask = api.GetMembersTrialProgressAsync (guildId).OnComplete ((Task<GetMembersTrialProgressResponse> t) => {
				if (t.IsCompleted) {
					SetMembersStageProgress (t.Result);
					UpdateStageMapMembers ();
				}
			});
			webApi.StartTask (authenticatePlayerTask.ContinueWithTask (() => loadGuildTask).OnComplete ((Task<GetMembersTrialProgressResponse> t) => {
				if (t.IsCompleted && onComplete != null) {
					onComplete ();
				}
			}), () => {
				LoadTrialStageProgress (onComplete);
			}, true);
		}
	}

	/// <summary>
	/// Example: clears on 1, 2 and 4 with max 5 give 4 + 1 = 5; a clear on 5 gives min(6, 5) = 5;
	/// no clears give 0 + 1 = 1.
	/// </summary>
	void UpdateLatestStageNumber ()
	{
		latestStageNumber = 0;
		IEnumerable<CharacterTrialStageLogInfo> clearedLogs = playerTrialStageLogs.Where (s => s.IsStageCleared);
		if (clearedLogs.Count () > 0) {
			latestStageNumber = clearedLogs.Select (s => s.TrialStageNumber).Max ();
		}
		latestStageNumber = GetNextStageNumber (latestStageNumber);
	}

	int GetNextStageNumber (int stageNumber)
	{
		return Mathf.Min (stageNumber + 1, maxStageNumber);
	}

	/// <summary>
	/// For each member, the trophies are summed over all cleared logs, and the stage is the one
	/// after their highest clear. A member with no clears stays at stage 1 with 0 trophies.
	/// </summary>
	void SetMembersEventStageLogs (GetMembersTrialEventStageLogsResponse result)
	{
		membersTrialEventStageLogs = result.Stages;
		memberStageList = new List<TrialMemberStageInfo> ();
		foreach (CharacterInfo member in result.Members) {
			int stageNumber = 1;
			int trophyCount = 0;
			IEnumerable<CharacterTrialStageLogInfo> clearedLogs = membersTrialEventStageLogs.Where ((CharacterTrialStageLogInfo l) => l.CharacterId == member.Id && l.IsStageCleared);
			if (clearedLogs.Count () > 0) {
				stageNumber = GetNextStageNumber (clearedLogs.Select ((CharacterTrialStageLogInfo l) => l.TrialStageNumber).Max ());
				trophyCount = clearedLogs.Select ((CharacterTrialStageLogInfo l) => l.TrophyCount).Sum ();
			}
			TrialMemberStageInfo info = new TrialMemberStageInfo ();
			info.characterInfo = member;
			info.stageNumber = stageNumber;
			info.trophyCount = trophyCount;
			memberStageList.Add (info);
		}
	}

	/// <summary>
	/// In regular mode only the first log per member is used, without checking IsStageCleared, and
	/// trophies come from the member's CharacterInfo.
	/// </summary>
	void SetMembersStageProgress (GetMembersTrialProgressResponse result)
	{
		memberStageList = new List<TrialMemberStageInfo> ();
		foreach (CharacterInfo member in result.Members) {
			int stageNumber = 1;
			CharacterTrialStageLogInfo stage = result.Stages.FirstOrDefault ((CharacterTrialStageLogInfo l) => l.CharacterId == member.Id);
			if (stage != null) {
				stageNumber = GetNextStageNumber (stage.TrialStageNumber);
			}
			TrialMemberStageInfo info = new TrialMemberStageInfo ();
			info.characterInfo = member;
			info.stageNumber = stageNumber;
			info.trophyCount = member.TrophyCount;
			memberStageList.Add (info);
		}
	}

	/// <summary>
	/// The player is skipped because ShowPlayerAvatar draws them separately. When several members
	/// share a stage, the first one listed keeps the slot.
	/// </summary>
	void UpdateStageMapMembers ()
	{
		int characterId = WebAPIManager.GetInstance ().CharacterInfo.Id;
		stageMapMembers = new Dictionary<int, TrialMemberStageInfo> ();
		foreach (TrialMemberStageInfo info in memberStageList) {
			if (info.characterInfo.Id == characterId) {
				continue;
			}
			if (stageMapMembers.ContainsKey (info.stageNumber)) {
				continue;
			}
			stageMapMembers [info.stageNumber] = info;
		}
	}

	void SetupStageMapAvatar ()
	{
		GameObject listObject = Instantiate (mapAvatarListPrefab) as GameObject;
		mapAvatarList = listObject.GetComponent<TrialMapAvatarList> ();
		mapAvatarList.UiCamera = backUiCamera;
	}

	void ShowStageMapAvatar ()
	{
		CharacterInfo playerInfo = WebAPIManager.GetInstance ().CharacterInfo;
		CharacterEquipmentInfo equipmentInfo = WebAPIManager.GetInstance ().CharacterEquipmentInfo;
		// This reads stageDataList, which UpdateStageButtons loads, so Start calls that method
		// first.
		bool enableActionPose = stageDataList.Find ((s) => s.stage_number == latestStageNumber).HasClearReplayBattle;
		mapAvatarList.ShowPlayerAvatar (latestStageNumber, enableActionPose, playerInfo, equipmentInfo);
		mapAvatarList.ShowMembersAvatar (stageMapMembers.Values.ToList ());
	}

	/// <summary>
	/// stageList[i] is paired with stageDataList[i] by index, so the table needs at least as many
	/// entries as the map has stage slots. Each call adds new buttons and handlers; Start calls it
	/// once. Avatar locators are registered in slot order.
	/// </summary>
	void UpdateStageButtons ()
	{
		stageDataList = TrialStageTable.GetStageDataList (currentEventCode);
		for (int i = 0; i < stageList.Count; i++) {
			TrialMapStage mapStage = stageList [i];
			TRIAL_STAGE_DATA stageData = stageDataList [i];
			GameObject buttonObject = LoadChildUIFromPrefab (mapStage.transform, stageButtonPrefab);
			TrialMapStageButton stageButton = buttonObject.GetComponent<TrialMapStageButton> ();
			stageButton.onClickButton += OnClickStageButton;
			stageButton.onClickMemberAvatar += OnClickMemberAvatar;
			CharacterTrialStageLogInfo eventLog = GetStageLogInfo (stageData.stage_number);
			bool active = stageData.stage_number == latestStageNumber;
			stageButton.UpdateInfo (eventLog, stageData, active);
			mapAvatarList.AddStageAvatarLocator (stageButton.AvatarLocator);
			// The component is added to the stage slot and aimed at the back camera and the new
			// button, then UpdateActive applies it once right away.
			EnableInCameraRect enabler = mapStage.gameObject.AddComponent<EnableInCameraRect> ();
			enabler.targetCamera = backUiCamera;
			enabler.targetGameObject = stageButton.gameObject;
			enabler.UpdateActive ();
		}
	}

	void GetTrialEventDistributionSerialCode (System.Action onComplete)
	{
		// The request runs only in event mode with a defined code type after a full clear.
		// Otherwise onComplete still runs so the Start chain goes on.
		if (!isTrialEvent || distributionCodeType == DISTRIBUTION_CODE_TYPE.DCT_Undefine || !IsAllStageClear) {
			if (onComplete != null) {
				onComplete ();
			}
			return;
		}
		WebAPIManager manager = WebAPIManager.GetInstance ();
		WebAPI webApi = manager.WebAPI;
		APIInterface api = webApi.Interface;
		Task<GetDistributionSerialCodeResponse> authenticatePlayerTask = api.GetDistributionSerialCodeAsync (manager.CharacterInfo.Id, (int)distributionCodeType).OnComplete ((Task<GetDistributionSerialCodeResponse> t) => {
			if (t.IsCompleted) {
				distributionCodeRoot.SetActive (true);
				distributionCodeLabel.text = t.Result.SerialCode;
				if (onComplete != null) {
					onComplete ();
				}
			}
		});
		// The second delegate re-issues the same request with the same onComplete.
		webApi.StartTask (authenticatePlayerTask, () => {
			GetTrialEventDistributionSerialCode (onComplete);
		}, true);
	}

	void StartStage (int stageNumber)
	{
		CharacterInfo characterInfo = WebAPIManager.GetInstance ().CharacterInfo;
		TRIAL_STAGE_DATA stageData = GetStageData (stageNumber);
		// When ExpectedStamina is below the stage cost, the recovery dialog opens and the stage
		// does not start.
		if (characterInfo.ExpectedStamina < stageData.stamina_cost) {
			RecoverStaminaDialog.Open (stageData.stamina_cost, null);
			return;
		}
		CharacterHoleInfo holeInfo = new CharacterHoleInfo ();
		holeInfo.CharacterId = characterInfo.Id;
		holeInfo.SetTrialStage (currentEventCode, stageNumber);
		holeInfo.TrialStageLogInfo = GetStageLogInfo (stageNumber);
		// On a first attempt there is no log, so an empty log for this character and stage is
		// built.
		if (holeInfo.TrialStageLogInfo == null) {
			holeInfo.TrialStageLogInfo = new CharacterTrialStageLogInfo (characterInfo.Id, stageNumber, 0, string.Empty, null, null);
		}
		System.Action playScenario = delegate {
			TrialStageScenario.Play (TrialStageScenario.Scene.Warmup, stageNumber, currentEventCode, delegate {
				holeInfo.ConfirmTrialStage ();
			});
		};
		// Stages with a clear replay battle close the detail dialog and fetch the replay record,
		// whose wind direction and force set the hole's wind. The boss cut-in shows only until the
		// warmup for this stage is finished; after that the warmup scenario plays directly.
		if (stageData.HasClearReplayBattle) {
			holeDetailDialog.SendMessage ("OnCloseButton");
			stageData.GetReplayData (holeInfo.GreenType, delegate(HolePlayRecordInfo info) {
				holeInfo.PlayRecordInfo = info;
				holeInfo.WindAngle = (float) info.WindDirection;
				holeInfo.WindVelocity = (float) info.WindForce;
				if (TrialStageScenario.CheckWarmupFinished (stageNumber, currentEventCode)) {
					playScenario ();
				} else {
					EncountUI encount = LoadChildUIFromPath (null, "UIs/Encount/Encount UI").GetComponent<EncountUI>();
					encount.ShowTrialBossCutIn (info, playScenario);
				}
			});
			return;
		}
		playScenario ();
	}

	void OnClickStageButton (TrialMapStageButton button)
	{
		int stageNumber = button.StageNumber;
		TRIAL_STAGE_DATA stageData = GetStageData (stageNumber);
		CharacterTrialStageLogInfo stageLog = GetStageLogInfo (stageNumber);
		// Event mode also gives the dialog the member list and the members' cleared logs for this
		// stage.
		if (isTrialEvent) {
			List<CharacterInfo> members = memberStageList.Select ((TrialMemberStageInfo m) => m.characterInfo).ToList ();
			List<CharacterTrialStageLogInfo> memberLogs = membersTrialEventStageLogs.Where ((CharacterTrialStageLogInfo l) => l.TrialStageNumber == stageNumber && l.IsStageCleared).ToList ();
			holeDetailDialog.Open (
				stageLog, stageData, latestStageNumber,
				members, memberLogs, 
				delegate {
					StartStage (stageData.stage_number);
				});
		} else {
			holeDetailDialog.Open (
				stageLog, stageData, latestStageNumber,
				delegate {
					StartStage (stageData.stage_number);
				});
		}
	}

	void OnClickMemberAvatar (TrialMapStageButton button)
	{
		// Stages with no member avatar placed on them are ignored.
		if (!stageMapMembers.ContainsKey (button.StageNumber)) {
			return;
		}
		ProfileHUDManager.ShowPanel(stageMapMembers [button.StageNumber].characterInfo.Id, false);
	}

	void OnTeamMemberButton ()
	{
		// memberStageList stays empty until the member progress request has completed.
		teamRankingDialog.Open (memberStageList);
	}

	void OnPressReturnButton ()
	{
		SceneSelector.LoadMainMenu ();
	}
}
