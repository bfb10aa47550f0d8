/*
 * Fills a profile screen from the character, equipment, team and log data given to SetInfo,
 * handing each piece to a top summary panel and to equipment, medal, trophy, class and event
 * detail panels. Opening a detail panel hides the top panel and close button, shows the back
 * button, and stores an action that undoes exactly that. The return handler runs and clears that
 * action if one is set; otherwise it hides the whole HUD and asks the golf course HUD to show its
 * 3D camera. SetIsMyProfile must be called before SetInfo, because SetInfo reads the flag it sets.
 */
using System;
using UnityEngine;
using System.Linq;
using System.Collections.Generic;
using Solleren.Eagle.Network;

/// <summary>
/// プロフィール画面UIのクラスです。
/// </summary>
public class ProfileHUD : Eagle.UI.UIBehaviour
{
	/// <SerializeField>
	/// チームボタンです。
	[SerializeField] private GameObject teamButton;

	[SerializeField] private UIButton eventButton;

	/// <SerializeField>
	/// 閉じるボタンです。
	[SerializeField] private GameObject closeButton;

	/// <SerializeField>
	/// 戻るボタンです。
	[SerializeField] private GameObject backButton;

	/// <SerializeField>
	/// キャラクタ情報表示パネルです。
	[SerializeField] private ProfileTopPanel topPanel;
	
	/// <SerializeField>
	/// 装備詳細情報表示パネルです。
	[SerializeField] private ProfileEquipmentPanel equipmentPanel;
	
	/// <SerializeField>
	/// メダル情報表示パネルです。
	[SerializeField] private ProfileMedalPanel medalPanel;
	
	/// <SerializeField>
	/// トロフィー情報表示パネルです。
	[SerializeField] private ProfileTrophyPanel trophyPanel;
	
	/// <SerializeField>
	/// クラス情報表示パネルです。
	[SerializeField] private ProfileClassPanel classPanel;

	/// <SerializeField>
	[SerializeField] private ProfileEventPanel eventPanel;
	
	/// <summary>
	/// Read by SetInfo when filling the top panel, so SetIsMyProfile must be called before SetInfo
	/// for it to take effect.
	/// </summary>
	private bool isMyprofile = false;
	/// <summary>
	/// Assigned only when SetInfo receives a team; otherwise OnClickTeamDetail passes the int
	/// default of 0.
	/// </summary>
	private int guildId;
	
	/// <summary>
	/// Kept by SetInfo so that CreateRankingTransitionHUD can request ranking history by this
	/// character's Id.
	/// </summary>
	private Solleren.Eagle.Network.CharacterInfo characterInfo;
	
	/// プロフィール画面にてキャラクタの詳細が表示されているかを判定するためのフラグです。
	System.Action onGetBackFromDetailPanel;

		private void Start()
	{
		// プロフィール画面を開いたときにAnalyticsにログを送信
		GoogleAnalytics.Instance.TrackAppview("Profile");
	}
	
	private void OnDestroy()
	{
		ProfileHUDManager.Open = false;
	}

	public void AdjustPosition()
	{
		// ショップHUDの表示位置を取得
		var shopHUD = GameObject.Find("ShopHUD(Clone)");
		// With no shop HUD found the position is left as it is; otherwise this HUD takes the shop
		// HUD's position moved 0.5 toward negative z, so z 10 becomes 9.5.
		if (shopHUD != null) {
			var position = shopHUD.transform.position;
			position.z -= 0.5f;
			gameObject.transform.position = position;
		}
	}
	
	/// <summary>
	/// プロフィールを開いた人が自分のプロフィールかどうかを設定します。
	/// </summary>
	public void SetIsMyProfile(bool isMyself)
	{
		isMyprofile = isMyself;

		// The invite code block is shown only on one's own profile, and on Android also only
		// behind a feature flag.
		topPanel.UpdateInviteCode(isMyprofile);
	}
	
