/*
 * After a single play, shows the PP and TEP gained, then at most one newly reached individual
 * reward and one newly reached team reward, then closes. SetInfo reads the old scores from the
 * shared object store before ReloadInfo fetches fresh ones and registers them there. The `next`
 * delegate holds the following step: ShowScore, then ShowPpReward, then ShowTepReward, then Close.
 * OnScoreOK, OnNext and OnNotify all advance through it, and a reward step with nothing newly
 * reached passes straight on.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using Solleren.IteratorTasks;
using Solleren.Eagle.Network;
using System.Linq;

public class TeamEventSinglePlayResultDialog : MonoBehaviour
{
	[SerializeField] GameObject scoreRoot;
	[SerializeField] GameObject rewardRoot;
	[SerializeField] GameObject ppReward;
	[SerializeField] GameObject tepReward;
	[SerializeField] UILabel totalPp;
	[SerializeField] UILabel totalTep;
	[SerializeField] TeamEventCountDownTimer timer;
	[SerializeField] UILabel rewardLabel;

	TeamEventTeamScoreInfo beforeTeamScore;
	TeamEventTeamScoreInfo afterTeamScore;
	TeamEventIndividualScoreInfo beforeIndividualScore;
	TeamEventIndividualScoreInfo afterIndividualScore;
	int gotPp;
	int gotTep;
	Action onFinish;
	Action next;
	
	public void SetInfo(Action onFinish, int gotPp, int gotTep)
	{
		// These must be read before ReloadInfo registers the new scores under the same keys, or
		// the before and after values would match.
		beforeTeamScore = Eagle.SharedObjectManager.Get(TeamEventTeamScoreInfo.SharedObjectKey) as TeamEventTeamScoreInfo;
		beforeIndividualScore = Eagle.SharedObjectManager.Get(TeamEventIndividualScoreInfo.SharedObjectKey) as TeamEventIndividualScoreInfo;
		this.onFinish = onFinish;
		this.gotPp = gotPp;
		this.gotTep = gotTep;
		ReloadInfo();
	}

	void ReloadInfo()
	{
		WebAPIManager apiManager = WebAPIManager.GetInstance();
		WebAPI webAPI = apiManager.WebAPI;
		// On success, the fresh scores and the fetch time are stored for other screens before the
		// score page is shown.
		Task task = webAPI.Interface.GetTeamEventInfoAsync(apiManager.CharacterInfo.Id, TeamEventTable.CurrentEvent.code).OnComplete(t =>
		{
			if (t.IsCompleted)
			{
				afterTeamScore = t.Result.TeamScore;
				afterIndividualScore = t.Result.IndividualScore;
				Eagle.SharedObjectManager.Register(TeamEventTeamScoreInfo.SharedObjectKey, afterTeamScore);
				Eagle.SharedObjectManager.Register(TeamEventIndividualScoreInfo.SharedObjectKey, afterIndividualScore);
				Eagle.SharedObjectManager.Register(TeamEventTeamScoreInfo.SharedObjectTimeKey, DateTime.Now.ToString());
				ShowScore();
			}
		});
		// The callback handed to StartTask re-runs the whole request, not just its completion
		// handler.
		webAPI.StartTask(task, () => ReloadInfo(), true);
	}

	public void ShowScore()
	{
		scoreRoot.SetActive(true);
		rewardRoot.SetActive(false);
		next = () => ShowPpReward();
		// ComboEndAt is parsed with DateTime.Parse, so its text must match a format the current
		// culture accepts.
		timer.SetTimer(DateTime.Parse(afterTeamScore.ComboEndAt));

		totalPp.text = gotPp.ToString();
		totalTep.text = gotTep.ToString();
	}

	public void OnScoreOK()
	{
		next();
	}

	public void OnNotify()
	{
		// The step advances only once the guild post completes. With no guild, SubmitChatMessage
		// returns before calling next.
		SubmitChatMessage(TextManager.GetString("TEAM_EVENT_USER_FEED"), next);
	}

	public void ShowPpReward()
	{
		next = () => ShowTepReward();
		int afterPp = afterIndividualScore.TotalPp;
		int beforePp = beforeIndividualScore.TotalPp;
		// A reward counts as newly reached when beforePp < threshold <= afterPp. With scores of
		// 250 before and 420 after, thresholds 300 and 400 qualify, and First shows whichever
		// comes first in the list.
		IEnumerable<TEAM_EVENT_REWARD_DATA> ppRewards = TeamEventTable.CurrentEvent.Rewards.Where(r => r.targetType == (int)TEAM_EVENT_REWARD_TARGET_TYPE.INDIVIDUAL_PP && beforePp < r.targetValue && !(r.targetValue > afterPp));
		if (ppRewards.Count() == 0)
		{
			next();
			return;
		}
		scoreRoot.SetActive(false);
		rewardRoot.SetActive(true);
		ppReward.SetActive(true);
		tepReward.SetActive(false);
		TEAM_EVENT_REWARD_DATA reward = ppRewards.First();
		// An amount above 1 is written directly before the item name, and an amount of 1 shows the
		// name alone.
		string rewardString = reward.GetRewardData().amount > 1 ? string.Format("{0}{1}", reward.GetRewardData().amount, reward.GetRewardData().GetItemData().name) : reward.GetRewardData().GetItemData().name;
		rewardLabel.text = TextManager.Format("SINGLE_PLAY_RESULT_TEAM_EVENT_PP_REWARD", reward.targetValue, rewardString);
	}

	public void ShowTepReward()
	{
		next = () => Close();
		int afterTep = afterTeamScore.TotalTep;
		int beforeTep = beforeTeamScore.TotalTep;
		IEnumerable<TEAM_EVENT_REWARD_DATA> tepRewards = TeamEventTable.CurrentEvent.Rewards.Where(r => r.targetType == (int)TEAM_EVENT_REWARD_TARGET_TYPE.TEAM_TEP && beforeTep < r.targetValue && !(r.targetValue > afterTep));
		if (tepRewards.Count() == 0)
		{
			next();
			return;
		}
		scoreRoot.SetActive(false);
		rewardRoot.SetActive(true);
		ppReward.SetActive(false);
		tepReward.SetActive(true);
		TEAM_EVENT_REWARD_DATA reward = tepRewards.First();
		string rewardString = reward.GetRewardData().amount > 1 ? string.Format("{0}{1}", reward.GetRewardData().amount, reward.GetRewardData().GetItemData().name) : reward.GetRewardData().GetItemData().name;
		rewardLabel.text = TextManager.Format("SINGLE_PLAY_RESULT_TEAM_EVENT_TEP_REWARD", reward.targetValue, rewardString);
	}

	public void OnNext()
	{
		next();
	}

	public void Close()
	{
		// Unity delays the destruction to the end of the frame, so onFinish still runs.
		Destroy(gameObject);
		onFinish();
	}

	/// <summary>
	/// The `next` parameter hides the field of the same name, so the continuation is whatever the
	/// caller passed.
	/// </summary>
	public void SubmitChatMessage(string message, Action next)
	{
		var apiManager = WebAPIManager.GetInstance();
		if (!apiManager.CharacterInfo.GuildId.HasValue)
		{
			Debug.LogWarning("[GUILD CHAT] Character does not belong to any guild. No chat will be displayed");
			return;
		}
		
		var webapi = apiManager.WebAPI;
		
		Task task = webapi.Interface.CreateGuildMessageAsync(apiManager.CharacterInfo.GuildId.Value, apiManager.CharacterInfo.Id, message).OnComplete(t =>
		{
			if (t.IsCompleted)
			{
				next();
			}
		});
		
		// The callback re-submits the same message with the same continuation.
		webapi.StartTask(task, () => SubmitChatMessage(message, next), true);
	}
}
