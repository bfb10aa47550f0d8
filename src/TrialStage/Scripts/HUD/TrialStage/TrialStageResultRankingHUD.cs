/*
 * Fetches the guild members' trial-stage logs through the web API, from either the regular stage
 * endpoint or the current event's endpoint. It ranks the cleared logs by the stage's trophy
 * condition and marks whether the player has risen since the ranking stored under the
 * shared-object key. It then passes the list to one of two views, depending on whether the player
 * falls outside the first three places.
 */
using UnityEngine;

using System;
using System.Collections.Generic;
using System.Linq;

using Solleren.Eagle.Network;
using Eagle.UI;
using Eagle;

using IRetryableTask = Solleren.IteratorTasks.ITask;

public class TrialStageResultRankingHUD : UIBehaviour
{
    /// <summary>
    /// ShowView casts the stored value to int, so an int must be stored under this key before
    /// ShowView runs.
    /// </summary>
    public static readonly string SharedObjectRankingKey = "TrialStageBeforeRanking";

    [SerializeField]
    private TrialStageResultRanking resultRankingWithOutOfRange;

    [SerializeField]
    private TrialStageResultRanking resultRanking;

    /// <summary>
    /// Requires the log's character to be in members. If both trophy flags are set, the clear-time
    /// score and unit overwrite the play-point ones.
    /// </summary>
    private TRIAL_STAGE_RESULT_RANKING_DATA constructRankingData(TRIAL_STAGE_DATA data, List<CharacterInfo> members, CharacterTrialStageLogInfo log)
    {
        var character = members.Find(m => m.Id == log.CharacterId);
        var rankingData = new TRIAL_STAGE_RESULT_RANKING_DATA();

        if (data.IsTrophyConditionPlayPoint)
        {
            rankingData.score = log.PlayPointRecord.Value.ToString();
            rankingData.unit = TextManager.GetString("TRIAL_STAGE_TROPHY_CONDITION_UNIT_PLAY_POINT");
        }
        if (data.IsTrophyConditionClearTime)
        {
            rankingData.score = TRIAL_STAGE_DATA.GetClearTimeScoreText(log.ClearTimeRecord.Value);
            rankingData.unit = TextManager.GetString("TRIAL_STAGE_TROPHY_CONDITION_UNIT_CLEAR_TIME");
        }

        rankingData.characterId = character.Id;
        rankingData.characterName = character.Name;
        // The row counts as the player's own when it matches the logged-in character's id.
        rankingData.isMine = WebAPIManager.GetInstance().CharacterInfo.Id == character.Id;
     
        return rankingData;
    }

    public void Show(TRIAL_STAGE_DATA data, bool isTrialEvent)
    {
        if (isTrialEvent)
        {
            LoadMembersEventLogs(data.stage_number, (List<CharacterInfo> members, List<CharacterTrialStageLogInfo> stageLogs) =>
            {
                ShowView(data, members, stageLogs);
            });
        }
        else
        {
            LoadMembersLogs(data.stage_number, (List<CharacterInfo> members, List<CharacterTrialStageLogInfo> stageLogs) =>
            {
                ShowView(data, members, stageLogs);
            });
        }
    }

