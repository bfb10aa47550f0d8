/*
 * Runs the trial stage result screens as a sequence driven by a state enum. Each step destroys the
 * previous view and its next button, moves the state on by one, and then either shows one view or
 * skips straight to the next step. After a delay each view gets a next button whose click calls
 * showNextView again, and reaching Finish calls the caller's callback. A separate battle result
 * dialog waits for a click on the screen cover through a coroutine.
 */
using UnityEngine;
using System.Collections;
using Solleren.Eagle.Network;
using Eagle.UI;

public class TrialStageResultHUD : UIBehaviour {
	[SerializeField] private GameObject nextScreenButtonPrefab;
	[SerializeField] private GameObject characterExperiencePrefab;
	[SerializeField] private GameObject trialStageResultPrefab;
	[SerializeField] private GameObject trialStageResultTrophyPrefab;
	[SerializeField] private GameObject trialStageResultItemPrefab;
	[SerializeField] private GameObject tiralStageResultRankingPrefab;
	[SerializeField] private GameObject screenCover;
	[SerializeField] private UICamera ui2dCamera;
	[SerializeField] private UICamera ui3dCamera;
	[SerializeField] private GameObject issueResultAnchorPrefab;
	
	private GameObject resultViewObject;
	private GameObject nextScreenButton;
	
	/// <summary>
	/// Holds the current step. It is incremented before the switch, so the order of the enum is the
	/// order of the screens.
	/// </summary>
	private TrialStageResultViewState trialStageResultViewState;
	/// <summary>
	/// The callback for the next step, handed to buttons, windows and skip paths.
	/// ShowTrialStageResult sets it.
	/// </summary>
	private System.Action showNextView;
	
	private SinglePlayResultBeforeInformation resultBeforeInfo;
	private TrialStageResultData trialStageResultData;
	private System.Action onResultFinished;
	
	private int rewardCharacterExperience;
	
	private ReplayBattleIssue issueResultAnchor;
	/// <summary>
	/// OnScreenCoverClick sets this flag and WaitClickBattleResultScreen polls it.
	/// </summary>
	private bool isResultDialogClicked;
	
	public Transform UI3dCameraTransform {
		get { return ui3dCamera.transform; }
	}
	
	public void ShowTrialStageResult(TrialStageResultData resultData, SinglePlayResultBeforeInformation beforeInfo, int characterExperience, System.Action onFinished) {
		this.resultBeforeInfo = beforeInfo;
		this.trialStageResultData = resultData;
		this.onResultFinished = onFinished;
		
		this.rewardCharacterExperience = characterExperience;
		
		// Starting at Start means the first advance lands on CharacterExperience.
		this.trialStageResultViewState = TrialStageResultViewState.Start;
		this.showNextView = ShowNextTrialStageResultView;
		this.showNextView();
	}
	
	private void OnClickNextScreenButton() {
		showNextView();
	}
	
	// Called in Editor.
	private void OnClickOkButton() {
		showNextView();
	}
	
	private void ShowNextTrialStageResultView() {
		if (resultViewObject != null) {
			Object.Destroy(resultViewObject);
		}
		// This also cancels any button still waiting on its delay, so it cannot appear over the
		// next view.
		DestroyNextScreenButton();
		
		trialStageResultViewState ++;
		switch (trialStageResultViewState) {
		case TrialStageResultViewState.CharacterExperience:
			ShowCharacterExperience();
			break;
			
		case TrialStageResultViewState.StageResult:
			ShowTrialStageResult();
			break;
			
		case TrialStageResultViewState.Trophy:
			ShowTrialStageResultTrophy();
			break;
			
		case TrialStageResultViewState.Item1:
			ShowTrialStageResultItem(1);
			break;
			
		case TrialStageResultViewState.Item2:
			ShowTrialStageResultItem(2);
			break;
			
		case TrialStageResultViewState.Item3:
			ShowTrialStageResultItem(3);
			break;
			
		case TrialStageResultViewState.Ranking:
			ShowTrialStageResultRanking();
			break;
			
		case TrialStageResultViewState.UnlockedHole:
			ShowUnlockedHoleMessage();
			break;
			
		case TrialStageResultViewState.Welsaza:
			ShowWelsazaDialog();
			break;

		// Finish is the last value, so advancing past it matches no case and shows nothing.
		case TrialStageResultViewState.Finish:
			if (onResultFinished != null) {
				onResultFinished();
			}
			break;
		}
	}
	
	/// <summary>
	/// UIButtonMessage sends functionName to this object, so the name must match a method here.
	/// </summary>
	private void SetupNextScreenButton(string functionName) {
		nextScreenButton = LoadChildUIFromPrefab(ui2dCamera.transform, nextScreenButtonPrefab);
		var message = nextScreenButton.GetComponentInChildren<UIButtonMessage>();
		message.target = gameObject;
		message.functionName = functionName;
	}

	private void SetupNextScreenButton() { SetupNextScreenButton("OnClickNextScreenButton"); }
	