	/// <summary>
	/// リプレイからの表示であることを設定します。
	/// </summary>
	public void SetIsFromBattleResult(bool isFromBattleResult)
	{
		if (isFromBattleResult) {
			// チームボタンを押せないように変更
			teamButton.SetActive(false);
		}
	}
	
	/// <summary>
	/// キャラクタ・装備データを指定して、プロフィール画面の表示情報を更新します。
	/// </summary>
	/// <param name="characterInfo">キャラクタ情報</param>
	/// <param name="characterEquipmentInfo">キャラクタ装備情報</param>
	/// <param name="guildInfo">チーム情報</param>
	/// <param name="unlockedHoles">解放済みコース情報</param>
	public void SetInfo(
		Solleren.Eagle.Network.CharacterInfo characterInfo,
		CharacterEquipmentInfo characterEquipmentInfo,
		GuildInfo guildInfo,
		List<CharacterHoleInfo> unlockedHoles,
		List<CharacterTrialStageLogInfo> trialStageLogs,
		List<ReplayBattleRankLogInfo> battleRankLogs,
		List<AllEventScoreLogInfo> eventLogs)
	{
		var unlockedHoleCount = unlockedHoles.Count();
		// Each course counts as 18 holes. A lastCourseId of 4 gives 72, which the top panel shows
		// as a medal maximum of 108 (72 * 3 / 2) and a single-hole maximum of 36.
		var holeCount = CharacterHoleInfo.lastCourseId * 18;
		
		topPanel.SetCharacterInfo(characterInfo, isMyprofile, unlockedHoleCount, holeCount);

		topPanel.SetCharacterEquipInfo(characterEquipmentInfo);

		// The next playable trial stage is passed as the trial progress count to both the top
		// panel and the trophy panel.
		var trialMemberStageInfo = GetTrialInfo(trialStageLogs);
		var trialHoleCount = TrialStageTable.GetMaxStageNumber(0);
		topPanel.SetTrialInfo(trialMemberStageInfo.stageNumber, trialHoleCount);

		trophyPanel.SetInfo(characterInfo.TrophyCount, trialMemberStageInfo.stageNumber, trialHoleCount, trialStageLogs);

		if (guildInfo != null)
		{
			guildId = guildInfo.Id;
			topPanel.SetGuildInfo(guildInfo, characterInfo.GuildMembershipType ?? 0);
		}

		this.characterInfo = characterInfo;
		
		equipmentPanel.SetInfo(characterEquipmentInfo, characterInfo.Level);
		medalPanel.SetInfo(characterInfo, holeCount, unlockedHoleCount, unlockedHoles);

		classPanel.SetInfo(battleRankLogs, characterInfo);
		
		eventPanel.SetInfo(eventLogs);
	}

	/// <summary>
	/// Returns the stage after the highest cleared one, capped at the table maximum, and the summed
	/// trophies of the cleared logs. With cleared stages 1 to 5 and a maximum of 30 it gives 6,
	/// clearing stage 30 still gives 30, and no cleared logs give 1 and 0 trophies.
	/// </summary>
	private TrialMemberStageInfo GetTrialInfo(List<CharacterTrialStageLogInfo> logs)
	{
		var stageNumber = 1;
		var trophyCount = 0;

		var clearedLogs = logs.Where(l => l.IsStageCleared);
		if (clearedLogs.Count() > 0) {
			stageNumber = Mathf.Min(clearedLogs.Select(l => l.TrialStageNumber).Max() + 1, TrialStageTable.GetMaxStageNumber(0));
			trophyCount = clearedLogs.Select(l => l.TrophyCount).Sum();
		}

		return new TrialMemberStageInfo
		{
			characterInfo = characterInfo,
			stageNumber = stageNumber,
			trophyCount = trophyCount,
		};
	}

	void ShowDetailPanel(GameObject panelObject)
	{
		SetPanelActive(panelObject);
		// The closure remembers which panel to close, and opening another detail panel replaces
		// it.
		onGetBackFromDetailPanel = () => {
			SetPanelActive(panelObject, false);
		};
	}

