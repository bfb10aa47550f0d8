/*
 * Shows the nightmare stage result held in the shared CharacterHoleInfo. When the result UI
 * finishes, it either goes back to the nightmare scene or moves on to the next hole of the same
 * stage.
 */
using UnityEngine;
using Solleren.Eagle.Network;

public class NightmareResultHUD : MonoBehaviour {
	
	[SerializeField]
	private NightmareResultUI resultUI;
	
	#region Public methods
	
	public void Show() {
		var characterHoleInfo = Eagle.SharedObjectManager.Get<CharacterHoleInfo>();
		resultUI.Show(
			characterHoleInfo.NightmareStageResultData,
			OnFinishResult);
	}
	
	#endregion

	private void OnFinishResult() {
		var characterHoleInfo = Eagle.SharedObjectManager.Get<CharacterHoleInfo>();
		var selectedHoleInfo = characterHoleInfo.NightmareStageHoleData;
		var resultData = characterHoleInfo.NightmareStageResultData;
		
		// A finished or failed stage clears all resume data before loading the nightmare scene, so
		// nothing of this run is resumed later.
		if (resultData.isStageFinished || resultData.isStageFailed) {
			NightmareResumeData.ClearAll();
			
			Eagle.SceneSelector.LoadNightmare();
		}
		else {
			// Only the per-hole progress and shot record are cleared here, and hole_number + 1 is
			// stored before the course loads, so hole 3 leads to hole 4.
			NightmareResumeData.ClearHoleProgress();
			NightmareResumeData.ClearShotRecord();
			
			int nextHoleNumber = selectedHoleInfo.hole_number + 1;
			characterHoleInfo.SetNightmareStageHole(selectedHoleInfo.master_nightmare_stage_code, nextHoleNumber);
			
			Eagle.SceneSelector.LoadNightmareGolfCourse(characterHoleInfo);
		}
	}
}
