using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Eagle;
using Eagle.UI;
using Solleren.Eagle.Network;
using Solleren.IteratorTasks;

/// <summary>
/// イベント画面
/// 開催中のイベント (EventTable) の名前と期間、記録 (GetTournamentScore) ごとの報酬 (EventRewardTable) を並べる
/// 戻るボタンは EventHUDRoot がメインメニューへ
/// </summary>
public class EventHUD : UIBehaviour
{
	[SerializeField]
	private UILabel eventNameLabel;
	[SerializeField]
	private UILabel eventPeriodLabel;
	[SerializeField]
	private UITable rewardTable;
	[SerializeField]
	private GameObject rewardItemPrefab;

	void Start()
	{
		EVENT_DATA currentEvent = EventTable.CurrentEvent;
		if (currentEvent == null)
		{
			SceneSelector.CloseNowLoading();
			SceneSelector.LoadMainMenu();
			return;
		}
		eventNameLabel.text = currentEvent.name;
		eventPeriodLabel.text = string.Format("{0:M/d H:mm} - {1:M/d H:mm}", currentEvent.EventStartAt, currentEvent.EventEndAt);
		LoadScore(currentEvent);
	}

	void LoadScore(EVENT_DATA currentEvent)
	{
		WebAPIManager manager = WebAPIManager.GetInstance();
		WebAPI webAPI = manager.WebAPI;
		Task task = webAPI.Interface.GetTournamentScoreAsync(manager.CharacterInfo.Id, currentEvent.code).OnComplete(t => {
			if (t.IsCompleted)
			{
				ShowRewards(currentEvent, t.Result.MyRecords ?? new List<EventScoreInfo>());
				SceneSelector.CloseNowLoading();
			}
		});
		webAPI.StartTask(task, () => LoadScore(currentEvent), true);
	}

	void ShowRewards(EVENT_DATA currentEvent, List<EventScoreInfo> records)
	{
		foreach (EVENT_REWARD_DATA reward in EventRewardTable.GetEventRewards(currentEvent.code))
		{
			EventScoreInfo record = records.FirstOrDefault(r => r.PointType == (int)reward.point_type);
			EventRewardItemView item = NGUITools.AddChild(rewardTable.gameObject, rewardItemPrefab).GetComponent<EventRewardItemView>();
			item.SetReward(reward.master_reward_name, reward.point_value, record == null ? 0 : record.Value);
		}
		rewardTable.Reposition();
	}
}
