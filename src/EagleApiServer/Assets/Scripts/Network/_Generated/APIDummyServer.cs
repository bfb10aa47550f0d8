/*
 * Routes each API call either to a replaceable per-endpoint handler or on to the `_api` object,
 * which takes the same arguments. Each endpoint repeats one pattern: a settable Func property
 * named after it with a Logic suffix, a short overload taking only the inputs and a success
 * callback, and a full overload that picks the route. When the Logic property is non-null at call
 * time, the full overload packs the inputs, the success callback and an error handler into a new
 * request object and returns the handler's enumerator. Otherwise it forwards every argument to
 * `_api`. Both routes substitute `ErrorHandler` when the caller gives no error handler, and the
 * returned IEnumerator is handed back without being advanced.
 */
namespace Solleren.Eagle.Network {
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using UnityEngine;
    using Solleren.Eagle.Network;

    public partial class APIDummyServer : APIInterface {
    
        // GetAchievement =============================================
    
        /// <summary>
        /// Dummy processing delegate for GetAchievement
        /// </summary>
        public Func<GetAchievementRequest, IEnumerator> GetAchievementLogic { get; set; }
    
        /// <summary>
        /// Short form for callers that only need a result callback. It passes null for the error
        /// handler, the cancellation check and the progress reporter, so errors fall back to
        /// `ErrorHandler`. For example, GetAchievement(5, 9, onDone) becomes GetAchievement(5, 9,
        /// onDone, null, null, null).
        /// </summary>
        public IEnumerator GetAchievement(
            int userId,
            int characterId,
            Action<GetAchievementResponse> success) {
            return GetAchievement(userId,characterId,success,null,null,null);
        }
    
        /// <summary>
        /// Full form. It chooses the route at the moment it is called, so assigning or clearing
        /// GetAchievementLogic later does not affect an enumerator that was already returned.
        /// </summary>
        public IEnumerator GetAchievement(
            int userId,
            int characterId,
            Action<GetAchievementResponse> success,
            RpcErrorHandler error,
            Action throwIfCancelRequested,
            Action<float> reportProgress)
        {
            // With a handler set, the request carries only userId, characterId, success and the
            // resolved error handler; throwIfCancelRequested and reportProgress are not passed to
            // the handler. Without a handler, all six arguments reach `_api.GetAchievement` in the
            // same order, with error replaced by `ErrorHandler` when it is null.
            return GetAchievementLogic != null ? GetAchievementLogic(
                new GetAchievementRequest() {
                    UserId = userId,
                    CharacterId = characterId,
                    Success = success,
                    Error = error ?? ErrorHandler,
                } // new GetAchievementRequest()
            ) // == GetAchievementLogic ==
            : _api.GetAchievement(
                userId,
                characterId,
                success,
                error ?? ErrorHandler,
                throwIfCancelRequested,
                reportProgress);
        }
    
        // ============================================= GetAchievement
        // GetAllItems ================================================
    
        /// <summary>
        /// Dummy processing delegate for GetAllItems
        /// </summary>
        public Func<GetAllItemsRequest, IEnumerator> GetAllItemsLogic { get; set; }
    
        /// <summary>
        /// Takes only a character id and a success callback. The three trailing arguments of the
        /// full overload are fixed to null.
        /// </summary>
        public IEnumerator GetAllItems(
            int characterId,
            Action<GetAllItemsResponse> success) {
            return GetAllItems(characterId,success,null,null,null);
        }
    
        /// <summary>
        /// The error handler is resolved with error ?? ErrorHandler on whichever route runs. An
        /// explicit handler therefore always wins over the class default, and null reaches the
        /// request or `_api` only if `ErrorHandler` is also null.
        /// </summary>
        public IEnumerator GetAllItems(
            int characterId,
            Action<GetAllItemsResponse> success,
            RpcErrorHandler error,
            Action throwIfCancelRequested,
            Action<float> reportProgress)
        {
            // Example: with GetAllItemsLogic set, a call to GetAllItems(12, cb) gives the handler
            // a request with CharacterId 12, Success cb and Error equal to `ErrorHandler`. The
            // enumerator the handler returns is what the caller receives.
            return GetAllItemsLogic != null ? GetAllItemsLogic(
                new GetAllItemsRequest() {
                    CharacterId = characterId,
                    Success = success,
                    Error = error ?? ErrorHandler,
                } // new GetAllItemsRequest()
            ) // == GetAllItemsLogic ==
            : _api.GetAllItems(
                characterId,
                success,
                error ?? ErrorHandler,
                throwIfCancelRequested,
                reportProgress);
        }
    
        // ================================================ GetAllItems
        // GetCharacterInfo ===========================================
    
        /// <summary>
        /// Dummy processing delegate for GetCharacterInfo
        /// </summary>
        public Func<GetCharacterInfoRequest, IEnumerator> GetCharacterInfoLogic { get; set; }
    
        /// <summary>
        /// Forwards to the five-argument overload, so a call such as GetCharacterInfo(3, cb) takes
        /// the same route choice as a full call with nulls.
        /// </summary>
        public IEnumerator GetCharacterInfo(
            int characterId,
            Action<GetCharacterInfoResponse> success) {
            return GetCharacterInfo(characterId,success,null,null,null);
        }
    
        /// <summary>
        /// The conditional operator runs exactly one route per call: either GetCharacterInfoLogic
        /// is invoked once, or `_api.GetCharacterInfo` is. They are never both invoked.
        /// </summary>
        public IEnumerator GetCharacterInfo(
            int characterId,
            Action<GetCharacterInfoResponse> success,
            RpcErrorHandler error,
            Action throwIfCancelRequested,
            Action<float> reportProgress)
        {
            // The handler is invoked immediately here, not deferred. If it is an iterator method,
            // its body still waits until the caller first advances the enumerator; if it is an
            // ordinary method, its body runs during this call.
            return GetCharacterInfoLogic != null ? GetCharacterInfoLogic(
                new GetCharacterInfoRequest() {
                    CharacterId = characterId,
                    Success = success,
                    Error = error ?? ErrorHandler,
                } // new GetCharacterInfoRequest()
            ) // == GetCharacterInfoLogic ==
            : _api.GetCharacterInfo(
                characterId,
                success,
                error ?? ErrorHandler,
                throwIfCancelRequested,
                reportProgress);
        }
    
        // =========================================== GetCharacterInfo
        // GetCharacterTrialProgress ==================================
    
