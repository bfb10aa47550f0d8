/*
 * Lists the team's members ranked by team PP. ReloadRanking fetches the members and their progress
 * and caches both, and SetCards rebuilds the table from them. OnEnable rebuilds from the cache
 * whenever the object is shown again, without a new fetch.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Solleren.IteratorTasks;
using Solleren.Eagle.Network;
using UnityEngine;
using Task = Solleren.IteratorTasks.Task;
using CharacterInfo = Solleren.Eagle.Network.CharacterInfo;

public class TeamEventMemberRanking : MonoBehaviour
{
	[SerializeField]
	private GameObject cardPrefab;

	[SerializeField]
	private GameObject selfCardPrefab;

	[SerializeField]
	private UITable table;

	private List<CharacterInfo> cachedMembers;

	private List<TeamEventIndividualScoreInfo> cachedScores;

	private void Start()
	{
		this.ReloadRanking();
	}

	private void OnEnable()
	{
		// The caches stay null until the first fetch returns, so there is nothing to draw yet.
		if (cachedMembers == null || cachedScores == null)
		{
			return;
		}
		SetCards(cachedMembers, cachedScores);
	}

	private void ReloadRanking()
	{
		WebAPIManager api = WebAPIManager.GetInstance();
		Task task = api.WebAPI.Interface
			.GetTeamEventProgressAsync(api.CharacterInfo.Id, TeamEventTable.CurrentEvent.code)
			.OnComplete(t =>
			{
				if (t.IsCompleted)
				{
					cachedMembers = t.Result.Members;
					cachedScores = t.Result.Progress;
					SetCards(t.Result.Members, t.Result.Progress);
				}
			});
		// The callback given with the task calls ReloadRanking again.
		api.WebAPI.StartTask(task, () => this.ReloadRanking(), true);
	}

	private void SetCards(List<CharacterInfo> members, List<TeamEventIndividualScoreInfo> scores)
	{
		// すべて削除
		table.GetChildList().ForEach(child => UnityEngine.Object.Destroy(child.gameObject));

		WebAPIManager api = WebAPIManager.GetInstance();
		int myId = api.CharacterInfo.Id;

		var list = new List<RankingEntityInfo>();
		foreach (CharacterInfo member in members)
		{
			var info = new RankingEntityInfo();
			info.Rank = 1;
			info.EntityId = member.Id;
			info.Name = member.Name;
			info.Value1 = 0;
			// A member with no progress entry keeps a score of 0.
			TeamEventIndividualScoreInfo score = scores.Find(s => s.CharacterId == member.Id);
			if (score != null)
			{
				info.Value1 = score.TeamPp;
			}
			list.Add(info);
		}

		// 降順で並び替え
		list = list.OrderByDescending(a => a.Value1).ToList();

		// 順位設定
		{
			// Ranks are sequential, so tied members get different ranks in member-list order,
			// since OrderByDescending is stable. Scores 50, 50, 30 give ranks 1, 2, 3.
			int rank = 1;
			foreach (RankingEntityInfo info in list)
			{
				info.Rank = rank++;

				bool selfCard = info.EntityId == myId;
				var card = NGUITools.AddChild(this.table.gameObject, selfCard ? this.selfCardPrefab : this.cardPrefab)
					.GetComponent<RankingCard>();
				card.Setup(info, RANKING_TYPE.TEAM_EVENT, RANKING_GROUP_TYPE.WITHIN_TEAM);
			}
		}
		// Asks the table to lay out the newly added cards.
		table.repositionNow = true;
	}
}
