/*
 * Shows the count of hole records in a finished Nightmare stage result.
 */
using UnityEngine;

public class NightmareHoleSetFinish : MonoBehaviour {
	[SerializeField]
	private UILabel holeSetLabel;

	public void SetInfo(NightmareStageResultData resultData) {
		holeSetLabel.text = resultData.holeRecords.Count.ToString();
	}
}
