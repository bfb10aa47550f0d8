/*
 * Builds one reward card per rank band from the ranking rewards of the current battle or team
 * event, chosen by the serialized ranking type. Any other type leaves the list empty and adds no
 * cards.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class TeamEventRankingRewardWindow : MonoBehaviour
{
	[SerializeField]
	private UITable table;

	[SerializeField]
	private GameObject prefab;

	[SerializeField]
	private Solleren.Eagle.Network.RANKING_TYPE rankingType;

	public void Start()
	{
		List<RANKING_REWARD_DATA> rewards = new List<RANKING_REWARD_DATA>();
		if (this.rankingType == Solleren.Eagle.Network.RANKING_TYPE.BATTLE_EVENT)
		{
			rewards = EventTable.CurrentEvent.RankingRewards;
		}
		else if (this.rankingType == Solleren.Eagle.Network.RANKING_TYPE.TEAM_EVENT)
			rewards = TeamEventTable.CurrentEvent.RankingRewards;

		List<List<RANKING_REWARD_DATA>> rewardList = new List<List<RANKING_REWARD_DATA>>();

		// Consecutive rewards sharing an upperRank form one group, so upper ranks 1, 1, 2 give a
		// group of two and a group of one. Equal ranks must therefore be adjacent in the list.
		int upperRank = -1;
		foreach (RANKING_REWARD_DATA reward in rewards)
		{
			if (upperRank != reward.upperRank)
			{
				upperRank = reward.upperRank;
				rewardList.Add(new List<RANKING_REWARD_DATA>());
			}
			rewardList.Last().Add(reward);
		}

		int index = 0;
		foreach (List<RANKING_REWARD_DATA> reward in rewardList)
		{
			var card = NGUITools.AddChild(this.table.gameObject, this.prefab).GetComponent<TeamEventRewardCard>();
			// The index lets the card color the first two bands.
			card.SetInfo(reward, index++);
		}
	}
}