        /// <summary>
        /// Dummy processing delegate for GetCharacterTrialProgress
        /// </summary>
        public Func<GetCharacterTrialProgressRequest, IEnumerator> GetCharacterTrialProgressLogic { get; set; }
    
        /// <summary>
        /// Convenience overload keyed only on a character id. It defers every decision to the full
        /// overload below.
        /// </summary>
        public IEnumerator GetCharacterTrialProgress(
            int characterId,
            Action<GetCharacterTrialProgressResponse> success) {
            return GetCharacterTrialProgress(characterId,success,null,null,null);
        }
    
        /// <summary>
        /// Full form for GetCharacterTrialProgress. The cancellation and progress callbacks matter
        /// only on the `_api` route, because the request type receives neither of them.
        /// </summary>
        public IEnumerator GetCharacterTrialProgress(
            int characterId,
            Action<GetCharacterTrialProgressResponse> success,
            RpcErrorHandler error,
            Action throwIfCancelRequested,
            Action<float> reportProgress)
        {
            // A fresh request object is built on every call, so a handler that keeps it holds that
            // call's callbacks only. Nothing set on one request carries into the next one.
            return GetCharacterTrialProgressLogic != null ? GetCharacterTrialProgressLogic(
                new GetCharacterTrialProgressRequest() {
                    CharacterId = characterId,
                    Success = success,
                    Error = error ?? ErrorHandler,
                } // new GetCharacterTrialProgressRequest()
            ) // == GetCharacterTrialProgressLogic ==
            : _api.GetCharacterTrialProgress(
                characterId,
                success,
                error ?? ErrorHandler,
                throwIfCancelRequested,
                reportProgress);
        }
    
        // ================================== GetCharacterTrialProgress
        // GetDistributionSerialCode ==================================
    
        /// <summary>
        /// Dummy processing delegate for GetDistributionSerialCode
        /// </summary>
        public Func<GetDistributionSerialCodeRequest, IEnumerator> GetDistributionSerialCodeLogic { get; set; }
    
        /// <summary>
        /// Two-input short form. The argument order characterId, distributionCode is kept on both
        /// routes.
        /// </summary>
        public IEnumerator GetDistributionSerialCode(
            int characterId,
            int distributionCode,
            Action<GetDistributionSerialCodeResponse> success) {
            return GetDistributionSerialCode(characterId,distributionCode,success,null,null,null);
        }
    
        /// <summary>
        /// Full form. The two ints are passed through unchanged, and no range or sign check is made
        /// here.
        /// </summary>
        public IEnumerator GetDistributionSerialCode(
            int characterId,
            int distributionCode,
            Action<GetDistributionSerialCodeResponse> success,
            RpcErrorHandler error,
            Action throwIfCancelRequested,
            Action<float> reportProgress)
        {
            // Example: with no handler set, GetDistributionSerialCode(4, 1001, cb) becomes
            // _api.GetDistributionSerialCode(4, 1001, cb, ErrorHandler, null, null). With a
            // handler set, CharacterId 4 and DistributionCode 1001 land on the request instead.
            return GetDistributionSerialCodeLogic != null ? GetDistributionSerialCodeLogic(
                new GetDistributionSerialCodeRequest() {
                    CharacterId = characterId,
                    DistributionCode = distributionCode,
                    Success = success,
                    Error = error ?? ErrorHandler,
                } // new GetDistributionSerialCodeRequest()
            ) // == GetDistributionSerialCodeLogic ==
            : _api.GetDistributionSerialCode(
                characterId,
                distributionCode,
                success,
                error ?? ErrorHandler,
                throwIfCancelRequested,
                reportProgress);
        }
    
        // ================================== GetDistributionSerialCode
        // GetEventLogs ===============================================
    
        /// <summary>
        /// Dummy processing delegate for GetEventLogs
        /// </summary>
        public Func<GetEventLogsRequest, IEnumerator> GetEventLogsLogic { get; set; }
    
        /// <summary>
        /// Short form for GetEventLogs, taking one character id and the success callback.
        /// </summary>
        public IEnumerator GetEventLogs(
            int characterId,
            Action<GetEventLogsResponse> success) {
            return GetEventLogs(characterId,success,null,null,null);
        }
    
        /// <summary>
        /// Full form. Because error ?? ErrorHandler is evaluated inside each call, a change to
        /// `ErrorHandler` affects the calls made after that change.
        /// </summary>
        public IEnumerator GetEventLogs(
            int characterId,
            Action<GetEventLogsResponse> success,
            RpcErrorHandler error,
            Action throwIfCancelRequested,
            Action<float> reportProgress)
        {
            // The handler's enumerator is returned as is. If the handler returns null, the caller
            // also gets null back, because nothing here wraps or checks the value.
            return GetEventLogsLogic != null ? GetEventLogsLogic(
                new GetEventLogsRequest() {
                    CharacterId = characterId,
                    Success = success,
                    Error = error ?? ErrorHandler,
                } // new GetEventLogsRequest()
            ) // == GetEventLogsLogic ==
            : _api.GetEventLogs(
                characterId,
                success,
                error ?? ErrorHandler,
                throwIfCancelRequested,
                reportProgress);
        }
    
        // =============================================== GetEventLogs
        // GetGuildInfo ===============================================
    
        /// <summary>
        /// Dummy processing delegate for GetGuildInfo
        /// </summary>
        public Func<GetGuildInfoRequest, IEnumerator> GetGuildInfoLogic { get; set; }
    
        /// <summary>
        /// Keyed on a guild id rather than a character id. Otherwise it is the same null-forwarding
        /// short form as the other endpoints.
        /// </summary>
        public IEnumerator GetGuildInfo(
            int guildId,
            Action<GetGuildInfoResponse> success) {
            return GetGuildInfo(guildId,success,null,null,null);
        }
    
        /// <summary>
        /// Full form for GetGuildInfo. guildId is the only input, and it travels in the GuildId
        /// property of the request or as the first `_api` argument.
        /// </summary>
        public IEnumerator GetGuildInfo(
            int guildId,
            Action<GetGuildInfoResponse> success,
            RpcErrorHandler error,
            Action throwIfCancelRequested,
            Action<float> reportProgress)
        {
            // Example: GetGuildInfo(40, cb) with no GetGuildInfoLogic set reaches
            // _api.GetGuildInfo(40, cb, ErrorHandler, null, null).
            return GetGuildInfoLogic != null ? GetGuildInfoLogic(
                new GetGuildInfoRequest() {
                    GuildId = guildId,
                    Success = success,
                    Error = error ?? ErrorHandler,
                } // new GetGuildInfoRequest()
            ) // == GetGuildInfoLogic ==
            : _api.GetGuildInfo(
                guildId,
                success,
                error ?? ErrorHandler,
                throwIfCancelRequested,
                reportProgress);
        }
    
