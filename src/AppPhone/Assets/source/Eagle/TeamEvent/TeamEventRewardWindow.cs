/*
 * Builds one TeamEventRewardCard per reward for this target under the table. Each card is marked
 * released when its threshold has been reached, and only the first unreleased card gets the
 * highlight flag.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Solleren.Eagle.Network;
using System.Linq;

public class TeamEventRewardWindow : MonoBehaviour
{
	[SerializeField] UITable table;
	[SerializeField] GameObject prefab;
	[SerializeField] TEAM_EVENT_REWARD_TARGET_TYPE rewardTarget;
	[SerializeField] int maxElementSize;

	TeamEventHUD parent;

	IEnumerable<TEAM_EVENT_REWARD_DATA> Rewards { get { return parent.CurrentEvent.Rewards.Where(r => r.targetType == (int)rewardTarget); } }

	int CurrentValue { get { return rewardTarget == TEAM_EVENT_REWARD_TARGET_TYPE.INDIVIDUAL_PP ? parent.IndividualScore.TotalPp : parent.TeamScore.TotalTep;}}

	public void Start()
	{
		parent = NGUITools.FindInParents<TeamEventHUD>(gameObject);
		bool haveNotReleased = true;

		IEnumerable<TEAM_EVENT_REWARD_DATA> rewards = Rewards;
		if (maxElementSize > 0)
		{
			// Take keeps the event's list order rather than sorting by threshold. With a positive
			// limit, released rewards are already excluded.
			rewards = rewards.Where(r => r.targetValue > CurrentValue).Take(maxElementSize);
		}

		foreach (TEAM_EVENT_REWARD_DATA reward in rewards)
		{
			TeamEventRewardCard card = NGUITools.AddChild(table.gameObject, prefab).GetComponent<TeamEventRewardCard>();
			bool released = reward.targetValue <= CurrentValue;
			// haveNotReleased stays true until the first unreleased reward is handled, so only
			// that card receives true.
			card.SetInfo(reward, released, released ? false : haveNotReleased);
			if (!released)
			{
				haveNotReleased = false;
			}
		}
	}
}
