/*
 * Fills one row of the stage ranking shown in the hole detail dialog with rank, name, best score
 * and earned cups, and opens that character's profile on click. The background sprite separates
 * the logged-in player's row from team members' rows.
 */
using UnityEngine;
using System.Collections.Generic;
using Solleren.Eagle.Network;
using CharacterInfo = Solleren.Eagle.Network.CharacterInfo;

public class TrialStageRankingLabel : MonoBehaviour
{
	[SerializeField]
	private UILabel rankLabel;
	
	[SerializeField]
	private UILabel nameLabel;
	
	[SerializeField]
	private UISprite buttonBg;
	
	[SerializeField]
	private UILabel scoreLabel;

	[SerializeField]
	private UILabel unitLabel;
	
	[SerializeField]
	private List<UISprite> cupList;

	private int characterId;
	
	
	/// <summary>
	/// stageLog is read directly, so it must not be null. Each score label is written only when its
	/// matching record exists and otherwise keeps its earlier text. The first TrophyCount cups are
	/// enabled.
	/// </summary>
	public void SetInfo(int rank, CharacterInfo characterInfo, CharacterTrialStageLogInfo stageLog, TRIAL_STAGE_DATA stageData)
	{
		this.characterId = characterInfo.Id;

		bool isTeamMember = WebAPIManager.GetInstance().CharacterInfo.Id != this.characterId;

		this.rankLabel.text = rank.ToString();
		this.nameLabel.text = characterInfo.Name;
		this.buttonBg.spriteName = isTeamMember ? "TeamMemberButton" : "PlayerButton";

		if(stageData.IsTrophyConditionPlayPoint)
		{
			if(stageLog.PlayPointRecord.HasValue)
			{
				scoreLabel.text = stageLog.PlayPointRecord.Value.ToString();
				unitLabel.text = TextManager.GetString("TRIAL_STAGE_TROPHY_CONDITION_UNIT_PLAY_POINT");
			}
		}

		if(stageData.IsTrophyConditionClearTime)
		{
			if(stageLog.ClearTimeRecord.HasValue)
			{
				scoreLabel.text = TRIAL_STAGE_DATA.GetClearTimeScoreText(stageLog.ClearTimeRecord.Value);
				unitLabel.text = TextManager.GetString("TRIAL_STAGE_TROPHY_CONDITION_UNIT_CLEAR_TIME");
			}
		}

		for(int i = 0; i < this.cupList.Count; i ++)
		{
			this.cupList[i].enabled = i < stageLog.TrophyCount;
		}
	}

	private void OnClick()
	{
        ProfileHUDManager.ShowPanel(this.characterId, false);
	}
}