        // =============================================== GetGuildInfo
        // GetMembersTrialEventProgress ===============================
    
        /// <summary>
        /// Dummy processing delegate for GetMembersTrialEventProgress
        /// </summary>
        public Func<GetMembersTrialEventProgressRequest, IEnumerator> GetMembersTrialEventProgressLogic { get; set; }
    
        /// <summary>
        /// Takes a guild id and a trial event code. Both go to the full overload in the same order,
        /// followed by three nulls.
        /// </summary>
        public IEnumerator GetMembersTrialEventProgress(
            int guildId,
            int trialEventCode,
            Action<GetMembersTrialEventProgressResponse> success) {
            return GetMembersTrialEventProgress(guildId,trialEventCode,success,null,null,null);
        }
    
        /// <summary>
        /// Full form. guildId comes first and trialEventCode second, and that order is kept on both
        /// routes.
        /// </summary>
        public IEnumerator GetMembersTrialEventProgress(
            int guildId,
            int trialEventCode,
            Action<GetMembersTrialEventProgressResponse> success,
            RpcErrorHandler error,
            Action throwIfCancelRequested,
            Action<float> reportProgress)
        {
            // On the handler route, GuildId and TrialEventCode are set on the request from the two
            // ints. Any other properties of the request type keep their defaults, because the
            // initializer sets only these four.
            return GetMembersTrialEventProgressLogic != null ? GetMembersTrialEventProgressLogic(
                new GetMembersTrialEventProgressRequest() {
                    GuildId = guildId,
                    TrialEventCode = trialEventCode,
                    Success = success,
                    Error = error ?? ErrorHandler,
                } // new GetMembersTrialEventProgressRequest()
            ) // == GetMembersTrialEventProgressLogic ==
            : _api.GetMembersTrialEventProgress(
                guildId,
                trialEventCode,
                success,
                error ?? ErrorHandler,
                throwIfCancelRequested,
                reportProgress);
        }
    
        // =============================== GetMembersTrialEventProgress
        // GetMembersTrialEventStageLogs ==============================
    
        /// <summary>
        /// Dummy processing delegate for GetMembersTrialEventStageLogs
        /// </summary>
        public Func<GetMembersTrialEventStageLogsRequest, IEnumerator> GetMembersTrialEventStageLogsLogic { get; set; }
    
        /// <summary>
        /// Same inputs as GetMembersTrialEventProgress, but it has its own handler property.
        /// Setting one handler does not reroute the other endpoint.
        /// </summary>
        public IEnumerator GetMembersTrialEventStageLogs(
            int guildId,
            int trialEventCode,
            Action<GetMembersTrialEventStageLogsResponse> success) {
            return GetMembersTrialEventStageLogs(guildId,trialEventCode,success,null,null,null);
        }
    
        /// <summary>
        /// Full form for GetMembersTrialEventStageLogs. It has the same two-int shape as the
        /// progress call above.
        /// </summary>
        public IEnumerator GetMembersTrialEventStageLogs(
            int guildId,
            int trialEventCode,
            Action<GetMembersTrialEventStageLogsResponse> success,
            RpcErrorHandler error,
            Action throwIfCancelRequested,
            Action<float> reportProgress)
        {
            // Example: with GetMembersTrialEventStageLogsLogic set, a call with (8, 200, cb,
            // myErr, c, p) builds a request with GuildId 8, TrialEventCode 200, Success cb and
            // Error myErr. The callbacks c and p are not passed on.
            return GetMembersTrialEventStageLogsLogic != null ? GetMembersTrialEventStageLogsLogic(
                new GetMembersTrialEventStageLogsRequest() {
                    GuildId = guildId,
                    TrialEventCode = trialEventCode,
                    Success = success,
                    Error = error ?? ErrorHandler,
                } // new GetMembersTrialEventStageLogsRequest()
            ) // == GetMembersTrialEventStageLogsLogic ==
            : _api.GetMembersTrialEventStageLogs(
                guildId,
                trialEventCode,
                success,
                error ?? ErrorHandler,
                throwIfCancelRequested,
                reportProgress);
        }
    
        // ============================== GetMembersTrialEventStageLogs
        // GetMembersTrialProgress ====================================
    
        /// <summary>
        /// Dummy processing delegate for GetMembersTrialProgress
        /// </summary>
        public Func<GetMembersTrialProgressRequest, IEnumerator> GetMembersTrialProgressLogic { get; set; }
    
        /// <summary>
        /// Guild-only short form. It has no event code, unlike the two trial-event calls above.
        /// </summary>
        public IEnumerator GetMembersTrialProgress(
            int guildId,
            Action<GetMembersTrialProgressResponse> success) {
            return GetMembersTrialProgress(guildId,success,null,null,null);
        }
    
        /// <summary>
        /// Full form for GetMembersTrialProgress. It has one guild id input and the usual four
        /// callback slots.
        /// </summary>
        public IEnumerator GetMembersTrialProgress(
            int guildId,
            Action<GetMembersTrialProgressResponse> success,
            RpcErrorHandler error,
            Action throwIfCancelRequested,
            Action<float> reportProgress)
        {
            // Without a handler, all five arguments go to `_api.GetMembersTrialProgress`
            // unchanged, except that a null error becomes `ErrorHandler`.
            return GetMembersTrialProgressLogic != null ? GetMembersTrialProgressLogic(
                new GetMembersTrialProgressRequest() {
                    GuildId = guildId,
                    Success = success,
                    Error = error ?? ErrorHandler,
                } // new GetMembersTrialProgressRequest()
            ) // == GetMembersTrialProgressLogic ==
            : _api.GetMembersTrialProgress(
                guildId,
                success,
                error ?? ErrorHandler,
                throwIfCancelRequested,
                reportProgress);
        }
    
        // ==================================== GetMembersTrialProgress
        // GetMembersTrialStageLogs ===================================
    
        /// <summary>
        /// Dummy processing delegate for GetMembersTrialStageLogs
        /// </summary>
        public Func<GetMembersTrialStageLogsRequest, IEnumerator> GetMembersTrialStageLogsLogic { get; set; }
    