	/// <summary>
	/// Schedules SetupNextScreenButton by name after delay seconds. DestroyNextScreenButton cancels
	/// it if the view moves on first.
	/// </summary>
	private void SetupNextScreenButton(float delay) {
		Invoke("SetupNextScreenButton", delay);
	}
	
	private void DestroyNextScreenButton() {
		CancelInvoke("SetupNextScreenButton");
		Object.Destroy(nextScreenButton);
	}
	
	private void ShowCharacterExperience() {
		// With zero experience the view is skipped by advancing right away, which enters the next
		// state within this same call.
		if (rewardCharacterExperience == 0) {
			showNextView();
			return;
		}
		
		resultViewObject = LoadChildUIFromPrefab(ui2dCamera.transform, characterExperiencePrefab);
		
		var script = resultViewObject.GetComponentInChildren<SinglePlayResultExperience>();
		script.BeforeInfo = resultBeforeInfo;
		
		SetupNextScreenButton(1.0f);
	}
	
	private void ShowTrialStageResult() {
		resultViewObject = LoadChildUIFromPrefab(ui2dCamera.transform, trialStageResultPrefab);
		
		var script = resultViewObject.GetComponent<TrialStageResult>();
		// The button is scheduled from the callback that TrialStageResult.Show receives, not
		// straight after the view is created.
		script.Show(trialStageResultData, ()=>
		{ 	
			SetupNextScreenButton(1.0f);
		});
	}
	
	private void ShowTrialStageResultTrophy() {
		if (trialStageResultData.achievedTrophyCount == 0) {
			showNextView();
			return;
		}
		
		resultViewObject = LoadChildUIFromPrefab(ui2dCamera.transform, trialStageResultTrophyPrefab);
		var script = resultViewObject.GetComponent<TrialStageResultTrophy>();
		script.Show(trialStageResultData);
		
		SetupNextScreenButton(1.0f);
	}
	
	private void ShowTrialStageResultItem(int trophyCount) {
		// Item n shows only when n is above CurrentTrophyCount and no more than TotalTrophyCount.
		// With 1 and 3, Item2 and Item3 show and Item1 is skipped.
		if (trophyCount <= trialStageResultData.CurrentTrophyCount || trophyCount > trialStageResultData.TotalTrophyCount) {
			showNextView();
			return;
		}
		
		resultViewObject = LoadChildUIFromPrefab(ui2dCamera.transform, trialStageResultItemPrefab);
		
		var script = resultViewObject.GetComponent<TrialStageResultItem>();
		script.Show(trialStageResultData, trophyCount);
		
		SetupNextScreenButton(1.0f);
	}
	
	private void ShowTrialStageResultRanking() {
		resultViewObject = LoadChildUIFromPrefab(ui2dCamera.transform, tiralStageResultRankingPrefab);
		
		var rankingHUD = resultViewObject.GetComponent<TrialStageResultRankingHUD>();
		rankingHUD.Show(trialStageResultData.stageData, trialStageResultData.isTrialEvent);
		
		SetupNextScreenButton(1.0f);
	}
	
	private void ShowUnlockedHoleMessage() {
		// showNextView goes to the window instead of a next button. The Welsaza step does the
		// same.
		UnlockedHoleNPCWindow.ShowWindow(HOLE_CATEGORY.NORMAL, showNextView);
	}
	
	/// <summary>
	/// Works apart from the result sequence. It shows the battle result over the screen cover and
	/// calls onComplete after the cover is clicked.
	/// </summary>
	public void ShowTrialBattleResultDialog(HoleResultInfo.TotalData totalData, System.Action onComplete) {
		
		var anchor = LoadChildUIFromPrefab(ui2dCamera.transform, issueResultAnchorPrefab);
		issueResultAnchor = anchor.GetComponent<ReplayBattleIssue>();
		issueResultAnchor.SetInfo(totalData);
		
		screenCover.SetActive(true);
		
		this.StartCoroutine(WaitClickBattleResultScreen(onComplete));
	}

	private void ShowWelsazaDialog() {
		WelsazaDialog.CheckFlagAndShowDialog(showNextView, false);
	}

	/// <summary>
	/// Checks once per frame until the flag becomes true.
	/// </summary>
	IEnumerator WaitClickBattleResultScreen(System.Action onComplete) {
		
		while (!isResultDialogClicked) {
			yield return null;
		}
		
		onComplete();
	}
	
	/// <summary>
	/// Hides the dialog and the cover, then lets the waiting coroutine call onComplete.
	/// </summary>
	private void OnScreenCoverClick() {
		issueResultAnchor.gameObject.SetActive(false);
		screenCover.SetActive(false);
		
		isResultDialogClicked = true;
	}
	
	/// <summary>
	/// The order matters, because ShowNextTrialStageResultView increments the value and so runs the
	/// steps from top to bottom.
	/// </summary>
	private enum TrialStageResultViewState {
		Start,
		CharacterExperience,
		StageResult,
		Trophy,
		Item1,
		Item2,
		Item3,
		Ranking,
		UnlockedHole,
		Welsaza,
		Finish,
	}
}
