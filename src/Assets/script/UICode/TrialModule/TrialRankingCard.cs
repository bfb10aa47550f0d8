/*
 * Fills one card in the member ranking with a rank icon, rank and name labels, and either a
 * stage-number or a trophy-count section, depending on the ranking type. Each optional root and
 * label is null-checked and skipped when not assigned, so one script serves several card prefabs.
 * The stored character id is what ShowProfile opens.
 */
using UnityEngine;

public class TrialRankingCard : MonoBehaviour
{
	static readonly int showTopRankIcon = 3;

	[SerializeField]
	UISprite topIcon;
	[SerializeField]
	UISprite otherIcon;
	[SerializeField]
	UILabel rankLabel;
	[SerializeField]
	UILabel nameLabel;
	[SerializeField]
	GameObject stageRoot;
	[SerializeField]
	UILabel stageLabel;
	[SerializeField]
	GameObject cupRoot;
	[SerializeField]
	UILabel cupLabel;

	int characterId;

	public void SetInfo(TrialMemberStageInfo memberStage, TrialStageMemberRanking.RankingType rankingType)
	{
		characterId = memberStage.characterInfo.Id;
		
		// Ranks 1 to 3 use the sprite named Rank plus the rank, such as Rank2; larger ranks show
		// the generic icon instead.
		if (memberStage.rank <= showTopRankIcon)
		{
			this.topIcon.spriteName = "Rank" + memberStage.rank;
			this.topIcon.enabled = true;
			this.otherIcon.enabled = false;
		}
		else
		{
			this.topIcon.enabled = false;
			this.otherIcon.enabled = true;
		}

		this.rankLabel.text = memberStage.rank.ToString();
		this.nameLabel.text = memberStage.characterInfo.Name;

		SetRankingType(rankingType);
		UpdateStageLabel(memberStage);
		UpdateCupLabel(memberStage);
	}
	
	void SetRankingType(TrialStageMemberRanking.RankingType rankingType)
	{
		if (this.stageRoot != null)
		{
			this.stageRoot.SetActive(rankingType == TrialStageMemberRanking.RankingType.Stage);
		}

		if (this.cupRoot != null)
		{
			this.cupRoot.SetActive(rankingType == TrialStageMemberRanking.RankingType.Trophy);
		}
	}
	
	void UpdateStageLabel(TrialMemberStageInfo memberStage)
	{
		if (this.stageLabel != null)
		{
			this.stageLabel.text = memberStage.stageNumber.ToString();
		}
	}
	
	void UpdateCupLabel(TrialMemberStageInfo memberStage)
	{
		if (this.cupLabel != null)
		{
			this.cupLabel.text = memberStage.trophyCount.ToString();
		}
	}

	void ShowProfile()
	{
		ProfileHUDManager.ShowPanel(characterId, false);
	}
}
