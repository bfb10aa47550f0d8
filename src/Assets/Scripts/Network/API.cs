/*
 * Sends requests to game-server endpoints as coroutine iterators, with one endpoint per method.
 * Each full method puts its arguments into a LitJson object and runs PostTextFromWww to the end by
 * re-yielding its steps. Two closures collect either the reply body or the failure text. On
 * failure, the caller's error handler is called (or ErrorHandler when none is given) and the
 * iterator ends. On success, ParseResponse receives the text, a factory that maps the parsed JSON
 * onto a response object, and both callbacks. The short overloads pass no error handler,
 * cancellation check or progress reporter to the full ones.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using LitJson;
using UnityEngine;

namespace Solleren.Eagle.Network
{
    public partial class API : APIInterface
    {
        /// <summary>
        /// Asks for trial progress across a guild's members. Only this full form appears here, so
        /// callers pass every delegate themselves. A null error is still accepted because it is
        /// replaced by ErrorHandler after the request finishes.
        /// </summary>
        public IEnumerator GetMembersTrialProgress(int guildId, Action<GetMembersTrialProgressResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            // Appended to BaseUrl both for the request and for the debug text of the failure
            // message, so the two always name the same URL.
            const string path = "/trial/get_members_progress";
            // Each argument becomes a field of one JSON object, keyed by the server's parameter
            // name; for example, guildId 42 serializes as {"guildId":42}.
            JsonData args = new JsonData();
            args["guildId"] = guildId;
            // These are filled in only by the callbacks handed to PostTextFromWww. errorText
            // staying null is what marks success below, and text stays null if the body callback
            // never runs.
            string text = null;
            string errorText = null;
            // The method is an iterator, so nothing is sent until the caller starts enumerating
            // it. Every step PostTextFromWww yields is passed up unchanged, so the caller's
            // coroutine runner waits on the same things. text and errorText are read only after
            // the inner sequence has ended.
            foreach (var it in PostTextFromWww(BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, (x) => { text = x; }, (x) => { errorText = x; })) { yield return it; }
            // Defaulted after the request, not only in the failure branch, because ParseResponse
            // below also receives error and must get a usable handler.
            if (error == null) error = ErrorHandler;
            // On failure the handler receives RESTART, -1, a message and null, and the iterator
            // stops without parsing. In debug builds the message becomes, for example,
            // DefaultErrorMessage + "\n" + BaseUrl + "/trial/get_members_progress
            // {"guildId":42}\n" + errorText; other builds show DefaultErrorMessage alone.
            if (errorText != null) { error(RESTART, -1, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? ("\n" + (BaseUrl + path) + " " + args.ToJson() + "\n" + errorText) : string.Empty), null); yield break; }
            // The name string labels this call for ParseResponse. The lambda only maps already
            // parsed JSON, reading members and stages through GetValueOrDefault, so each list
            // factory receives whatever that lookup yields for an absent key.
            ParseResponse<GetMembersTrialProgressResponse>("GetMembersTrialProgress", text,
                (jsonData) => new GetMembersTrialProgressResponse()
                {
                    Members = CharacterInfo.CreateList(jsonData.GetValueOrDefault("members")),
                    Stages = CharacterTrialStageLogInfo.CreateList(jsonData.GetValueOrDefault("stages")),
                },
                success, error
            );
        }
        /// <summary>
        /// Returns the full overload's iterator directly, so it does no work of its own until
        /// enumerated. The error handler ends up as ErrorHandler, and the cancellation and progress
        /// delegates are passed on as null.
        /// </summary>
        public IEnumerator GetMembersTrialStageLogs(int guildId, int trialStageNumber, Action<GetMembersTrialStageLogsResponse> success)
        {
            return GetMembersTrialStageLogs(guildId, trialStageNumber, success, (RpcErrorHandler)null, (Action)null, (Action<float>)null);
        }
        /// <summary>
        /// Follows the same request flow as GetMembersTrialProgress with a stage number added. Its
        /// response is filled with the same two lists, members and stages.
        /// </summary>
        public IEnumerator GetMembersTrialStageLogs(int guildId, int trialStageNumber, Action<GetMembersTrialStageLogsResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            const string path = "/trial/get_members_stage_logs";
            JsonData args = new JsonData();
            args["guildId"] = guildId;
            // Sent alongside guildId; guild 42 and stage 3 give
            // {"guildId":42,"trialStageNumber":3}, since LitJson writes object fields in the order
            // they were added.
            args["trialStageNumber"] = trialStageNumber;
            string text = null;
            string errorText = null;
            // Control reaches the lines below only after the POST sequence has finished and
            // whichever closure applies has run.
            foreach (var it in PostTextFromWww(BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, (x) => { text = x; }, (x) => { errorText = x; })) { yield return it; }
            if (error == null) error = ErrorHandler;
            if (errorText != null) { error(RESTART, -1, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? ("\n" + (BaseUrl + path) + " " + args.ToJson() + "\n" + errorText) : string.Empty), null); yield break; }
            // Although the endpoint is about stage logs, the reply is read into the same members
            // and stages shape as the progress call.
            ParseResponse<GetMembersTrialStageLogsResponse>("GetMembersTrialStageLogs", text,
                (jsonData) => new GetMembersTrialStageLogsResponse()
                {
                    Members = CharacterInfo.CreateList(jsonData.GetValueOrDefault("members")),
                    Stages = CharacterTrialStageLogInfo.CreateList(jsonData.GetValueOrDefault("stages")),
                },
                success, error
            );
        }
        /// <summary>
        /// Short form of the nightmare reward log request; it only builds the full iterator with
        /// default delegates.
        /// </summary>
        public IEnumerator GetNightmareRewardLogs(int characterId, Action<GetNightmareRewardLogsResponse> success)
        {
            return GetNightmareRewardLogs(characterId, success, (RpcErrorHandler)null, (Action)null, (Action<float>)null);
        }
        /// <summary>
        /// Identifies the character by id alone; the reply carries a flat list of reward codes
        /// rather than objects built by an Info factory.
        /// </summary>
        public IEnumerator GetNightmareRewardLogs(int characterId, Action<GetNightmareRewardLogsResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            const string path = "/nightmare/get_reward_logs";
            JsonData args = new JsonData();
            // The only argument, so the body is {"characterId":N} with the given id.
            args["characterId"] = characterId;
            string text = null;
            string errorText = null;
            // Progress and cancellation are handed to PostTextFromWww untouched; this method
            // itself never calls reportProgress or throwIfCancelRequested.
            foreach (var it in PostTextFromWww(BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, (x) => { text = x; }, (x) => { errorText = x; })) { yield return it; }
            if (error == null) error = ErrorHandler;
            if (errorText != null) { error(RESTART, -1, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? ("\n" + (BaseUrl + path) + " " + args.ToJson() + "\n" + errorText) : string.Empty), null); yield break; }
            // Unlike the other factories, this one tests for the key directly. When rewardCodes is
            // absent, RewardCodes is null. Otherwise the node is written back to JSON text and
            // read again by JsonMapper as a list of nullable ints, so a JSON null element becomes
            // a null entry.
            ParseResponse<GetNightmareRewardLogsResponse>("GetNightmareRewardLogs", text,
                (jsonData) => new GetNightmareRewardLogsResponse()
                {
                    RewardCodes = jsonData.ContainsKey("rewardCodes") ? JsonMapper.ToObject<List<int?>>(jsonData["rewardCodes"].ToJson()) : null,
                },
                success, error
            );
        }
        /// <summary>
        /// Short form for fetching one nightmare stage record, passing null for every optional
        /// delegate.
        /// </summary>
        public IEnumerator GetNightmareStageRecord(int characterId, int nightmareStageCode, Action<GetNightmareStageRecordResponse> success)
        {
            return GetNightmareStageRecord(characterId, nightmareStageCode, success, (RpcErrorHandler)null, (Action)null, (Action<float>)null);
        }
        /// <summary>
        /// Sends both the character and the stage code, so the server is asked about one stage, not
        /// the whole nightmare history.
        /// </summary>
        public IEnumerator GetNightmareStageRecord(int characterId, int nightmareStageCode, Action<GetNightmareStageRecordResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            const string path = "/nightmare/get_stage_record";
            JsonData args = new JsonData();
            args["characterId"] = characterId;
            // The stage code is added after characterId, giving for example
            // {"characterId":7,"nightmareStageCode":101}.
            args["nightmareStageCode"] = nightmareStageCode;
            string text = null;
            string errorText = null;
            foreach (var it in PostTextFromWww(BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, (x) => { text = x; }, (x) => { errorText = x; })) { yield return it; }
            if (error == null) error = ErrorHandler;
            if (errorText != null) { error(RESTART, -1, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? ("\n" + (BaseUrl + path) + " " + args.ToJson() + "\n" + errorText) : string.Empty), null); yield break; }
            // Builds a single record, not a list: NightmareStageRecordInfo.Create receives
            // whatever GetValueOrDefault returns for stageRecord.
            ParseResponse<GetNightmareStageRecordResponse>("GetNightmareStageRecord", text,
                (jsonData) => new GetNightmareStageRecordResponse()
                {
                    StageRecord = NightmareStageRecordInfo.Create(jsonData.GetValueOrDefault("stageRecord")),
                },
                success, error
            );
        }
        /// <summary>
        /// Short form for loading one replay battle by id.
        /// </summary>
        public IEnumerator GetReplayBattle(int characterId, int replayBattleId, Action<GetReplayBattleResponse> success)
        {
            return GetReplayBattle(characterId, replayBattleId, success, (RpcErrorHandler)null, (Action)null, (Action<float>)null);
        }
        /// <summary>
        /// Identifies the replay by both the character and the replay battle id; the reply is
        /// mapped to one ReplayBattleInfo.
        /// </summary>
        public IEnumerator GetReplayBattle(int characterId, int replayBattleId, Action<GetReplayBattleResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            const string path = "/replaybattle/get";
            JsonData args = new JsonData();
            args["characterId"] = characterId;
            // Both ids travel as JSON numbers in the same object as characterId.
            args["replayBattleId"] = replayBattleId;
            string text = null;
            string errorText = null;
            foreach (var it in PostTextFromWww(BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, (x) => { text = x; }, (x) => { errorText = x; })) { yield return it; }
            if (error == null) error = ErrorHandler;
            if (errorText != null) { error(RESTART, -1, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? ("\n" + (BaseUrl + path) + " " + args.ToJson() + "\n" + errorText) : string.Empty), null); yield break; }
            // Only the replayBattleInfo key is read; any other fields in the reply are ignored by
            // this factory.
            ParseResponse<GetReplayBattleResponse>("GetReplayBattle", text,
                (jsonData) => new GetReplayBattleResponse()
                {
                    ReplayBattleInfo = ReplayBattleInfo.Create(jsonData.GetValueOrDefault("replayBattleInfo")),
                },
                success, error
            );
        }
        /// <summary>
        /// Short form for the replay battle rank log of one character.
        /// </summary>
        public IEnumerator GetReplayBattleRankLog(int characterId, Action<GetReplayBattleRankLogResponse> success)
        {
            return GetReplayBattleRankLog(characterId, success, (RpcErrorHandler)null, (Action)null, (Action<float>)null);
        }
        /// <summary>
        /// Sends just the character id and maps the reply's logs array to a list.
        /// </summary>
        public IEnumerator GetReplayBattleRankLog(int characterId, Action<GetReplayBattleRankLogResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            const string path = "/replaybattle/rank_log";
            JsonData args = new JsonData();
            args["characterId"] = characterId;
            string text = null;
            string errorText = null;
            foreach (var it in PostTextFromWww(BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, (x) => { text = x; }, (x) => { errorText = x; })) { yield return it; }
            if (error == null) error = ErrorHandler;
            if (errorText != null) { error(RESTART, -1, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? ("\n" + (BaseUrl + path) + " " + args.ToJson() + "\n" + errorText) : string.Empty), null); yield break; }
            // ReplayBattleRankLogInfo.CreateList receives the logs node as returned by
            // GetValueOrDefault; its handling of a missing node is left to that factory.
            ParseResponse<GetReplayBattleRankLogResponse>("GetReplayBattleRankLog", text,
                (jsonData) => new GetReplayBattleRankLogResponse()
                {
                    Logs = ReplayBattleRankLogInfo.CreateList(jsonData.GetValueOrDefault("logs")),
                },
                success, error
            );
        }
        /// <summary>
        /// Short form for reading a score; unlike most requests here, it takes a user id as well as
        /// a character id.
        /// </summary>
        public IEnumerator GetScore(int userId, int characterId, Action<GetScoreResponse> success)
        {
            return GetScore(userId, characterId, success, (RpcErrorHandler)null, (Action)null, (Action<float>)null);
        }
        /// <summary>
        /// Posts userId and characterId, for example {"userId":5,"characterId":7}, and expects a
        /// string score in the reply.
        /// </summary>
        public IEnumerator GetScore(int userId, int characterId, Action<GetScoreResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            const string path = "/achievement/get_score";
            JsonData args = new JsonData();
            args["userId"] = userId;
            args["characterId"] = characterId;
            string text = null;
            string errorText = null;
            foreach (var it in PostTextFromWww(BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, (x) => { text = x; }, (x) => { errorText = x; })) { yield return it; }
            if (error == null) error = ErrorHandler;
            if (errorText != null) { error(RESTART, -1, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? ("\n" + (BaseUrl + path) + " " + args.ToJson() + "\n" + errorText) : string.Empty), null); yield break; }
            // The cast uses LitJson's explicit string conversion of the userShotScore node, which
            // expects a JSON string there rather than a number.
            ParseResponse<GetScoreResponse>("GetScore", text,
                (jsonData) => new GetScoreResponse()
                {
                    UserShotScore = (string)jsonData.GetValueOrDefault("userShotScore"),
                },
                success, error
            );
        }
        /// <summary>
        /// Short form for team event info of one character in one event.
        /// </summary>
        public IEnumerator GetTeamEventInfo(int characterId, int teamEventCode, Action<GetTeamEventInfoResponse> success)
        {
            return GetTeamEventInfo(characterId, teamEventCode, success, (RpcErrorHandler)null, (Action)null, (Action<float>)null);
        }
        /// <summary>
        /// One reply fills three separate parts of the response: individual score, team score and
        /// team rank.
        /// </summary>
        public IEnumerator GetTeamEventInfo(int characterId, int teamEventCode, Action<GetTeamEventInfoResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            const string path = "/team_event/info";
            JsonData args = new JsonData();
            args["characterId"] = characterId;
            args["teamEventCode"] = teamEventCode;
            string text = null;
            string errorText = null;
            foreach (var it in PostTextFromWww(BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, (x) => { text = x; }, (x) => { errorText = x; })) { yield return it; }
            if (error == null) error = ErrorHandler;
            if (errorText != null) { error(RESTART, -1, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? ("\n" + (BaseUrl + path) + " " + args.ToJson() + "\n" + errorText) : string.Empty), null); yield break; }
            // Each part is built from its own key, so a missing teamRank does not stop
            // individualScore and teamScore from being looked up.
            ParseResponse<GetTeamEventInfoResponse>("GetTeamEventInfo", text,
                (jsonData) => new GetTeamEventInfoResponse()
                {
                    IndividualScore = TeamEventIndividualScoreInfo.Create(jsonData.GetValueOrDefault("individualScore")),
                    TeamScore = TeamEventTeamScoreInfo.Create(jsonData.GetValueOrDefault("teamScore")),
                    TeamRank = RankingEntityInfo.Create(jsonData.GetValueOrDefault("teamRank")),
                },
                success, error
            );
        }
        /// <summary>
        /// Short form for team event progress, with null optional delegates.
        /// </summary>
        public IEnumerator GetTeamEventProgress(int characterId, int teamEventCode, Action<GetTeamEventProgressResponse> success)
        {
            return GetTeamEventProgress(characterId, teamEventCode, success, (RpcErrorHandler)null, (Action)null, (Action<float>)null);
        }
        /// <summary>
        /// Shares its arguments with GetTeamEventInfo but reads two parallel lists instead of three
        /// single objects.
        /// </summary>
        public IEnumerator GetTeamEventProgress(int characterId, int teamEventCode, Action<GetTeamEventProgressResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            const string path = "/team_event/progress";
            JsonData args = new JsonData();
            args["characterId"] = characterId;
            args["teamEventCode"] = teamEventCode;
            string text = null;
            string errorText = null;
            foreach (var it in PostTextFromWww(BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, (x) => { text = x; }, (x) => { errorText = x; })) { yield return it; }
            if (error == null) error = ErrorHandler;
            if (errorText != null) { error(RESTART, -1, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? ("\n" + (BaseUrl + path) + " " + args.ToJson() + "\n" + errorText) : string.Empty), null); yield break; }
            // Members and progress arrive as two independent lists; nothing here checks that their
            // lengths or orders match.
            ParseResponse<GetTeamEventProgressResponse>("GetTeamEventProgress", text,
                (jsonData) => new GetTeamEventProgressResponse()
                {
                    Members = CharacterInfo.CreateList(jsonData.GetValueOrDefault("members")),
                    Progress = TeamEventIndividualScoreInfo.CreateList(jsonData.GetValueOrDefault("progress")),
                },
                success, error
            );
        }
        /// <summary>
        /// Short form for requesting a token for a string identifier.
        /// </summary>
        public IEnumerator GetToken(string identifier, Action<GetTokenResponse> success)
        {
            return GetToken(identifier, success, (RpcErrorHandler)null, (Action)null, (Action<float>)null);
        }
        /// <summary>
        /// The only request here whose argument is a string; the reply is read as a single token
        /// string.
        /// </summary>
        public IEnumerator GetToken(string identifier, Action<GetTokenResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            const string path = "/sessions/gettoken";
            JsonData args = new JsonData();
            // The identifier is stored as a JSON string field, so it appears quoted in both the
            // request and the debug message.
            args["identifier"] = identifier;
            string text = null;
            string errorText = null;
            foreach (var it in PostTextFromWww(BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, (x) => { text = x; }, (x) => { errorText = x; })) { yield return it; }
            if (error == null) error = ErrorHandler;
            if (errorText != null) { error(RESTART, -1, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? ("\n" + (BaseUrl + path) + " " + args.ToJson() + "\n" + errorText) : string.Empty), null); yield break; }
            // Token comes from LitJson's explicit string conversion of the token node.
            ParseResponse<GetTokenResponse>("GetToken", text,
                (jsonData) => new GetTokenResponse()
                {
                    Token = (string)jsonData.GetValueOrDefault("token"),
                },
                success, error
            );
        }
        /// <summary>
        /// Short form for a character's tournament score in one event.
        /// </summary>
        public IEnumerator GetTournamentScore(int characterId, int eventCode, Action<GetTournamentScoreResponse> success)
        {
            return GetTournamentScore(characterId, eventCode, success, (RpcErrorHandler)null, (Action)null, (Action<float>)null);
        }
        /// <summary>
        /// Sends the character id and the event code; the reply's myRecords array becomes a list of
        /// EventScoreInfo.
        /// </summary>
        public IEnumerator GetTournamentScore(int characterId, int eventCode, Action<GetTournamentScoreResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            const string path = "/tournament/score";
            JsonData args = new JsonData();
            args["characterId"] = characterId;
            args["eventCode"] = eventCode;
            string text = null;
            string errorText = null;
            foreach (var it in PostTextFromWww(BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, (x) => { text = x; }, (x) => { errorText = x; })) { yield return it; }
            if (error == null) error = ErrorHandler;
            if (errorText != null) { error(RESTART, -1, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? ("\n" + (BaseUrl + path) + " " + args.ToJson() + "\n" + errorText) : string.Empty), null); yield break; }
            // Only myRecords is read from the reply.
            ParseResponse<GetTournamentScoreResponse>("GetTournamentScore", text,
                (jsonData) => new GetTournamentScoreResponse()
                {
                    MyRecords = EventScoreInfo.CreateList(jsonData.GetValueOrDefault("myRecords")),
                },
                success, error
            );
        }
        /// <summary>
        /// Short form for trial event progress, keyed by character and trial event code.
        /// </summary>
        public IEnumerator GetTrialEventProgress(int characterId, int trialEventCode, Action<GetTrialEventProgressResponse> success)
        {
            return GetTrialEventProgress(characterId, trialEventCode, success, (RpcErrorHandler)null, (Action)null, (Action<float>)null);
        }
        /// <summary>
        /// Same argument shape as the team and tournament requests, but the reply is mapped to
        /// trial stage logs.
        /// </summary>
        public IEnumerator GetTrialEventProgress(int characterId, int trialEventCode, Action<GetTrialEventProgressResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            const string path = "/trial_event/get_progress";
            JsonData args = new JsonData();
            args["characterId"] = characterId;
            args["trialEventCode"] = trialEventCode;
            string text = null;
            string errorText = null;
            foreach (var it in PostTextFromWww(BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, (x) => { text = x; }, (x) => { errorText = x; })) { yield return it; }
            if (error == null) error = ErrorHandler;
            if (errorText != null) { error(RESTART, -1, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? ("\n" + (BaseUrl + path) + " " + args.ToJson() + "\n" + errorText) : string.Empty), null); yield break; }
            // Uses the same CharacterTrialStageLogInfo list as the guild trial calls, here for a
            // single character.
            ParseResponse<GetTrialEventProgressResponse>("GetTrialEventProgress", text,
                (jsonData) => new GetTrialEventProgressResponse()
                {
                    Stages = CharacterTrialStageLogInfo.CreateList(jsonData.GetValueOrDefault("stages")),
                },
                success, error
            );
        }
        /// <summary>
        /// Short form for a character's own trial progress.
        /// </summary>
        public IEnumerator GetTrialProgress(int characterId, Action<GetTrialProgressResponse> success)
        {
            return GetTrialProgress(characterId, success, (RpcErrorHandler)null, (Action)null, (Action<float>)null);
        }
        /// <summary>
        /// Sends only characterId, with no event code, yet fills the same stages list as
        /// GetTrialEventProgress.
        /// </summary>
        public IEnumerator GetTrialProgress(int characterId, Action<GetTrialProgressResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            const string path = "/trial/get_progress";
            JsonData args = new JsonData();
            args["characterId"] = characterId;
            string text = null;
            string errorText = null;
            foreach (var it in PostTextFromWww(BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, (x) => { text = x; }, (x) => { errorText = x; })) { yield return it; }
            if (error == null) error = ErrorHandler;
            if (errorText != null) { error(RESTART, -1, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? ("\n" + (BaseUrl + path) + " " + args.ToJson() + "\n" + errorText) : string.Empty), null); yield break; }
            // The response holds stages only; there is no members list because this request covers
            // just one character.
            ParseResponse<GetTrialProgressResponse>("GetTrialProgress", text,
                (jsonData) => new GetTrialProgressResponse()
                {
                    Stages = CharacterTrialStageLogInfo.CreateList(jsonData.GetValueOrDefault("stages")),
                },
                success, error
            );
        }
        /// <summary>
        /// Short form for reading the current user's flags; it takes no arguments besides the
        /// callback.
        /// </summary>
        public IEnumerator GetUserFlags(Action<GetUserFlagsResponse> success)
        {
            return GetUserFlags(success, (RpcErrorHandler)null, (Action)null, (Action<float>)null);
        }
        /// <summary>
        /// Sends an args object with no fields, so the request carries no parameters of its own.
        /// </summary>
        public IEnumerator GetUserFlags(Action<GetUserFlagsResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            const string path = "/users/flags";
            // Left empty, but still created, because PostTextFromWww and the debug message both
            // take it.
            JsonData args = new JsonData();
            string text = null;
            string errorText = null;
            foreach (var it in PostTextFromWww(BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, (x) => { text = x; }, (x) => { errorText = x; })) { yield return it; }
            if (error == null) error = ErrorHandler;
            if (errorText != null) { error(RESTART, -1, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? ("\n" + (BaseUrl + path) + " " + args.ToJson() + "\n" + errorText) : string.Empty), null); yield break; }
            // UserFlagInfo.CreateList receives the userFlags node as returned by
            // GetValueOrDefault.
            ParseResponse<GetUserFlagsResponse>("GetUserFlags", text,
                (jsonData) => new GetUserFlagsResponse()
                {
                    UserFlags = UserFlagInfo.CreateList(jsonData.GetValueOrDefault("userFlags")),
                },
                success, error
            );
        }
        /// <summary>
        /// Short form for fetching the user info record, with no arguments.
        /// </summary>
        public IEnumerator GetUserInfo(Action<GetUserInfoResponse> success)
        {
            return GetUserInfo(success, (RpcErrorHandler)null, (Action)null, (Action<float>)null);
        }
        /// <summary>
        /// Posts an empty argument object and maps the reply to one UserInfo.
        /// </summary>
        public IEnumerator GetUserInfo(Action<GetUserInfoResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            const string path = "/users/info";
            JsonData args = new JsonData();
            string text = null;
            string errorText = null;
            foreach (var it in PostTextFromWww(BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, (x) => { text = x; }, (x) => { errorText = x; })) { yield return it; }
            if (error == null) error = ErrorHandler;
            if (errorText != null) { error(RESTART, -1, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? ("\n" + (BaseUrl + path) + " " + args.ToJson() + "\n" + errorText) : string.Empty), null); yield break; }
            // UserInfo.Create receives the userInfo node; the same factory is used for the
            // nightmare give-up reply below.
            ParseResponse<GetUserInfoResponse>("GetUserInfo", text,
                (jsonData) => new GetUserInfoResponse()
                {
                    UserInfo = UserInfo.Create(jsonData.GetValueOrDefault("userInfo")),
                },
                success, error
            );
        }
        /// <summary>
        /// Short form for reading the user's total pay cp value.
        /// </summary>
        public IEnumerator GetUserTotalPayCp(Action<GetUserTotalPayCpResponse> success)
        {
            return GetUserTotalPayCp(success, (RpcErrorHandler)null, (Action)null, (Action<float>)null);
        }
        /// <summary>
        /// Posts no arguments and reads a single integer from the reply.
        /// </summary>
        public IEnumerator GetUserTotalPayCp(Action<GetUserTotalPayCpResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            const string path = "/users/get_user_total_pay_cp";
            JsonData args = new JsonData();
            string text = null;
            string errorText = null;
            foreach (var it in PostTextFromWww(BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, (x) => { text = x; }, (x) => { errorText = x; })) { yield return it; }
            if (error == null) error = ErrorHandler;
            if (errorText != null) { error(RESTART, -1, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? ("\n" + (BaseUrl + path) + " " + args.ToJson() + "\n" + errorText) : string.Empty), null); yield break; }
            // The (int) cast uses LitJson's explicit conversion, which accepts only a node holding
            // a JSON int; a value stored as a long or double throws InvalidCastException inside
            // this factory.
            ParseResponse<GetUserTotalPayCpResponse>("GetUserTotalPayCp", text,
                (jsonData) => new GetUserTotalPayCpResponse()
                {
                    TotalPayCp = (int)jsonData.GetValueOrDefault("totalPayCp"),
                },
                success, error
            );
        }
        /// <summary>
        /// Short form for giving up a nightmare stage session.
        /// </summary>
        public IEnumerator GiveupNightmareStage(int characterId, string sessionKey, Action<GiveupNightmareStageResponse> success)
        {
            return GiveupNightmareStage(characterId, sessionKey, success, (RpcErrorHandler)null, (Action)null, (Action<float>)null);
        }
        /// <summary>
        /// Sends the character id and a session key string; the reply carries updated user info
        /// rather than a stage result.
        /// </summary>
        public IEnumerator GiveupNightmareStage(int characterId, string sessionKey, Action<GiveupNightmareStageResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            const string path = "/nightmare/giveup";
            JsonData args = new JsonData();
            args["characterId"] = characterId;
            // The session key is passed through as a JSON string, next to characterId.
            args["sessionKey"] = sessionKey;
            string text = null;
            string errorText = null;
            foreach (var it in PostTextFromWww(BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, (x) => { text = x; }, (x) => { errorText = x; })) { yield return it; }
            if (error == null) error = ErrorHandler;
            if (errorText != null) { error(RESTART, -1, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? ("\n" + (BaseUrl + path) + " " + args.ToJson() + "\n" + errorText) : string.Empty), null); yield break; }
            // Maps userInfo with the same factory as GetUserInfo, so callers receive a UserInfo
            // object after giving up.
            ParseResponse<GiveupNightmareStageResponse>("GiveupNightmareStage", text,
                (jsonData) => new GiveupNightmareStageResponse()
                {
                    UserInfo = UserInfo.Create(jsonData.GetValueOrDefault("userInfo")),
                },
                success, error
            );
        }
        /// <summary>
        /// Short form for giving up a replay battle.
        /// </summary>
        public IEnumerator GiveupReplayBattle(int characterId, int replayBattleId, Action<GiveupReplayBattleResponse> success)
        {
            return GiveupReplayBattle(characterId, replayBattleId, success, (RpcErrorHandler)null, (Action)null, (Action<float>)null);
        }
        /// <summary>
        /// Sends the same two ids as GetReplayBattle and reads back a single character object.
        /// </summary>
        public IEnumerator GiveupReplayBattle(int characterId, int replayBattleId, Action<GiveupReplayBattleResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            const string path = "/replaybattle/giveup";
            JsonData args = new JsonData();
            args["characterId"] = characterId;
            // replayBattleId is sent as a JSON number next to characterId, for example
            // {"characterId":7,"replayBattleId":12}.
            args["replayBattleId"] = replayBattleId;
            string text = null;
            string errorText = null;
            foreach (var it in PostTextFromWww(BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, (x) => { text = x; }, (x) => { errorText = x; })) { yield return it; }
            if (error == null) error = ErrorHandler;
            if (errorText != null) { error(RESTART, -1, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? ("\n" + (BaseUrl + path) + " " + args.ToJson() + "\n" + errorText) : string.Empty), null); yield break; }
            // The reply is read as characterInfo, a single object built by CharacterInfo.Create,
            // not the members list the trial and team requests use.
            ParseResponse<GiveupReplayBattleResponse>("GiveupReplayBattle", text,
                (jsonData) => new GiveupReplayBattleResponse()
                {
                    CharacterInfo = CharacterInfo.Create(jsonData.GetValueOrDefault("characterInfo")),
                },
                success, error
            );
        }
    }
}