        /// <summary>
        /// Takes a guild id and a trial stage number. It forwards both, plus the success callback,
        /// followed by null error, cancellation and progress.
        /// </summary>
        public IEnumerator GetMembersTrialStageLogs(
            int guildId,
            int trialStageNumber,
            Action<GetMembersTrialStageLogsResponse> success) {
            return GetMembersTrialStageLogs(guildId,trialStageNumber,success,null,null,null);
        }
    
        /// <summary>
        /// Full form. trialStageNumber is passed through as given, and no bounds check is made
        /// here.
        /// </summary>
        public IEnumerator GetMembersTrialStageLogs(
            int guildId,
            int trialStageNumber,
            Action<GetMembersTrialStageLogsResponse> success,
            RpcErrorHandler error,
            Action throwIfCancelRequested,
            Action<float> reportProgress)
        {
            // The handler route sets TrialStageNumber on the request. The `_api` route passes the
            // same value as its second argument.
            return GetMembersTrialStageLogsLogic != null ? GetMembersTrialStageLogsLogic(
                new GetMembersTrialStageLogsRequest() {
                    GuildId = guildId,
                    TrialStageNumber = trialStageNumber,
                    Success = success,
                    Error = error ?? ErrorHandler,
                } // new GetMembersTrialStageLogsRequest()
            ) // == GetMembersTrialStageLogsLogic ==
            : _api.GetMembersTrialStageLogs(
                guildId,
                trialStageNumber,
                success,
                error ?? ErrorHandler,
                throwIfCancelRequested,
                reportProgress);
        }
    
        // ==================================== GetMembersTrialStageLogs
        // GetNightmareRewardLogs =====================================
    
        /// <summary>
        /// Dummy processing delegate for GetNightmareRewardLogs
        /// </summary>
        public Func<GetNightmareRewardLogsRequest, IEnumerator> GetNightmareRewardLogsLogic { get; set; }
    
        /// <summary>
        /// Character-keyed short form for GetNightmareRewardLogs.
        /// </summary>
        public IEnumerator GetNightmareRewardLogs(
            int characterId,
            Action<GetNightmareRewardLogsResponse> success) {
            return GetNightmareRewardLogs(characterId,success,null,null,null);
        }
    
        /// <summary>
        /// Full form. The handler route discards throwIfCancelRequested and reportProgress; the
        /// `_api` route keeps them.
        /// </summary>
        public IEnumerator GetNightmareRewardLogs(
            int characterId,
            Action<GetNightmareRewardLogsResponse> success,
            RpcErrorHandler error,
            Action throwIfCancelRequested,
            Action<float> reportProgress)
        {
            // Example: GetNightmareRewardLogs(21, cb) with a handler set gives it a request whose
            // CharacterId is 21 and whose Error is `ErrorHandler`.
            return GetNightmareRewardLogsLogic != null ? GetNightmareRewardLogsLogic(
                new GetNightmareRewardLogsRequest() {
                    CharacterId = characterId,
                    Success = success,
                    Error = error ?? ErrorHandler,
                } // new GetNightmareRewardLogsRequest()
            ) // == GetNightmareRewardLogsLogic ==
            : _api.GetNightmareRewardLogs(
                characterId,
                success,
                error ?? ErrorHandler,
                throwIfCancelRequested,
                reportProgress);
        }
    
        // ===================================== GetNightmareRewardLogs
        // GetNightmareStageRecord ====================================
    
        /// <summary>
        /// Dummy processing delegate for GetNightmareStageRecord
        /// </summary>
        public Func<GetNightmareStageRecordRequest, IEnumerator> GetNightmareStageRecordLogic { get; set; }
    
        /// <summary>
        /// Takes a character id and a stage code, in that order, for the full overload below.
        /// </summary>
        public IEnumerator GetNightmareStageRecord(
            int characterId,
            int nightmareStageCode,
            Action<GetNightmareStageRecordResponse> success) {
            return GetNightmareStageRecord(characterId,nightmareStageCode,success,null,null,null);
        }
    
        /// <summary>
        /// Full form for GetNightmareStageRecord. The route decision is made per call by testing
        /// GetNightmareStageRecordLogic against null.
        /// </summary>
        public IEnumerator GetNightmareStageRecord(
            int characterId,
            int nightmareStageCode,
            Action<GetNightmareStageRecordResponse> success,
            RpcErrorHandler error,
            Action throwIfCancelRequested,
            Action<float> reportProgress)
        {
            // Handler route: the request carries CharacterId and NightmareStageCode. Fallback
            // route: `_api` receives the same two ints followed by success, the resolved error
            // handler, the cancellation check and the progress reporter.
            return GetNightmareStageRecordLogic != null ? GetNightmareStageRecordLogic(
                new GetNightmareStageRecordRequest() {
                    CharacterId = characterId,
                    NightmareStageCode = nightmareStageCode,
                    Success = success,
                    Error = error ?? ErrorHandler,
                } // new GetNightmareStageRecordRequest()
            ) // == GetNightmareStageRecordLogic ==
            : _api.GetNightmareStageRecord(
                characterId,
                nightmareStageCode,
                success,
                error ?? ErrorHandler,
                throwIfCancelRequested,
                reportProgress);
        }
    
        // =================================== GetNightmareStageRecord
        // GetReplayBattle ============================================
    
        /// <summary>
        /// Dummy processing delegate for GetReplayBattle
        /// </summary>
        public Func<GetReplayBattleRequest, IEnumerator> GetReplayBattleLogic { get; set; }
    
        /// <summary>
        /// Takes a character id and a replay battle id. It forwards both along with three nulls.
        /// </summary>
        public IEnumerator GetReplayBattle(
            int characterId,
            int replayBattleId,
            Action<GetReplayBattleResponse> success) {
            return GetReplayBattle(characterId,replayBattleId,success,null,null,null);
        }
    
        /// <summary>
        /// Full form for GetReplayBattle. The GiveupReplayBattle endpoint shares this input shape
        /// but has its own handler property.
        /// </summary>
        public IEnumerator GetReplayBattle(
            int characterId,
            int replayBattleId,
            Action<GetReplayBattleResponse> success,
            RpcErrorHandler error,
            Action throwIfCancelRequested,
            Action<float> reportProgress)
        {
            // Example: GetReplayBattle(6, 77, cb, null, stop, prog) without a handler becomes
            // _api.GetReplayBattle(6, 77, cb, ErrorHandler, stop, prog).
            return GetReplayBattleLogic != null ? GetReplayBattleLogic(
                new GetReplayBattleRequest() {
                    CharacterId = characterId,
                    ReplayBattleId = replayBattleId,
                    Success = success,
                    Error = error ?? ErrorHandler,
                } // new GetReplayBattleRequest()
            ) // == GetReplayBattleLogic ==
            : _api.GetReplayBattle(
                characterId,
                replayBattleId,
                success,
                error ?? ErrorHandler,
                throwIfCancelRequested,
                reportProgress);
        }
    