	void SetPanelActive(GameObject panelObject, bool active = true)
	{
		topPanel.gameObject.SetActive(!active);
		panelObject.SetActive(active);
		closeButton.SetActive(!active);
		backButton.SetActive(active);
	}

	/// <summary>
	/// [View Details]装備詳細パネルを表示させます。
	/// </summary>
	public void OnClickEquipmentDetail()
	{
		ShowDetailPanel(equipmentPanel.gameObject);
	}

	public void OnClickClassDetail()
	{
		// With the feature flag on, class details open the ranking transition HUD after a server
		// fetch instead of the local class panel.
		if (EnabledFeatures.Instance.IsFeatureEnabled("ReplayBattleSeason2")) {
			CreateRankingTransitionHUD();
		}
		else {
			ShowDetailPanel(classPanel.gameObject);
		}
	}

	/// <summary>
	/// [View Details]メダルパネルを表示させます。
	/// </summary>
	public void OnClickMedalDetail()
	{
		ShowDetailPanel(medalPanel.gameObject);
	}
	
	/// <summary>
	/// [View Details]トロフィーパネルを表示させます。
	/// </summary>
	public void OnClickTrophyDetail()
	{
		ShowDetailPanel(trophyPanel.gameObject);
	}

	public void OnClickEventDetail()
	{
		ShowDetailPanel(eventPanel.gameObject);
	}
	
	/// <summary>
	/// [Close]ボタンがタッチされた際に呼びだされます。
	/// </summary>
	public void OnPressReturnButton()
	{
		// A back press first closes an open detail panel and clears the action, so the next press
		// reaches the HUD-closing path.
		if (onGetBackFromDetailPanel != null) {
			onGetBackFromDetailPanel();
			onGetBackFromDetailPanel = null;
			return;
		}
		
		ProfileHUDManager.HidePanel();
		Show3DCamera();
	}
	
	/// <summary>
	/// [View Team Info]ボタンがタッチされた際に呼びだされます。
	/// </summary>
	public void OnClickTeamDetail()
	{
		ProfileHUDManager.HidePanel();
		Eagle.SceneSelector.LoadGuild(guildId);
	}
	
	/// <summary>
	/// [android back]ボタンがタッチされた際に呼び出されます。
	/// </summary>
	/// <param name="listener"></param>
	public void OnAndroidBackButton(AndroidBackListener listener)
	{
		listener.EventReceived = true;
		this.OnPressReturnButton();
	}

	public void OnClickSelectableItemCard(CharacterItemInfo characterItem)
	{
		// 何もしない
	}

	private void Show3DCamera()
	{
		var golfCourseHud = GameObject.Find("GolfCourseHUD(Clone)");
		if (golfCourseHud != null) {
			golfCourseHud.SendMessage("Show3DCamera");
		}
	}

	/// <summary>
	/// Requests ranking history for the stored character. On completion it loads the ranking
	/// transition prefab under the 2D UI camera, sets back-button mode, and sets Week and Period
	/// from the result before InitChart builds the chart from them. It also passes itself and true
	/// to StartTask.
	/// </summary>
	void CreateRankingTransitionHUD()
	{
		var webAPIManager = WebAPIManager.GetInstance();
		var webAPI = webAPIManager.WebAPI;
		var replayBattleApi = webAPI.Interface;
		webAPI.StartTask(
			replayBattleApi.ListRankingHistoryAsync(characterInfo.Id)
			.OnComplete(task => {
				var ui2DCamera = Find2DUiCamera(false);
				var rankingTransitionHUD = LoadChildUI(ui2DCamera.transform, "UIs/RankingTransitionHUD/Ranking Transition HUD");
				var transitionHud = rankingTransitionHUD.GetComponent<RankingTransitionHUD>();
				transitionHud.SetButtonMode(RankingTransitionHUD.ButtonMode.Back);
				transitionHud.Week = task.Result.Week;
				transitionHud.Period = task.Result.Period;
				transitionHud.InitChart();
			}),
			CreateRankingTransitionHUD,
			true);
	}
}
