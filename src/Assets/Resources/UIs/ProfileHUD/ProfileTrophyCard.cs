/*
 * Fills one trophy card that covers a run of trial stages. Number labels get consecutive stage
 * numbers, and each grid cell shows as many trophy icons as the best trophy count logged for its
 * stage. Children are matched to stages in the order of their object names.
 */
using UnityEngine;
using System.Linq;
using System.Collections.Generic;
using Solleren.Eagle.Network;

public class ProfileTrophyCard : Eagle.UI.UIBehaviour
{
	private GameObject holeNumbers;
	private GameObject holeGrid;

	/// <summary>
	/// SetInfo relies on these two child objects, which are found by name here.
	/// </summary>
	public void Awake()
	{
		holeNumbers = gameObject.transform.FindChild("Hole Number").gameObject;
		holeGrid = gameObject.transform.FindChild("Hole Grid").gameObject;
	}

	public void SetInfo(List<CharacterTrialStageLogInfo> clearedLogs, int beginStageNumber, int lastStageNumber)
	{
		var stageNumber = beginStageNumber;

		// ホールの番号設定
		foreach (var numberTrans in holeNumbers.transform.Cast<Transform>().OrderBy(t => t.name)) {
			// Labels past the last stage are blanked, so a short final card shows fewer numbers.
			if (stageNumber > lastStageNumber) {
				numberTrans.GetComponent<UILabel>().text = string.Empty;
			}
			else {
				numberTrans.GetComponent<UILabel>().text = stageNumber.ToString();
			}
			stageNumber++;
		}
		
		stageNumber = beginStageNumber;

		foreach (var gridTrans in holeGrid.transform.Cast<Transform>().OrderBy(t => t.name)) {
			// 表示最終ステージ番号を超えたらトロフィーを隠す
			if (stageNumber > lastStageNumber) {
				// Cells past the last stage hide their trophy icons and the trophy backgrounds
				// under BG.
				foreach (var trophyTrans in gridTrans.transform.Cast<Transform>().Where(t => t.gameObject.name.Contains("Trophy"))) {
					trophyTrans.gameObject.SetActive(false);
				}
				foreach (var bgTrophyTrans in gridTrans.transform.FindChild("BG").transform.Cast<Transform>().Where(t => t.gameObject.name.Contains("Trophy"))) {
					bgTrophyTrans.gameObject.SetActive(false);
				}
			}
			else {
				// ステージの最大トロフィー数
				var maxTrophyCount = 0;
				// A stage may have several logs, and the highest TrophyCount wins. A best of 2
				// hides every icon from the third on.
				var headLogs = clearedLogs.Where(l => l.TrialStageNumber == stageNumber);
				if (headLogs.Any()) {
					maxTrophyCount = headLogs.Select(l => l.TrophyCount).Max();
				}
				
				var count = 1;
				foreach (var trophyTrans in gridTrans.transform.Cast<Transform>().Where(t => t.gameObject.name.Contains("Trophy")).OrderBy(t => t.name)) {
					// トロフィー未達成なら隠す
					if (maxTrophyCount < count) {
						trophyTrans.gameObject.SetActive(false);
					}
					count++;
				}
			}
			
			stageNumber++;
		}
	} 
}