        // ============================================ GetReplayBattle
        // GetReplayBattleRankLog =====================================
    
        /// <summary>
        /// Dummy processing delegate for GetReplayBattleRankLog
        /// </summary>
        public Func<GetReplayBattleRankLogRequest, IEnumerator> GetReplayBattleRankLogLogic { get; set; }
    
        /// <summary>
        /// Character-keyed short form for the rank log call.
        /// </summary>
        public IEnumerator GetReplayBattleRankLog(
            int characterId,
            Action<GetReplayBattleRankLogResponse> success) {
            return GetReplayBattleRankLog(characterId,success,null,null,null);
        }
    
        /// <summary>
        /// Full form for GetReplayBattleRankLog. It has one int input.
        /// </summary>
        public IEnumerator GetReplayBattleRankLog(
            int characterId,
            Action<GetReplayBattleRankLogResponse> success,
            RpcErrorHandler error,
            Action throwIfCancelRequested,
            Action<float> reportProgress)
        {
            // When GetReplayBattleRankLogLogic is set, its return value replaces the `_api` call
            // entirely for this invocation.
            return GetReplayBattleRankLogLogic != null ? GetReplayBattleRankLogLogic(
                new GetReplayBattleRankLogRequest() {
                    CharacterId = characterId,
                    Success = success,
                    Error = error ?? ErrorHandler,
                } // new GetReplayBattleRankLogRequest()
            ) // == GetReplayBattleRankLogLogic ==
            : _api.GetReplayBattleRankLog(
                characterId,
                success,
                error ?? ErrorHandler,
                throwIfCancelRequested,
                reportProgress);
        }
    
        // ===================================== GetReplayBattleRankLog
        // GetScore ===================================================
    
        /// <summary>
        /// Dummy processing delegate for GetScore
        /// </summary>
        public Func<GetScoreRequest, IEnumerator> GetScoreLogic { get; set; }
    
        /// <summary>
        /// Takes a user id and a character id in that order, the same shape as GetAchievement.
        /// </summary>
        public IEnumerator GetScore(
            int userId,
            int characterId,
            Action<GetScoreResponse> success) {
            return GetScore(userId,characterId,success,null,null,null);
        }
    
        /// <summary>
        /// Full form for GetScore. Both ids are passed through untouched.
        /// </summary>
        public IEnumerator GetScore(
            int userId,
            int characterId,
            Action<GetScoreResponse> success,
            RpcErrorHandler error,
            Action throwIfCancelRequested,
            Action<float> reportProgress)
        {
            // Example: GetScore(7, 3, cb) becomes GetScore(7, 3, cb, null, null, null). With no
            // GetScoreLogic, that reaches _api.GetScore(7, 3, cb, ErrorHandler, null, null).
            return GetScoreLogic != null ? GetScoreLogic(
                new GetScoreRequest() {
                    UserId = userId,
                    CharacterId = characterId,
                    Success = success,
                    Error = error ?? ErrorHandler,
                } // new GetScoreRequest()
            ) // == GetScoreLogic ==
            : _api.GetScore(
                userId,
                characterId,
                success,
                error ?? ErrorHandler,
                throwIfCancelRequested,
                reportProgress);
        }
    
        // =================================================== GetScore
        // GetTeamEventInfo ===========================================
    
        /// <summary>
        /// Dummy processing delegate for GetTeamEventInfo
        /// </summary>
        public Func<GetTeamEventInfoRequest, IEnumerator> GetTeamEventInfoLogic { get; set; }
    
        /// <summary>
        /// Takes a character id and a team event code. It forwards them with null error,
        /// cancellation and progress.
        /// </summary>
        public IEnumerator GetTeamEventInfo(
            int characterId,
            int teamEventCode,
            Action<GetTeamEventInfoResponse> success) {
            return GetTeamEventInfo(characterId,teamEventCode,success,null,null,null);
        }
    
        /// <summary>
        /// Full form for GetTeamEventInfo. GetTeamEventProgress shares its inputs, but each
        /// endpoint keeps a separate handler property.
        /// </summary>
        public IEnumerator GetTeamEventInfo(
            int characterId,
            int teamEventCode,
            Action<GetTeamEventInfoResponse> success,
            RpcErrorHandler error,
            Action throwIfCancelRequested,
            Action<float> reportProgress)
        {
            // The request carries CharacterId and TeamEventCode. Setting only
            // GetTeamEventInfoLogic leaves GetTeamEventProgress going to `_api`.
            return GetTeamEventInfoLogic != null ? GetTeamEventInfoLogic(
                new GetTeamEventInfoRequest() {
                    CharacterId = characterId,
                    TeamEventCode = teamEventCode,
                    Success = success,
                    Error = error ?? ErrorHandler,
                } // new GetTeamEventInfoRequest()
            ) // == GetTeamEventInfoLogic ==
            : _api.GetTeamEventInfo(
                characterId,
                teamEventCode,
                success,
                error ?? ErrorHandler,
                throwIfCancelRequested,
                reportProgress);
        }
    
        // =========================================== GetTeamEventInfo
        // GetTeamEventProgress =======================================
    
        /// <summary>
        /// Dummy processing delegate for GetTeamEventProgress
        /// </summary>
        public Func<GetTeamEventProgressRequest, IEnumerator> GetTeamEventProgressLogic { get; set; }
    
        /// <summary>
        /// Short form for GetTeamEventProgress, with the same character id and event code pair as
        /// GetTeamEventInfo.
        /// </summary>
        public IEnumerator GetTeamEventProgress(
            int characterId,
            int teamEventCode,
            Action<GetTeamEventProgressResponse> success) {
            return GetTeamEventProgress(characterId,teamEventCode,success,null,null,null);
        }
    
