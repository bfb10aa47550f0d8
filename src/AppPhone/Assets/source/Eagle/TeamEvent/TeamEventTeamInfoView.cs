/*
 * Shows the team ranking and score from the enclosing TeamEventHUD. A rank of 0 is displayed as a
 * dash.
 */
using UnityEngine;

public class TeamEventTeamInfoView : MonoBehaviour
{
	[SerializeField]UILabel fixedTepLabel;
	[SerializeField]UILabel rankingLabel;

	TeamEventHUD parent;
	
	void Awake()
	{
		// UpdateInfo depends on this lookup.
		parent = NGUITools.FindInParents<TeamEventHUD>(gameObject);
	}
	
	public void UpdateInfo()
	{
		if (parent.TeamRank.Rank == 0)
		{
			rankingLabel.text = "-";
		}
		else
		{
			rankingLabel.text = parent.TeamRank.Rank.ToString();
		}

		fixedTepLabel.text = parent.TeamScore.TotalPp.ToString();
	}
}
