/*
 * Shows a banner with the combo countdown and combo coefficient when the current team event is in
 * session and the team is in combo time. Start decides whether the banner may appear at all. Show
 * then either reuses the team score shared through SharedObjectManager or fetches a fresh one.
 * Both paths end in UpdateView, the only place that turns the hidden root on, and a fetch also
 * refreshes the shared entries for other readers of the same keys.
 */
using System;
using Solleren.Eagle.Network;
using Eagle;
using UnityEngine;

/// <summary>
/// 合体Ptバナー
/// </summary>
public class ComboTimeBanner : MonoBehaviour
{
	[SerializeField]
	private GameObject root;

	[SerializeField]
	private TeamEventCountDownTimer countDownTimer;

	[SerializeField]
	private UILabel comboPercentLabel;

	// チーム情報のキャッシュ有効期間
	private static readonly TimeSpan cacheLifetime = TimeSpan.FromSeconds(90.0);

	private void Awake()
	{
		// Kept hidden until UpdateView confirms combo time, so nothing shows while the check is
		// pending or when combo time is off.
		root.SetActive(false);
	}

	private void Start()
	{
		TEAM_EVENT_DATA ev = TeamEventTable.CurrentEvent;
		if (ev == null || !ev.IsInSession)
		{
			return;
		}

		if (SceneSelector.IsHoleSelect() || SceneSelector.IsGolfCourse())
		{
			int selectedCode = (int)SharedObjectManager.Get(CourseButton.sharedKeySelectCourse);
			if (ev.CurrentTargetCourseCode != selectedCode)
			{
				// 合体Pt情報が設定されているコースを選択したときのみ表示
				return;
			}
		}

		Show();
	}

	private void OnClick()
	{
		SceneSelector.LoadTeamEvent();
	}

	private void Show()
	{
		TeamEventTeamScoreInfo teamScore =
			SharedObjectManager.Get(TeamEventTeamScoreInfo.SharedObjectKey) as
			TeamEventTeamScoreInfo;
		string timeStr = SharedObjectManager.Get(TeamEventTeamScoreInfo.SharedObjectTimeKey) as string;

		// チーム情報が登録されているか、キャッシュされた時刻が登録されているて、有効期間内ならキャッシュ利用
		if (teamScore == null || string.IsNullOrEmpty(timeStr))
		{
			ReloadInfo();
			return;
		}
		// The cache lasts 90 seconds: an entry stored at 12:00:00 is reused at 12:01:29 and
		// refetched at 12:01:31.
		DateTime cachedTime = DateTime.Parse(timeStr);
		if (cachedTime.Add(cacheLifetime) < DateTime.Now)
		{
			ReloadInfo();
			return;
		}
		UpdateView(teamScore);
	}

	private void ReloadInfo()
	{
		WebAPIManager api = WebAPIManager.GetInstance();
		Solleren.IteratorTasks.Task task = api.WebAPI.Interface
			.GetTeamEventInfoAsync(api.CharacterInfo.Id, TeamEventTable.CurrentEvent.code)
			.OnComplete(t =>
			{
				if (t.IsCompleted)
				{
					SharedObjectManager.Register(TeamEventTeamScoreInfo.SharedObjectKey,
						t.Result.TeamScore);
					SharedObjectManager.Register(TeamEventIndividualScoreInfo.SharedObjectKey,
						t.Result.IndividualScore);
					SharedObjectManager.Register(TeamEventTeamScoreInfo.SharedObjectTimeKey,
						DateTime.Now.ToString());
					UpdateView(t.Result.TeamScore);
				}
			});
		// The callback given with the task calls Start again, which repeats the event and course
		// checks before showing.
		api.WebAPI.StartTask(task, () => Start(), true);
	}

	private void UpdateView(TeamEventTeamScoreInfo teamScore)
	{
		if (!root || !teamScore.InComboTime)
		{
			return;
		}

		root.SetActive(true);
		if (countDownTimer)
		{
			countDownTimer.SetTimer(DateTime.Parse(teamScore.ComboEndAt));
		}
		if (comboPercentLabel)
		{
			// Two decimals, so a coefficient of 1.5 reads 1.50.
			comboPercentLabel.text = String.Format("{0:0.00}", teamScore.ComboCoefficient);
		}
	}
}