        /// <summary>
        /// Full form. The route is chosen from GetTeamEventProgressLogic alone.
        /// </summary>
        public IEnumerator GetTeamEventProgress(
            int characterId,
            int teamEventCode,
            Action<GetTeamEventProgressResponse> success,
            RpcErrorHandler error,
            Action throwIfCancelRequested,
            Action<float> reportProgress)
        {
            // Example: with this handler set, GetTeamEventProgress(2, 50, cb) yields a request
            // with CharacterId 2 and TeamEventCode 50, and the handler's enumerator is returned.
            return GetTeamEventProgressLogic != null ? GetTeamEventProgressLogic(
                new GetTeamEventProgressRequest() {
                    CharacterId = characterId,
                    TeamEventCode = teamEventCode,
                    Success = success,
                    Error = error ?? ErrorHandler,
                } // new GetTeamEventProgressRequest()
            ) // == GetTeamEventProgressLogic ==
            : _api.GetTeamEventProgress(
                characterId,
                teamEventCode,
                success,
                error ?? ErrorHandler,
                throwIfCancelRequested,
                reportProgress);
        }
    
        // ======================================= GetTeamEventProgress
        // GetToken ===================================================
    
        /// <summary>
        /// Dummy processing delegate for GetToken
        /// </summary>
        public Func<GetTokenRequest, IEnumerator> GetTokenLogic { get; set; }
    
        /// <summary>
        /// Takes a string identifier instead of numeric ids. A null or empty string is passed on
        /// without any check here.
        /// </summary>
        public IEnumerator GetToken(
            string identifier,
            Action<GetTokenResponse> success) {
            return GetToken(identifier,success,null,null,null);
        }
    
        /// <summary>
        /// Full form for GetToken. The identifier reaches the request's Identifier property or the
        /// first `_api` argument unchanged.
        /// </summary>
        public IEnumerator GetToken(
            string identifier,
            Action<GetTokenResponse> success,
            RpcErrorHandler error,
            Action throwIfCancelRequested,
            Action<float> reportProgress)
        {
            // Like every endpoint here, a missing error handler is replaced by `ErrorHandler`
            // before either route sees it, so the handler and `_api` receive the same resolved
            // value.
            return GetTokenLogic != null ? GetTokenLogic(
                new GetTokenRequest() {
                    Identifier = identifier,
                    Success = success,
                    Error = error ?? ErrorHandler,
                } // new GetTokenRequest()
            ) // == GetTokenLogic ==
            : _api.GetToken(
                identifier,
                success,
                error ?? ErrorHandler,
                throwIfCancelRequested,
                reportProgress);
        }
    
        // ============================================== GetToken
        // GetTournamentScore =========================================
    
        /// <summary>
        /// Dummy processing delegate for GetTournamentScore
        /// </summary>
        public Func<GetTournamentScoreRequest, IEnumerator> GetTournamentScoreLogic { get; set; }
    
        /// <summary>
        /// Takes a character id and an event code, and forwards them in that order.
        /// </summary>
        public IEnumerator GetTournamentScore(
            int characterId,
            int eventCode,
            Action<GetTournamentScoreResponse> success) {
            return GetTournamentScore(characterId,eventCode,success,null,null,null);
        }
    
        /// <summary>
        /// Full form for GetTournamentScore. The eventCode input lands in the request's EventCode
        /// property.
        /// </summary>
        public IEnumerator GetTournamentScore(
            int characterId,
            int eventCode,
            Action<GetTournamentScoreResponse> success,
            RpcErrorHandler error,
            Action throwIfCancelRequested,
            Action<float> reportProgress)
        {
            // Example: GetTournamentScore(9, 3001, cb, err, null, null) without a handler calls
            // _api.GetTournamentScore(9, 3001, cb, err, null, null); the error handler given by
            // the caller is kept.
            return GetTournamentScoreLogic != null ? GetTournamentScoreLogic(
                new GetTournamentScoreRequest() {
                    CharacterId = characterId,
                    EventCode = eventCode,
                    Success = success,
                    Error = error ?? ErrorHandler,
                } // new GetTournamentScoreRequest()
            ) // == GetTournamentScoreLogic ==
            : _api.GetTournamentScore(
                characterId,
                eventCode,
                success,
                error ?? ErrorHandler,
                throwIfCancelRequested,
                reportProgress);
        }
    
        // ========================================= GetTournamentScore
        // GetTrialEventProgress ======================================
    
        /// <summary>
        /// Dummy processing delegate for GetTrialEventProgress
        /// </summary>
        public Func<GetTrialEventProgressRequest, IEnumerator> GetTrialEventProgressLogic { get; set; }
    
        /// <summary>
        /// Takes a character id and a trial event code, like the guild-level trial event calls but
        /// keyed on a character.
        /// </summary>
        public IEnumerator GetTrialEventProgress(
            int characterId,
            int trialEventCode,
            Action<GetTrialEventProgressResponse> success) {
            return GetTrialEventProgress(characterId,trialEventCode,success,null,null,null);
        }
    
        /// <summary>
        /// Full form for GetTrialEventProgress.
        /// </summary>
        public IEnumerator GetTrialEventProgress(
            int characterId,
            int trialEventCode,
            Action<GetTrialEventProgressResponse> success,
            RpcErrorHandler error,
            Action throwIfCancelRequested,
            Action<float> reportProgress)
        {
            // The handler route builds a request with CharacterId and TrialEventCode. The fallback
            // route passes the same values, followed by all four callback slots, to `_api`.
            return GetTrialEventProgressLogic != null ? GetTrialEventProgressLogic(
                new GetTrialEventProgressRequest() {
                    CharacterId = characterId,
                    TrialEventCode = trialEventCode,
                    Success = success,
                    Error = error ?? ErrorHandler,
                } // new GetTrialEventProgressRequest()
            ) // == GetTrialEventProgressLogic ==
            : _api.GetTrialEventProgress(
                characterId,
                trialEventCode,
                success,
                error ?? ErrorHandler,
                throwIfCancelRequested,
                reportProgress);
        }
    
        // ====================================== GetTrialEventProgress
        // GetTrialProgress ===========================================
    
        /// <summary>
        /// Dummy processing delegate for GetTrialProgress
        /// </summary>
        public Func<GetTrialProgressRequest, IEnumerator> GetTrialProgressLogic { get; set; }
    
        /// <summary>
        /// Character-only short form for GetTrialProgress.
        /// </summary>
        public IEnumerator GetTrialProgress(
            int characterId,
            Action<GetTrialProgressResponse> success) {
            return GetTrialProgress(characterId,success,null,null,null);
        }
    
