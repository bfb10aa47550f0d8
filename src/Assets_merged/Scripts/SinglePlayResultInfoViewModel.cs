/*
 * Shows the figures for a finished single-play hole, combining the HoleRecord passed in with the
 * FinishHoleResponse held by SharedObjectManager. SetNewRecordJudgementInfo only stores the two
 * new-record flags, so it must be called before SetHoleRecord for the medals to reflect them.
 * SetHoleRecord then fills the labels and passes the record on to the hole panel.
 */
using UnityEngine;
using Eagle;
using Solleren.Eagle.Network;

public class SinglePlayResultInfoViewModel : MonoBehaviour 
{
	[SerializeField]
	SinglePlayResultHolePanel	holePanel;
	[SerializeField]
	UISprite	scoreSprite;
	[SerializeField]
	UILabel		scoreLabel;
	[SerializeField]
	GameObject	scoreNewMedal;
	[SerializeField]
	UILabel		playPointLabel;
	[SerializeField]
	GameObject	newPlayPointMedal;
	
	[SerializeField]
	UILabel		weeklyPPLabel;
	[SerializeField]
	UILabel		nextPPLabel;
	[SerializeField]
	UILabel		nextParameterBonusLabel;
	[SerializeField]
	UILabel		goldLabel;
	[SerializeField]
	UILabel		gachaPointsLabel;
	[SerializeField]
	GameObject	getGemNotification;
	
	HoleRecord	holeRecord;
	bool		isScoreNewRecord;
	bool		isPPNewRecord;
	
	public void SetHoleRecord(HoleRecord record) 
	{
		UpdateResultLabels(record);
		holePanel.SetHoleRecord(record);
	}
	
	public void SetNewRecordJudgementInfo(bool isScoreNewRecord, bool isPPNewRecord)
	{
		this.isScoreNewRecord = isScoreNewRecord;
		this.isPPNewRecord = isPPNewRecord;
	}
	
	void UpdateResultLabels(HoleRecord record)
	{
		var resultInfo = SharedObjectManager.Get<FinishHoleResponse>();

		string scoreSpriteName = CharacterHoleInfo.GetScoreSpriteName(record.StrokeCount, record.GetPar());
		// An empty name from GetScoreSpriteName hides the score sprite; nothing here turns it back
		// on in a later call that does get a name.
		if (!string.IsNullOrEmpty(scoreSpriteName))
		{
			scoreSprite.spriteName = scoreSpriteName;
			scoreSprite.MakePixelPerfect();
		}
		else
		{
			scoreSprite.gameObject.SetActive(false);
		}

		scoreLabel.text = string.Format("({0})", record.GetScore());
		scoreNewMedal.SetActive(isScoreNewRecord);
		
		playPointLabel.text = record.GetPlayPoints().ToString();
		newPlayPointMedal.SetActive(isPPNewRecord);
		
		weeklyPPLabel.text = resultInfo.CharacterInfo.WeeklyPlayPoints.ToString();
		// This label and the parameter bonus label are always written as 0 and take no value from
		// the response.
		nextPPLabel.text = "0";
		
		nextParameterBonusLabel.text = "0";
		
		goldLabel.text = resultInfo.RewardGold.ToString();
		gachaPointsLabel.text = resultInfo.RewardGachaPoints.ToString();
		
		// The gem notification appears only when the response carries a reward item.
		getGemNotification.SetActive(resultInfo.RewardItem != null);
	}
}
