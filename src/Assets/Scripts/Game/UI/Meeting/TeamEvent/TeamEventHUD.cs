/*
 * Builds the team event top screen from the player's team event info. Start fixes the order: it
 * toggles scene objects by event state and loads the header and chat UIs under the UI camera.
 * After the fetch succeeds it fills the labels and reward views, closes the loading screen and
 * plays the start or end scenario. The public score and rank fields hold the last fetch result and
 * are read by child views such as the history window.
 */
using System;
using System.Collections.Generic;
using Solleren.Eagle.Network;
using Eagle;
using Eagle.UI;
using UnityEngine;

public class TeamEventHUD : UIBehaviour
{
	[SerializeField]
	private List<GameObject> finishedActiveObjects;

	[SerializeField]
	private List<GameObject> inSessionActiveObjects;

	[SerializeField]
	private UILabel comboPlayerNum;

	[SerializeField]
	private UILabel comboPp;

	[SerializeField]
	private UILabel comboTep;

	[SerializeField]
	private UILabel comboPercent;

	[SerializeField]
	private UILabel teamTotalTep;

	[SerializeField]
	private UILabel teamRank;

	[SerializeField]
	private GameObject inComboTime;

	[SerializeField]
	private GameObject notComboTime;

	[SerializeField]
	private TeamEventCountDownTimer countdown;

	[SerializeField]
	private List<TeamEventRewardView> rewards;

	[SerializeField]
	private GameObject explainDialog;

	[SerializeField]
	private UIToggle explainCheckBox;

	[NonSerialized]
	public TeamEventIndividualScoreInfo IndividualScore;

	[NonSerialized]
	public TeamEventTeamScoreInfo TeamScore;

	[NonSerialized]
	public RankingEntityInfo TeamRank;

	[NonSerialized]
	public TEAM_EVENT_DATA CurrentEvent;

	private void Start()
	{
		CurrentEvent = TeamEventTable.CurrentEvent;
		if (CurrentEvent == null)
		{
			// With no current event there is nothing to show, so the loading screen is closed
			// before returning to the main menu.
			SceneSelector.CloseNowLoading();
			SceneSelector.LoadMainMenu();
			return;
		}

		bool finished = CurrentEvent.IsFinished;
		foreach (GameObject gameObject in finishedActiveObjects)
		{
			gameObject.SetActive(finished);
		}

		bool inSession = CurrentEvent.IsInSession;
		foreach (GameObject gameObject in inSessionActiveObjects)
		{
			gameObject.SetActive(inSession);
		}

		Transform parent = base.transform.GetComponentInChildren<UICamera>().transform;
		this.LoadChildUI(parent, "UIs/HeaderUI/Header UI");
		this.LoadChildUI(parent, GuildChatUI.chatUIPath);

		// UpdateInfo reads TeamScore and TeamRank, so it runs only in this callback, after the
		// fetch has stored them.
		this.ReloadInfo(delegate ()
		{
			this.UpdateInfo();
			SceneSelector.CloseNowLoading();
			this.PlayScenario();
		});
	}

	private void PlayScenario()
	{
		// One stored code covers both scenarios, so the start scenario plays until it has been
		// seen and the end scenario plays once after the event finishes.
		string lastPlayedCode = PlayerPrefsManager.GetString(PlayerPrefsManager.CharacterKey.TeamEventScenarioCode);

		// チームイベント中はシナリオ開始を再生
		// チームイベントが終わっていたらシナリオ終了を再生
		if (CurrentEvent.IsInSession)
		{
			// If the start scenario was already seen, go straight to the explanation dialog.
			if (lastPlayedCode == CurrentEvent.scenarioStart)
			{
				ShowExplainDialog();
			}
			else
			{
				// シナリオを見たあとに再度シナリオ再生前の処理を実行
				Scenario.Play(CurrentEvent.scenarioStart, delegate
				{
					PlayerPrefsManager.SetString(PlayerPrefsManager.CharacterKey.
						TeamEventScenarioCode, CurrentEvent.scenarioStart);
					this.ShowExplainDialog();
				});
			}
		}
		else if (CurrentEvent.IsFinished)
		{
			// The end scenario is followed by no dialog. An event that is neither in session nor
			// finished plays nothing.
			if (lastPlayedCode != CurrentEvent.scenarioEnd)
			{
				Scenario.Play(CurrentEvent.scenarioEnd, delegate
				{
					PlayerPrefsManager.SetString(PlayerPrefsManager.CharacterKey.
						TeamEventScenarioCode, CurrentEvent.scenarioEnd);
				});
			}
		}
	}

	private void ShowExplainDialog()
	{
		// 「次から表示しない」がチェックされていたらダイアログ表示しない
		bool noDisplay = PlayerPrefsManager.GetBool(PlayerPrefsManager.UserKey.TeamEventExplainDialog);
		if (noDisplay)
		{
			return;
		}

		// ダイアログ表示
		explainDialog.SetActive(true);
	}

	private void ReloadInfo(Action onComplete)
	{
		WebAPIManager api = WebAPIManager.GetInstance();
		Solleren.IteratorTasks.Task task = api.WebAPI.Interface
			.GetTeamEventInfoAsync(api.CharacterInfo.Id, CurrentEvent.code)
			.OnComplete(t =>
			{
				if (t.IsCompleted)
				{
					this.IndividualScore = t.Result.IndividualScore;
					this.TeamScore = t.Result.TeamScore;
					this.TeamRank = t.Result.TeamRank;
					if (onComplete != null)
					{
						onComplete();
					}
				}
			});
		// The callback given with the task calls ReloadInfo again with the same onComplete, so a
		// repeated fetch ends in the same follow-up.
		api.WebAPI.StartTask(task, () => this.ReloadInfo(onComplete), true);
	}

	private void UpdateInfo()
	{
		// Combo counts show only when the team score reports combo time and the event is in
		// session. Otherwise players read 0 and PP and TEP read "-".
		bool inComboTime = this.TeamScore.InComboTime && this.CurrentEvent.IsInSession;

		this.inComboTime.SetActive(inComboTime);
		this.notComboTime.SetActive(!inComboTime);

		// カウントダウン
		if (this.TeamScore.ComboEndAt != null)
		{
			this.countdown.SetTimer(DateTime.Parse(this.TeamScore.ComboEndAt));
		}

		//チーム順位表示
		this.comboPlayerNum.text = inComboTime ? this.TeamScore.ComboPlayerNum.ToString() : "0";
		this.comboPp.text = inComboTime ? this.TeamScore.ComboPp.ToString() : "-";
		this.comboTep.text = inComboTime ? this.TeamScore.ComboTep.ToString() : "-";
		this.comboPercent.text = this.TeamScore.ComboCoefficient.ToString();
		this.teamTotalTep.text = this.TeamScore.TotalTep.ToString();
		// A rank of 0 is shown as "-".
		this.teamRank.text = this.TeamRank.Rank == 0 ? "-" : this.TeamRank.Rank.ToString();

		//報酬表示
		foreach (TeamEventRewardView reward in rewards)
		{
			reward.UpdateInfo();
		}
	}

	// 説明ウインドウ側「閉じる」ボタン
	public void OnExplainCloseButton()
	{
		this.explainDialog.SetActive(false);
		// Saves the checkbox state that ShowExplainDialog reads to skip the dialog next time.
		PlayerPrefsManager.SetBool(PlayerPrefsManager.UserKey.TeamEventExplainDialog, explainCheckBox.isChecked);
	}

	// 左下「イベントトップ」ボタン
	public void OnPressReturnButton()
	{
		SceneSelector.LoadMainMenu();
	}
}
