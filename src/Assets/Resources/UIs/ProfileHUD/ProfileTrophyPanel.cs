/*
 * Shows trial trophy totals and counts of cleared logs that reached one, two and three trophies,
 * then adds one trophy card to a grid for each block of 20 stages.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using Solleren.Eagle.Network;

/// <summary>
/// トロフィー情報表示パネルです。
/// </summary>
public class ProfileTrophyPanel : Eagle.UI.UIBehaviour
{
	/// <SerializeField>
	[SerializeField] private UILabel trophyCountLabel;
	
	/// <SerializeField>
	[SerializeField] private UILabel trialHoleCountLabel;
	
	/// <SerializeField>
	[SerializeField] private UILabel trophy1Label;
	
	/// <SerializeField>
	[SerializeField] private UILabel trophy2Label;
	
	/// <SerializeField>
	[SerializeField] private UILabel trophy3Label;

	/// <SerializeField>
	[SerializeField] private UIGrid grid;

	public void SetInfo(int trophyCount, int trialUnlockedHoleCount, int trialHoleCount, List<CharacterTrialStageLogInfo> logs)
	{
		// The maximum shown assumes three trophies per stage, so 30 stages give a total of 90.
		trophyCountLabel.text = string.Format("{0} / {1}", trophyCount, trialHoleCount * 3);
	    trialHoleCountLabel.text = string.Format("{0} / {1}", trialUnlockedHoleCount, trialHoleCount);

		var clearedLogs = logs.Where(l => l.IsStageCleared);
		// Counts are taken per cleared log, so each threshold includes the higher ones: a log with
		// 3 trophies adds to all three labels.
		trophy1Label.text = clearedLogs.Count(l => l.TrophyCount > 0).ToString();
		trophy2Label.text = clearedLogs.Count(l => l.TrophyCount > 1).ToString();
		trophy3Label.text = clearedLogs.Count(l => l.TrophyCount > 2).ToString();

		const int tryToSeeOneRow = 20;
		const int numberToShowEachTime = tryToSeeOneRow + 1;
		// Each card starts at i + 1 and ends at i + 21, capped at the stage count, and it gets
		// only the logs for stages i + 1 to i + 20. With 50 stages this makes cards 1 to 21, 21 to
		// 41 and 41 to 50.
		for (var i = 0; i < trialHoleCount; i += tryToSeeOneRow) {
			AddCard(
				clearedLogs.Where(l => i < l.TrialStageNumber && l.TrialStageNumber < i + numberToShowEachTime).ToList(),
				i + 1,
				Mathf.Min(i + numberToShowEachTime, trialHoleCount));
		}
	}

	private void AddCard(List<CharacterTrialStageLogInfo> clearedLogs, int beginStageNumber, int lastStageNumber)
	{
		var childObject = LoadChildUIFromPath(grid.transform, "UIs/ProfileHUD/Profile Trophy HoleSet Card");

		var trophyHoleSetCard = childObject.GetComponent<ProfileTrophyCard>();
		trophyHoleSetCard.SetInfo(clearedLogs, beginStageNumber, lastStageNumber);
	}
}
