/*
 * Steps through the Nightmare result screens as a state machine. Show maps each state to an action
 * and starts at Start. Every ShowNextView hides the current view unless the state being left keeps
 * it visible, moves to the next enum value and runs that state's action. Each action either shows
 * its view and arms a tap button after a one-second delay, or calls ShowNextView at once to skip a
 * screen that does not apply. Taps reach OnTouchScreen through a UIButtonMessage on the touch
 * button.
 */
using UnityEngine;
using System.Collections.Generic;

public class NightmareResultUI : MonoBehaviour {
	[SerializeField]
	private NightmareRankingPopupButton rankingPopupButton;

	[SerializeField]
	private GameObject touchScreenButtonRoot;

	[SerializeField]
	private GameObject finishButtonRoot;

	[SerializeField]
	private GameObject holeScoreTableRoot;

	[SerializeField]
	private GameObject holeSetFinishRoot;

	[SerializeField]
	private GameObject stageRewardRoot;

	[SerializeField]
	private GameObject loseRoot;

	private System.Action onFinishResult;

	private GameObject resultViewObject;

	private NightmareResultViewState resultViewState;

	private Dictionary<NightmareResultViewState, System.Action> resultViewAction;

	/// <summary>
	/// Checked against the state being left, so the hole score table stays shown under the screens
	/// that follow it.
	/// </summary>
	private List<NightmareResultViewState> resultViewKeepVisible;
	
	private NightmareStageResultData stageResultData;

	public void Show(NightmareStageResultData resultData, System.Action onFinish) {
		rankingPopupButton.StageCode = resultData.stageCode;
		stageResultData = resultData;
		onFinishResult = onFinish;

		resultViewAction = new Dictionary<NightmareResultViewState, System.Action>() {
			{ NightmareResultViewState.HoleScore,       ShowHoleScore },
			{ NightmareResultViewState.CheckFailed,     CheckFailed },
			{ NightmareResultViewState.HoleSetFinish,   ShowHoleSetFinish },
			{ NightmareResultViewState.StageReward,     ShowStageReward },
			{ NightmareResultViewState.Finish,          FinishResult },
		};

		resultViewKeepVisible = new List<NightmareResultViewState>() {
			NightmareResultViewState.HoleScore,
			NightmareResultViewState.StageReward,
		};

		resultViewState = NightmareResultViewState.Start;
		ShowNextView();
	}

	private void OnTouchScreen() {
		// During the reward screen, taps page through rewards; ShowNextStageReward advances the
		// state once they are finished.
		if (resultViewState == NightmareResultViewState.StageReward) {
			ShowNextStageReward();
		} else {
			ShowNextView();
		}
	}

	private void OnFinishButton() {
		if (onFinishResult != null) {
			onFinishResult();
		}
	}

	private bool IsShowStageResult {
		get {
			return stageResultData.isStageFinished && !stageResultData.isStageFailed;
		}
	}

	private void ShowNextView() {
		if (resultViewObject != null && !resultViewKeepVisible.Contains(resultViewState)) {
			resultViewObject.SetActive(false);
		}

		HideTouchScreen();

		// Relies on the enum order: Start(0) goes to CheckFailed(1), then HoleScore, and so on.
		// After Finish, the next value has no action and nothing runs.
		resultViewState = (NightmareResultViewState)((int)resultViewState + 1);

		if (resultViewAction.ContainsKey(resultViewState)) {
			resultViewAction[resultViewState]();
		}
	}

	private void SetupTouchScreen(string functionName) {
		touchScreenButtonRoot.SetActive(true);

		var touchScreenButton = touchScreenButtonRoot.GetComponentInChildren<UIButtonMessage>();
		touchScreenButton.target = gameObject;
		touchScreenButton.functionName = functionName;
	}

	private void SetupTouchScreen() {
		SetupTouchScreen("OnTouchScreen");
	}

	private void SetupTouchScreen(float delay) {
		HideTouchScreen();
		// Hiding first and then invoking by name means the tap button stays absent until the delay
		// has passed.
		Invoke("SetupTouchScreen", delay);
	}

	private void HideTouchScreen() {
		// Cancelling the pending show stops a delayed call from an earlier screen from re-showing
		// the button.
		CancelInvoke("SetupTouchScreen");
		touchScreenButtonRoot.SetActive(false);
	}

	private void SetResultViewObject(GameObject view) {
		resultViewObject = view;
		view.SetActive(true);
	}

	private void ShowHoleScore() {
		SetResultViewObject(holeScoreTableRoot);
		holeScoreTableRoot.GetComponent<NightmareScoreTable>().SetupScoreTable(stageResultData);
		SetupTouchScreen(1f);
	}

	private void CheckFailed() {
		if (!stageResultData.isStageFailed) {
			ShowNextView();
			return;
		}

		// The lose view is not registered through SetResultViewObject, so later transitions do not
		// hide it.
		loseRoot.SetActive(true);
		SetupTouchScreen(1f);
	}

	private void ShowHoleSetFinish() {
		if (!IsShowStageResult) {
			ShowNextView();
			return;
		}
		SetResultViewObject(holeSetFinishRoot);
		holeSetFinishRoot.GetComponent<NightmareHoleSetFinish>().SetInfo(stageResultData);
		SetupTouchScreen(1f);
	}

	private void ShowStageReward() {
		if (!IsShowStageResult) {
			ShowNextView();
			return;
		}
		SetResultViewObject(stageRewardRoot);
		stageRewardRoot.GetComponent<NightmareStageReward>().SetInfo(stageResultData);
		ShowNextStageReward();
	}

	private void ShowNextStageReward() {
		var reward = stageRewardRoot.GetComponent<NightmareStageReward>();
		reward.ShowNextReward();
		if (reward.IsFinished) {
			ShowNextView();
			return;
		}
		SetupTouchScreen(1f);
	}

	private void FinishResult() {
		// On a failed or unfinished stage, the callback runs straight away and no finish button
		// appears.
		if (!IsShowStageResult) {
			if (onFinishResult != null) {
				onFinishResult();
			}
			return;
		}
		HideTouchScreen();
		SetResultViewObject(finishButtonRoot);
	}

	private enum NightmareResultViewState {
		Start = 0,
		CheckFailed,
		HoleScore,
		HoleSetFinish,
		StageReward,
		Finish,
	}
}