    public void ShowView(TRIAL_STAGE_DATA data, List<CharacterInfo> members, List<CharacterTrialStageLogInfo> stageLogs)
    {
        // Only logs that have both a play-point and a clear-time record count as cleared, which
        // also keeps the .Value calls below from meeting null.
        var clearLogs = stageLogs.Where(s => s.PlayPointRecord != null && s.ClearTimeRecord != null).ToList();
        var rankingData = new List<TRIAL_STAGE_RESULT_RANKING_DATA>();

        if (data.IsTrophyConditionPlayPoint)
        {
            // Descending play points: with 120 and 90, the 120 row comes first.
            clearLogs.Sort((x, y) => y.PlayPointRecord.Value - x.PlayPointRecord.Value);
            clearLogs.ForEach(l => rankingData.Add(this.constructRankingData(data, members, l)));
        }

        if (data.IsTrophyConditionClearTime)
        {
            // Ascending clear time, so the fastest is first.
            clearLogs.Sort((x, y) => x.ClearTimeRecord.Value - y.ClearTimeRecord.Value);
            clearLogs.ForEach(l => rankingData.Add(this.constructRankingData(data, members, l)));
        }

        // MEMO：ランクアップ処理追加
        int beforeRanking = (int)SharedObjectManager.Get(TrialStageResultRankingHUD.SharedObjectRankingKey);
        TRIAL_STAGE_RESULT_RANKING_DATA outOfRangeRecard = null;
        // beforeRanking is compared with the 0-based index i. A stored 4 with the player now at
        // index 2 sets rankUp.
        for ( int i = 0; i<rankingData.Count; i++ )
        {
            if( rankingData[i].isMine == false ) continue;
            if (beforeRanking > i)
            {
                rankingData[i].rankUp = true;
            }

            // The player's entry at index 3 or later becomes the separate out-of-range record. At
            // index 5, entry 5 is kept and the view with the extra slot is used.
            if (i >= 3)
            {
                outOfRangeRecard = rankingData[i];
                break;
            }
        }

        if( outOfRangeRecard != null)
        {
            // Both views get the full list, and each view's row count decides how many entries
            // appear.
            resultRankingWithOutOfRange.SetInfo(data.stage_number.ToString(), rankingData, outOfRangeRecard);
        }else{
            resultRanking.SetInfo(data.stage_number.ToString(), rankingData);
        }
    }

    private void LoadMembersLogs(int stageNumber, Action<List<CharacterInfo>, List<CharacterTrialStageLogInfo>> onComplete)
    {
        var webAPIManager = WebAPIManager.GetInstance();
        var webAPI = webAPIManager.WebAPI;
        var apiInterface = webAPI.Interface;

        // GuildId is nullable, and .Value requires the character to belong to a guild.
        var guildId = webAPIManager.CharacterInfo.GuildId.Value;

        var task = apiInterface.GetMembersTrialStageLogsAsync(
            guildId,
            stageNumber
            ).OnComplete((t) =>
            {
                // The callback runs only when the task reports IsCompleted.
                if (t.IsCompleted && onComplete != null)
                {
                    onComplete(t.Result.Members, t.Result.Stages);
                }
            });
        // The second StartTask argument calls this method again with the same stage and callback,
        // which builds a fresh request task.
        webAPI.StartTask(task, () =>
        {
            LoadMembersLogs(stageNumber, onComplete);
        });
    }

    private void LoadMembersEventLogs(int stageNumber, Action<List<CharacterInfo>, List<CharacterTrialStageLogInfo>> onComplete)
    {
        var webAPIManager = WebAPIManager.GetInstance();
        var webAPI = webAPIManager.WebAPI;
        var apiInterface = webAPI.Interface;
        // CurrentEvent must be non-null here, because its code is read below.
        var trialEvent = TrialEventTable.CurrentEvent;

        var guildId = webAPIManager.CharacterInfo.GuildId.Value;

        var task = apiInterface.GetMembersTrialEventStageLogsAsync(
            guildId,
            trialEvent.code
            ).OnComplete((t) =>
            {
                if (t.IsCompleted)
                {
                    // The event endpoint returns logs for all of the event's stages, so they are
                    // narrowed to this stage and to cleared runs.
                    var logs = t.Result.Stages.Where(s => s.TrialStageNumber == stageNumber && s.IsStageCleared).ToList();
                    if (onComplete != null)
                    {
                        onComplete(t.Result.Members, logs);
                    }
                }
            });
        webAPI.StartTask(task, () =>
        {
            LoadMembersEventLogs(stageNumber, onComplete);
        });
    }
}
