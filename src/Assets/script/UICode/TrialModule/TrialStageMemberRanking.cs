/*
 * Builds a member ranking list ordered by reached stage or by trophy count. SetMemberStages copies
 * the given list. On each OnEnable the copy is sorted, ranks are written into its entries, and the
 * table is rebuilt with one card per member, using the player card prefab for the logged-in
 * character. Enabling does nothing until stages have been set, and OnReloadRanking fires after
 * each rebuild.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class TrialStageMemberRanking : MonoBehaviour
{
	public enum RankingType
	{
		Stage,
		Trophy,
	}

	[SerializeField]
	private RankingType rankingType;

	[SerializeField]
	private GameObject playerCardPrefab;

	[SerializeField]
	private GameObject memberCupCardPrefab;

	[SerializeField]
	private GameObject memberRecordCardPrefab;

	[SerializeField]
	private UITable table;

	private List<TrialMemberStageInfo> memberStages;

	private GameObject memberCardPrefab;

	public event Action OnReloadRanking;


	public void SetMemberStages(List<TrialMemberStageInfo> stages)
	{
		// The list is new but its entries are shared references, so the ranks written later also
		// change the caller's objects.
		memberStages = new List<TrialMemberStageInfo>(stages);
	}

	/// <summary>
	/// Sorts by stage number, highest first, and gives equal stage numbers the same dense rank:
	/// stages 12, 12, 9 get ranks 1, 1, 2.
	/// </summary>
	void SortByStage()
	{
		memberStages.Sort((x, y) => y.stageNumber - x.stageNumber);
		int rank = 0;
		int previousStageNumber = int.MaxValue;

		foreach (var memberStage in memberStages)
		{
			if (memberStage.stageNumber < previousStageNumber)
			{
				rank++;
				previousStageNumber = memberStage.stageNumber;
			}

			memberStage.rank = rank;
		}
	}

	/// <summary>
	/// Same dense ranking, by trophy count, highest first.
	/// </summary>
	void SortByTrophy()
	{
		memberStages.Sort((x, y) => y.trophyCount - x.trophyCount);
		int rank = 0;
		int previousHighscore = int.MaxValue;

		foreach (var memberStage in memberStages)
		{
			if (memberStage.trophyCount < previousHighscore)
			{
				rank++;
				previousHighscore = memberStage.trophyCount;
			}

			memberStage.rank = rank;
		}
	}
	
	void OnEnable()
	{
		if(memberStages == null)
		{
			return;
		}

		if (rankingType == RankingType.Stage)
		{
			memberCardPrefab = memberRecordCardPrefab;
			SortByStage();
		}

		if (rankingType == RankingType.Trophy)
		{
			memberCardPrefab = memberCupCardPrefab;
			SortByTrophy();
		}

		ReloadRanking();
	}
	
	void ReloadRanking()
	{
		// Old cards are destroyed before new ones are added, so the table holds only the current
		// list.
		table.GetChildList().ForEach(child => NGUITools.Destroy(child.gameObject));
		
		int characterId = WebAPIManager.GetInstance().CharacterInfo.Id;
		foreach (var memberStage in memberStages)
		{
			GameObject prefab = (memberStage.characterInfo.Id == characterId) ? playerCardPrefab : memberCardPrefab;
			var card = NGUITools.AddChild(table.gameObject, prefab).GetComponent<TrialRankingCard>();
			card.SetInfo(memberStage, rankingType);
		}

		// Asks the table to lay out the new children.
		table.repositionNow = true;

		if (OnReloadRanking != null)
		{
			OnReloadRanking();
		}
	}
}