        /// <summary>
        /// Full form. It has one int input plus the four callback slots.
        /// </summary>
        public IEnumerator GetTrialProgress(
            int characterId,
            Action<GetTrialProgressResponse> success,
            RpcErrorHandler error,
            Action throwIfCancelRequested,
            Action<float> reportProgress)
        {
            // When GetTrialProgressLogic is null, the call is handed to `_api.GetTrialProgress`,
            // and its enumerator is returned directly.
            return GetTrialProgressLogic != null ? GetTrialProgressLogic(
                new GetTrialProgressRequest() {
                    CharacterId = characterId,
                    Success = success,
                    Error = error ?? ErrorHandler,
                } // new GetTrialProgressRequest()
            ) // == GetTrialProgressLogic ==
            : _api.GetTrialProgress(
                characterId,
                success,
                error ?? ErrorHandler,
                throwIfCancelRequested,
                reportProgress);
        }
    
        // ============================================ GetTrialProgress
        // GetUserFlags ===============================================
    
        /// <summary>
        /// Dummy processing delegate for GetUserFlags
        /// </summary>
        public Func<GetUserFlagsRequest, IEnumerator> GetUserFlagsLogic { get; set; }
    
        /// <summary>
        /// Takes no inputs besides the success callback. The full overload therefore receives only
        /// success and three nulls.
        /// </summary>
        public IEnumerator GetUserFlags(
            Action<GetUserFlagsResponse> success) {
            return GetUserFlags(success,null,null,null);
        }
    
        /// <summary>
        /// Full form for GetUserFlags. It has four parameters, because the request has no input
        /// fields.
        /// </summary>
        public IEnumerator GetUserFlags(
            Action<GetUserFlagsResponse> success,
            RpcErrorHandler error,
            Action throwIfCancelRequested,
            Action<float> reportProgress)
        {
            // The request here holds only Success and Error. Example: GetUserFlags(cb) with a
            // handler set gives it a request with Success cb and Error equal to `ErrorHandler`.
            return GetUserFlagsLogic != null ? GetUserFlagsLogic(
                new GetUserFlagsRequest() {
                    Success = success,
                    Error = error ?? ErrorHandler,
                } // new GetUserFlagsRequest()
            ) // == GetUserFlagsLogic ==
            : _api.GetUserFlags(
                success,
                error ?? ErrorHandler,
                throwIfCancelRequested,
                reportProgress);
        }
    
        // =========================================== GetUserFlags
        // GetUserInfo ================================================
    
        /// <summary>
        /// Dummy processing delegate for GetUserInfo
        /// </summary>
        public Func<GetUserInfoRequest, IEnumerator> GetUserInfoLogic { get; set; }
    
        /// <summary>
        /// Input-free short form for GetUserInfo, following the same pattern as GetUserFlags.
        /// </summary>
        public IEnumerator GetUserInfo(
            Action<GetUserInfoResponse> success) {
            return GetUserInfo(success,null,null,null);
        }
    
        /// <summary>
        /// Full form. The route is decided from GetUserInfoLogic at call time.
        /// </summary>
        public IEnumerator GetUserInfo(
            Action<GetUserInfoResponse> success,
            RpcErrorHandler error,
            Action throwIfCancelRequested,
            Action<float> reportProgress)
        {
            // Without a handler, `_api.GetUserInfo` receives success, the resolved error handler,
            // the cancellation check and the progress reporter.
            return GetUserInfoLogic != null ? GetUserInfoLogic(
                new GetUserInfoRequest() {
                    Success = success,
                    Error = error ?? ErrorHandler,
                } // new GetUserInfoRequest()
            ) // == GetUserInfoLogic ==
            : _api.GetUserInfo(
                success,
                error ?? ErrorHandler,
                throwIfCancelRequested,
                reportProgress);
        }
    
        // =============================================== GetUserInfo
        // GetUserTotalPayCp ==========================================
    
        /// <summary>
        /// Dummy processing delegate for GetUserTotalPayCp
        /// </summary>
        public Func<GetUserTotalPayCpRequest, IEnumerator> GetUserTotalPayCpLogic { get; set; }
    
        /// <summary>
        /// Input-free short form for GetUserTotalPayCp.
        /// </summary>
        public IEnumerator GetUserTotalPayCp(
            Action<GetUserTotalPayCpResponse> success) {
            return GetUserTotalPayCp(success,null,null,null);
        }
    
        /// <summary>
        /// Full form for GetUserTotalPayCp. It takes no request data beyond the callbacks.
        /// </summary>
        public IEnumerator GetUserTotalPayCp(
            Action<GetUserTotalPayCpResponse> success,
            RpcErrorHandler error,
            Action throwIfCancelRequested,
            Action<float> reportProgress)
        {
            // Only Success and Error are set on the request. The cancellation check and progress
            // reporter survive only on the `_api` route.
            return GetUserTotalPayCpLogic != null ? GetUserTotalPayCpLogic(
                new GetUserTotalPayCpRequest() {
                    Success = success,
                    Error = error ?? ErrorHandler,
                } // new GetUserTotalPayCpRequest()
            ) // == GetUserTotalPayCpLogic ==
            : _api.GetUserTotalPayCp(
                success,
                error ?? ErrorHandler,
                throwIfCancelRequested,
                reportProgress);
        }
    
        // ========================================== GetUserTotalPayCp
        // GiveupNightmareStage =======================================
    
        /// <summary>
        /// Dummy processing delegate for GiveupNightmareStage
        /// </summary>
        public Func<GiveupNightmareStageRequest, IEnumerator> GiveupNightmareStageLogic { get; set; }
    
        /// <summary>
        /// Takes a character id and a session key string. It forwards both with three nulls.
        /// </summary>
        public IEnumerator GiveupNightmareStage(
            int characterId,
            string sessionKey,
            Action<GiveupNightmareStageResponse> success) {
            return GiveupNightmareStage(characterId,sessionKey,success,null,null,null);
        }
    
        /// <summary>
        /// Full form for GiveupNightmareStage. The sessionKey is passed through as given, including
        /// null or empty values.
        /// </summary>
        public IEnumerator GiveupNightmareStage(
            int characterId,
            string sessionKey,
            Action<GiveupNightmareStageResponse> success,
            RpcErrorHandler error,
            Action throwIfCancelRequested,
            Action<float> reportProgress)
        {
            // Handler route: the request carries CharacterId and SessionKey. Fallback route:
            // `_api` receives the same pair, followed by success, the resolved error handler, the
            // cancellation check and the progress reporter.
            return GiveupNightmareStageLogic != null ? GiveupNightmareStageLogic(
                new GiveupNightmareStageRequest() {
                    CharacterId = characterId,
                    SessionKey = sessionKey,
                    Success = success,
                    Error = error ?? ErrorHandler,
                } // new GiveupNightmareStageRequest()
            ) // == GiveupNightmareStageLogic ==
            : _api.GiveupNightmareStage(
                characterId,
                sessionKey,
                success,
                error ?? ErrorHandler,
                throwIfCancelRequested,
                reportProgress);
        }
    
