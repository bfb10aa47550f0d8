/*
 * Rebuilds the Nightmare score table from a stage result. Existing rows are destroyed first. Then
 * an index row, one row per hole record, a total row and a best score row are added, and the
 * UITable is told to reposition. The hole detail button and the last-hole effect are switched on
 * through coroutines one frame later.
 */
using UnityEngine;
using System.Collections;
using GolfUI;
using System.Linq;

public class NightmareScoreTable : MonoBehaviour {
	[SerializeField]
	private UITable scoreTable;

	[SerializeField]
	private GameObject scoreIndexPrefab;

	[SerializeField]
	private GameObject holeScorePrefab;

	[SerializeField]
	private GameObject scoreTotalPrefab;

	[SerializeField]
	private GameObject bestScorePrefab;

	public void SetupScoreTable(NightmareStageResultData resultData, System.Action onHoleDetailButton = null) {
		// Clears rows from an earlier call so repeated setups do not stack rows.
		scoreTable.GetChildList().ForEach(c => NGUITools.Destroy(c.gameObject));

		NGUITools.AddChild(scoreTable.gameObject, scoreIndexPrefab);
		int parTotal = 0;
		int scoreTotal = 0;
		bool isGray = false;
		foreach (var holeRecord in resultData.holeRecords) {
			int holeNumber = holeRecord.GetHoleNumber();
			int par = holeRecord.GetPar();
			parTotal += par;

			var holeScore = NGUITools.AddChild(scoreTable.gameObject, holeScorePrefab)
				.GetComponent<NightmareScoreTableHoleScore>();
			holeScore.gameObject.name += string.Format(" Hole {0:D2}", holeNumber);
			holeScore.SetHoleInfo(holeNumber, par, isGray);
			// Rows alternate shading: the first hole is not gray, the second is, and so on.
			isGray = !isGray;

			// Par counts for every hole but strokes only for played ones, e.g. pars 4 and 3 with
			// strokes 5 and 0 give totals of 7 and 5.
			if (holeRecord.StrokeCount > 0) {
				int stroke = holeRecord.StrokeCount;
				scoreTotal += stroke;
				holeScore.SetStroke(stroke);
			}

			if (NightmareResumeData.GetStageRecordData() != null
			    && NightmareResumeData.GetStageRecordData().holeNumber == holeNumber) {
				// Marks the resumed hole; the flag is true when that hole has no strokes yet.
				holeScore.SetCurrent(holeRecord.StrokeCount == 0);
			}
		}

		var totalScore = NGUITools.AddChild(scoreTable.gameObject, scoreTotalPrefab)
			.GetComponent<NightmareScoreTableTotalScore>();
		totalScore.SetTotal(parTotal, scoreTotal);

		var bestScore = NGUITools.AddChild(scoreTable.gameObject, bestScorePrefab)
			.GetComponent<NightmareScoreTableBestScore>();
		if (resultData.bestStrokeCount != null) {
			bestScore.SetBestStroke(resultData.bestStrokeCount.Value);
		}
		bestScore.SetHoleDetailButtonAction(onHoleDetailButton);

		scoreTable.repositionNow = true;
		// Kept disabled for this frame; ShowHoleDetailButton enables it one frame later.
		bestScore.SetHoleDetailEnable(false);
		if (onHoleDetailButton != null) {
			StartCoroutine(ShowHoleDetailButton(bestScore));
		}

		// All returns true for an empty record list, so the effect also starts in that case.
		if (resultData.holeRecords.All(r => r.IsFinished())) {
			StartCoroutine(ShowLastHoleEffect(totalScore));
		}
	}

	private IEnumerator ShowLastHoleEffect(NightmareScoreTableTotalScore totalScoreTable) {
		yield return null;
		totalScoreTable.ShowLastHoleEffect();
	}

	private IEnumerator ShowHoleDetailButton(NightmareScoreTableBestScore bestScoreTable) {
		yield return null;
		bestScoreTable.SetHoleDetailEnable(true);
	}
}