        // ===================================== GiveupNightmareStage
        // GiveupReplayBattle =========================================
    
        /// <summary>
        /// Dummy processing delegate for GiveupReplayBattle
        /// </summary>
        public Func<GiveupReplayBattleRequest, IEnumerator> GiveupReplayBattleLogic { get; set; }
    
        /// <summary>
        /// Takes a character id and a replay battle id, the same shape as GetReplayBattle.
        /// </summary>
        public IEnumerator GiveupReplayBattle(
            int characterId,
            int replayBattleId,
            Action<GiveupReplayBattleResponse> success) {
            return GiveupReplayBattle(characterId,replayBattleId,success,null,null,null);
        }
    
        /// <summary>
        /// Full form for GiveupReplayBattle. It is routed independently of GetReplayBattle.
        /// </summary>
        public IEnumerator GiveupReplayBattle(
            int characterId,
            int replayBattleId,
            Action<GiveupReplayBattleResponse> success,
            RpcErrorHandler error,
            Action throwIfCancelRequested,
            Action<float> reportProgress)
        {
            // Example: GiveupReplayBattle(6, 77, cb) with a handler set yields a request with
            // CharacterId 6, ReplayBattleId 77, Success cb and Error equal to `ErrorHandler`.
            return GiveupReplayBattleLogic != null ? GiveupReplayBattleLogic(
                new GiveupReplayBattleRequest() {
                    CharacterId = characterId,
                    ReplayBattleId = replayBattleId,
                    Success = success,
                    Error = error ?? ErrorHandler,
                } // new GiveupReplayBattleRequest()
            ) // == GiveupReplayBattleLogic ==
            : _api.GiveupReplayBattle(
                characterId,
                replayBattleId,
                success,
                error ?? ErrorHandler,
                throwIfCancelRequested,
                reportProgress);
        }
    
        // ======================================= GiveupReplayBattle
        // InsertAchievement ==========================================
    
        /// <summary>
        /// Dummy processing delegate for InsertAchievement
        /// </summary>
        public Func<InsertAchievementRequest, IEnumerator> InsertAchievementLogic { get; set; }
    
        /// <summary>
        /// This endpoint has the most inputs: two ints and two strings. All four are forwarded in
        /// order, followed by null error, cancellation and progress.
        /// </summary>
        public IEnumerator InsertAchievement(
            int userId,
            int characterId,
            string googleAchievementKey,
            string googleAchievementId,
            Action<InsertAchievementResponse> success) {
            // The argument order userId, characterId, googleAchievementKey, googleAchievementId is
            // the order both routes use.
            return InsertAchievement(userId,characterId,googleAchievementKey,googleAchievementId,success,null,null,null);
        }
    
        /// <summary>
        /// Full form for InsertAchievement. The two string inputs are passed through unchanged,
        /// with no null check.
        /// </summary>
        public IEnumerator InsertAchievement(
            int userId,
            int characterId,
            string googleAchievementKey,
            string googleAchievementId,
            Action<InsertAchievementResponse> success,
            RpcErrorHandler error,
            Action throwIfCancelRequested,
            Action<float> reportProgress)
        {
            // The handler route copies all four inputs onto the request with the success callback
            // and the resolved error handler. The `_api` route passes the same four inputs first,
            // then the callbacks.
            return InsertAchievementLogic != null ? InsertAchievementLogic(
                new InsertAchievementRequest() {
                    UserId = userId,
                    CharacterId = characterId,
                    GoogleAchievementKey = googleAchievementKey,
                    GoogleAchievementId = googleAchievementId,
                    Success = success,
                    Error = error ?? ErrorHandler,
                } // new InsertAchievementRequest()
            ) // == InsertAchievementLogic ==
            : _api.InsertAchievement(
                userId,
                characterId,
                googleAchievementKey,
                googleAchievementId,
                success,
                error ?? ErrorHandler,
                throwIfCancelRequested,
                reportProgress);
        }
    
        // ========================================== InsertAchievement
        // JoinGuild ==================================================
    
        /// <summary>
        /// Dummy processing delegate for JoinGuild
        /// </summary>
        public Func<JoinGuildRequest, IEnumerator> JoinGuildLogic { get; set; }
    
        /// <summary>
        /// Takes characterId first and guildId second. KickMember takes guildId first, so callers
        /// must match each signature's order.
        /// </summary>
        public IEnumerator JoinGuild(
            int characterId,
            int guildId,
            Action<JoinGuildResponse> success) {
            return JoinGuild(characterId,guildId,success,null,null,null);
        }
    
        /// <summary>
        /// Full form for JoinGuild. Both ids are kept in the characterId, guildId order on each
        /// route.
        /// </summary>
        public IEnumerator JoinGuild(
            int characterId,
            int guildId,
            Action<JoinGuildResponse> success,
            RpcErrorHandler error,
            Action throwIfCancelRequested,
            Action<float> reportProgress)
        {
            // Example: JoinGuild(15, 40, cb) without a handler calls _api.JoinGuild(15, 40, cb,
            // ErrorHandler, null, null). With a handler, the request gets CharacterId 15 and
            // GuildId 40.
            return JoinGuildLogic != null ? JoinGuildLogic(
                new JoinGuildRequest() {
                    CharacterId = characterId,
                    GuildId = guildId,
                    Success = success,
                    Error = error ?? ErrorHandler,
                } // new JoinGuildRequest()
            ) // == JoinGuildLogic ==
            : _api.JoinGuild(
                characterId,
                guildId,
                success,
                error ?? ErrorHandler,
                throwIfCancelRequested,
                reportProgress);
        }
    
        // ================================================== JoinGuild
        // KickMember =================================================
    
        /// <summary>
        /// Dummy processing delegate for KickMember
        /// </summary>
        public Func<KickMemberRequest, IEnumerator> KickMemberLogic { get; set; }
    
        /// <summary>
        /// Takes three ints: the guild id, the acting character id and the kicked character id, in
        /// that order.
        /// </summary>
        public IEnumerator KickMember(
            int guildId,
            int characterId,
            int kickedCharacterId,
            Action<KickMemberResponse> success) {
            // Forwards to the seven-parameter overload, passing null for the error handler, the
            // cancellation check and the progress reporter.
            return KickMember(guildId,characterId,kickedCharacterId,success,null,null,null);
        }
    }
}
