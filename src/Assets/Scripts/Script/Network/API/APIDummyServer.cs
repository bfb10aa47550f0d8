/*
 * Routes API calls either to a replaceable per-call hook or to the wrapped _api object, so a test
 * or offline setup can replace one endpoint's behaviour while the other calls still reach _api.
 * Most endpoints expose a public Func property that holds the hook, a short overload that passes
 * null for error, cancellation and progress, and a full overload that checks the hook when it is
 * called. When the hook is set, the arguments, the success callback and the resolved error handler
 * are packed into a request object, and the hook's IEnumerator is returned. Otherwise every
 * argument goes straight to the matching _api method, in the same order. On both paths a null
 * error handler is replaced by ErrorHandler.
 */
using System;
using System.Collections;

using UnityEngine;

namespace Solleren.Eagle.Network
{
    public partial class APIDummyServer : APIInterface
    {
#region KickMember
        /// <summary>
        /// When KickMemberLogic is set, the request carries GuildId, CharacterId and
        /// KickedCharacterId plus both callbacks. throwIfCancelRequested and reportProgress are not
        /// put into the request, so they only reach _api on the forwarding path.
        /// </summary>
        public IEnumerator KickMember(int guildId, int characterId, int kickedCharacterId, Action<KickMemberResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            // The hook is read on every call, so assigning or clearing it between calls changes
            // the routing at once. Setting it back to null restores plain forwarding to _api.
            if (KickMemberLogic != null)
            {
                // The hook function is invoked right here, synchronously, when KickMember is
                // called. Only the IEnumerator it returns is left for the caller to iterate.
                return KickMemberLogic(new KickMemberRequest() { GuildId = guildId, CharacterId = characterId, KickedCharacterId = kickedCharacterId, Success = success, Error = error ?? ErrorHandler });
            }
            else
            {
                // Forwarding keeps the argument order unchanged. For example, KickMember(3, 10,
                // 11, cb, null, c, p) becomes _api.KickMember(3, 10, 11, cb, ErrorHandler, c, p),
                // and its IEnumerator is returned as is.
                return _api.KickMember(guildId, characterId, kickedCharacterId, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
            }
        }
        #endregion

#region LastEnabledCourse
        /// <summary>
        /// Hook for LastEnabledCourse. Assign a function that takes the packed request and returns
        /// an IEnumerator to replace the _api call, or leave it null to forward.
        /// </summary>
        public Func<LastEnabledCourseRequest, IEnumerator> LastEnabledCourseLogic { get; set; }

        /// <summary>
        /// This convenience overload fixes error, cancellation and progress to null. As a result,
        /// ErrorHandler is always the error handler here, and on the forwarding path _api gets no
        /// cancel check and no progress reporter.
        /// </summary>
        public IEnumerator LastEnabledCourse(int characterId, Action<LastEnabledCourseResponse> success)
                                             { return this.LastEnabledCourse(characterId, success, null, null, null);}
        public IEnumerator LastEnabledCourse(int characterId, Action<LastEnabledCourseResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (LastEnabledCourseLogic != null)
            {
                // The error handler is resolved before the request is built. A hook therefore
                // receives ErrorHandler, not null, whenever the caller passed no handler.
                return LastEnabledCourseLogic(new LastEnabledCourseRequest() { CharacterId = characterId, Success = success, Error = error ?? ErrorHandler });
            }
            else
            {
                // On this forwarding path the result is exactly what _api.LastEnabledCourse
                // returns, with nothing wrapped around it.
                return _api.LastEnabledCourse(characterId, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
            }
        }
        #endregion

#region LastGuildMessage
        /// <summary>
        /// Hook for LastGuildMessage. Its request identifies both the guild and the character.
        /// </summary>
        public Func<LastGuildMessageRequest, IEnumerator> LastGuildMessageLogic { get; set; }

        public IEnumerator LastGuildMessage(int guildId, int characterId, Action<LastGuildMessageResponse> success)
                                             { return this.LastGuildMessage(guildId, characterId, success, null, null, null);}
        public IEnumerator LastGuildMessage(int guildId, int characterId, Action<LastGuildMessageResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (LastGuildMessageLogic != null)
            {
                // Worked example: with the hook set, LastGuildMessage(5, 9, cb) builds a request
                // with GuildId 5, CharacterId 9, Success cb and Error ErrorHandler. _api is not
                // touched.
                return LastGuildMessageLogic(new LastGuildMessageRequest() { GuildId = guildId, CharacterId = characterId, Success = success, Error = error ?? ErrorHandler });
            }
            else
            {
                return _api.LastGuildMessage(guildId, characterId, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
            }
        }
        #endregion

#region LastOwnGuildMessage
        /// <summary>
        /// Hook for LastOwnGuildMessage. Unlike LastGuildMessage it takes no guild id, so its
        /// request has only CharacterId and the callbacks.
        /// </summary>
        public Func<LastOwnGuildMessageRequest, IEnumerator> LastOwnGuildMessageLogic { get; set; }

        public IEnumerator LastOwnGuildMessage(int characterId, Action<LastOwnGuildMessageResponse> success)
                                             { return this.LastOwnGuildMessage(characterId, success, null, null, null);}
        public IEnumerator LastOwnGuildMessage(int characterId, Action<LastOwnGuildMessageResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (LastOwnGuildMessageLogic != null)
            {
                // Success is the caller's own callback. Nothing in this method invokes it; whether
                // and when it runs is up to the hook.
                return LastOwnGuildMessageLogic(new LastOwnGuildMessageRequest() { CharacterId = characterId, Success = success, Error = error ?? ErrorHandler });
            }
            else
            {
                return _api.LastOwnGuildMessage(characterId, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
            }
        }
        #endregion

#region ListAvatarCustomizeByAttachPoint
        /// <summary>
        /// Hook for ListAvatarCustomizeByAttachPoint. Its request pairs a character id with an
        /// attach point.
        /// </summary>
        public Func<ListAvatarCustomizeByAttachPointRequest, IEnumerator> ListAvatarCustomizeByAttachPointLogic { get; set; }

        public IEnumerator ListAvatarCustomizeByAttachPoint(int characterId, int attachPoint, Action<ListAvatarCustomizeByAttachPointResponse> success)
                                             { return this.ListAvatarCustomizeByAttachPoint(characterId, attachPoint, success, null, null, null);}
        public IEnumerator ListAvatarCustomizeByAttachPoint(int characterId, int attachPoint, Action<ListAvatarCustomizeByAttachPointResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (ListAvatarCustomizeByAttachPointLogic != null)
            {
                // attachPoint is copied as given with no range check here. Any int, including a
                // negative one, reaches the hook or _api unchanged.
                return ListAvatarCustomizeByAttachPointLogic(new ListAvatarCustomizeByAttachPointRequest() { CharacterId = characterId, AttachPoint = attachPoint, Success = success, Error = error ?? ErrorHandler });
            }
            else
            {
                return _api.ListAvatarCustomizeByAttachPoint(characterId, attachPoint, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
            }
        }
        #endregion

#region ListBillings
        /// <summary>
        /// Hook for ListBillings. Its request carries CharacterId and StoreType.
        /// </summary>
        public Func<ListBillingsRequest, IEnumerator> ListBillingsLogic { get; set; }

        public IEnumerator ListBillings(int characterId, int storeType, Action<ListBillingsResponse> success)
                                             { return this.ListBillings(characterId, storeType, success, null, null, null);}
        public IEnumerator ListBillings(int characterId, int storeType, Action<ListBillingsResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (ListBillingsLogic != null)
            {
                // StoreType is passed through as a raw int. Any interpretation of its values
                // belongs to the hook or to _api.
                return ListBillingsLogic(new ListBillingsRequest() { CharacterId = characterId, StoreType = storeType, Success = success, Error = error ?? ErrorHandler });
            }
            else
            {
                return _api.ListBillings(characterId, storeType, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
            }
        }
        #endregion

#region ListCharacterEquipment
        /// <summary>
        /// Hook for ListCharacterEquipment. It follows the same check-then-forward pattern as the
        /// other single-id endpoints.
        /// </summary>
        public Func<ListCharacterEquipmentRequest, IEnumerator> ListCharacterEquipmentLogic { get; set; }

        public IEnumerator ListCharacterEquipment(int characterId, Action<ListCharacterEquipmentResponse> success)
                                             { return this.ListCharacterEquipment(characterId, success, null, null, null);}
        public IEnumerator ListCharacterEquipment(int characterId, Action<ListCharacterEquipmentResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (ListCharacterEquipmentLogic != null)
            {
                // The request object is newly created on each call. A hook that stores it will not
                // see it changed by later calls.
                return ListCharacterEquipmentLogic(new ListCharacterEquipmentRequest() { CharacterId = characterId, Success = success, Error = error ?? ErrorHandler });
            }
            else
            {
                return _api.ListCharacterEquipment(characterId, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
            }
        }
        #endregion

#region ListCharacterItems
        /// <summary>
        /// Hook for ListCharacterItems. Its request has only CharacterId and the callbacks.
        /// </summary>
        public Func<ListCharacterItemsRequest, IEnumerator> ListCharacterItemsLogic { get; set; }

        public IEnumerator ListCharacterItems(int characterId, Action<ListCharacterItemsResponse> success)
                                             { return this.ListCharacterItems(characterId, success, null, null, null);}
        public IEnumerator ListCharacterItems(int characterId, Action<ListCharacterItemsResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (ListCharacterItemsLogic != null)
            {
                return ListCharacterItemsLogic(new ListCharacterItemsRequest() { CharacterId = characterId, Success = success, Error = error ?? ErrorHandler });
            }
            else
            {
                return _api.ListCharacterItems(characterId, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
            }
        }
        #endregion

#region ListEnabledFeatures
        /// <summary>
        /// Hook for ListEnabledFeatures. This is the only endpoint here that takes no id at all.
        /// </summary>
        public Func<ListEnabledFeaturesRequest, IEnumerator> ListEnabledFeaturesLogic { get; set; }

        /// <summary>
        /// Only the success callback is supplied. The request built for the hook therefore carries
        /// nothing but Success and the resolved Error.
        /// </summary>
        public IEnumerator ListEnabledFeatures(Action<ListEnabledFeaturesResponse> success)
                                             { return this.ListEnabledFeatures(success, null, null, null);}
        public IEnumerator ListEnabledFeatures(Action<ListEnabledFeaturesResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (ListEnabledFeaturesLogic != null)
            {
                // Because there are no identifying fields, a hook for this endpoint can only tell
                // calls apart by when they happen.
                return ListEnabledFeaturesLogic(new ListEnabledFeaturesRequest() { Success = success, Error = error ?? ErrorHandler });
            }
            else
            {
                return _api.ListEnabledFeatures(success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
            }
        }
        #endregion

#region ListEquipmentByAttachPoint
        /// <summary>
        /// Hook for ListEquipmentByAttachPoint. It has the same (characterId, attachPoint) shape as
        /// ListAvatarCustomizeByAttachPoint, but its request type is separate.
        /// </summary>
        public Func<ListEquipmentByAttachPointRequest, IEnumerator> ListEquipmentByAttachPointLogic { get; set; }

        public IEnumerator ListEquipmentByAttachPoint(int characterId, int attachPoint, Action<ListEquipmentByAttachPointResponse> success)
                                             { return this.ListEquipmentByAttachPoint(characterId, attachPoint, success, null, null, null);}
        public IEnumerator ListEquipmentByAttachPoint(int characterId, int attachPoint, Action<ListEquipmentByAttachPointResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (ListEquipmentByAttachPointLogic != null)
            {
                return ListEquipmentByAttachPointLogic(new ListEquipmentByAttachPointRequest() { CharacterId = characterId, AttachPoint = attachPoint, Success = success, Error = error ?? ErrorHandler });
            }
            else
            {
                return _api.ListEquipmentByAttachPoint(characterId, attachPoint, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
            }
        }
        #endregion

#region ListGachaLog
        /// <summary>
        /// Hook for ListGachaLog. Here the page is a plain int, not the nullable page used by the
        /// message and present listings.
        /// </summary>
        public Func<ListGachaLogRequest, IEnumerator> ListGachaLogLogic { get; set; }

        /// <summary>
        /// The short overload still requires a page number, because the parameter cannot be null
        /// for this endpoint.
        /// </summary>
        public IEnumerator ListGachaLog(int characterId, int page, Action<ListGachaLogResponse> success)
                                             { return this.ListGachaLog(characterId, page, success, null, null, null);}
        public IEnumerator ListGachaLog(int characterId, int page, Action<ListGachaLogResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (ListGachaLogLogic != null)
            {
                // Example: with the hook set, ListGachaLog(7, 2, cb) yields a request with
                // CharacterId 7, Page 2, Success cb and Error ErrorHandler.
                return ListGachaLogLogic(new ListGachaLogRequest() { CharacterId = characterId, Page = page, Success = success, Error = error ?? ErrorHandler });
            }
            else
            {
                return _api.ListGachaLog(characterId, page, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
            }
        }
        #endregion

#region ListGuildInvitations
        /// <summary>
        /// Hook for ListGuildInvitations. It is keyed by the character, not by a guild.
        /// </summary>
        public Func<ListGuildInvitationsRequest, IEnumerator> ListGuildInvitationsLogic { get; set; }

        public IEnumerator ListGuildInvitations(int characterId, Action<ListGuildInvitationsResponse> success)
                                             { return this.ListGuildInvitations(characterId, success, null, null, null);}
        public IEnumerator ListGuildInvitations(int characterId, Action<ListGuildInvitationsResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (ListGuildInvitationsLogic != null)
            {
                return ListGuildInvitationsLogic(new ListGuildInvitationsRequest() { CharacterId = characterId, Success = success, Error = error ?? ErrorHandler });
            }
            else
            {
                return _api.ListGuildInvitations(characterId, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
            }
        }
        #endregion

#region ListGuildMembers
        /// <summary>
        /// Hook for ListGuildMembers. Its request is keyed only by GuildId, with no character id.
        /// </summary>
        public Func<ListGuildMembersRequest, IEnumerator> ListGuildMembersLogic { get; set; }

        public IEnumerator ListGuildMembers(int guildId, Action<ListGuildMembersResponse> success)
                                             { return this.ListGuildMembers(guildId, success, null, null, null);}
        public IEnumerator ListGuildMembers(int guildId, Action<ListGuildMembersResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (ListGuildMembersLogic != null)
            {
                // Only GuildId is copied into the request. The hook cannot know which character
                // asked unless it tracks that itself.
                return ListGuildMembersLogic(new ListGuildMembersRequest() { GuildId = guildId, Success = success, Error = error ?? ErrorHandler });
            }
            else
            {
                return _api.ListGuildMembers(guildId, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
            }
        }
        #endregion

#region ListGuildMessages
        /// <summary>
        /// Hook for ListGuildMessages. Its request carries a guild, a character and an optional
        /// page.
        /// </summary>
        public Func<ListGuildMessagesRequest, IEnumerator> ListGuildMessagesLogic { get; set; }

        /// <summary>
        /// page is int?, so callers may pass null. That null is kept as null all the way to the
        /// hook or to _api; no default page is substituted here.
        /// </summary>
        public IEnumerator ListGuildMessages(int guildId, int characterId, int? page, Action<ListGuildMessagesResponse> success)
                                             { return this.ListGuildMessages(guildId, characterId, page, success, null, null, null);}
        public IEnumerator ListGuildMessages(int guildId, int characterId, int? page, Action<ListGuildMessagesResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (ListGuildMessagesLogic != null)
            {
                // Example: ListGuildMessages(4, 8, null, cb) with the hook set gives a request
                // with GuildId 4, CharacterId 8, Page null and Error ErrorHandler.
                return ListGuildMessagesLogic(new ListGuildMessagesRequest() { GuildId = guildId, CharacterId = characterId, Page = page, Success = success, Error = error ?? ErrorHandler });
            }
            else
            {
                // The nullable page is forwarded unchanged. Any choice of a default page when it
                // is null happens inside _api, not here.
                return _api.ListGuildMessages(guildId, characterId, page, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
            }
        }
        #endregion

#region ListGuildRequests
        /// <summary>
        /// Hook for ListGuildRequests. Its request carries both a guild id and a character id.
        /// </summary>
        public Func<ListGuildRequestsRequest, IEnumerator> ListGuildRequestsLogic { get; set; }

        public IEnumerator ListGuildRequests(int guildId, int characterId, Action<ListGuildRequestsResponse> success)
                                             { return this.ListGuildRequests(guildId, characterId, success, null, null, null);}
        public IEnumerator ListGuildRequests(int guildId, int characterId, Action<ListGuildRequestsResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (ListGuildRequestsLogic != null)
            {
                return ListGuildRequestsLogic(new ListGuildRequestsRequest() { GuildId = guildId, CharacterId = characterId, Success = success, Error = error ?? ErrorHandler });
            }
            else
            {
                return _api.ListGuildRequests(guildId, characterId, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
            }
        }
        #endregion

#region ListInvitableCharacters
        /// <summary>
        /// Hook for ListInvitableCharacters. Its request has only CharacterId.
        /// </summary>
        public Func<ListInvitableCharactersRequest, IEnumerator> ListInvitableCharactersLogic { get; set; }

        public IEnumerator ListInvitableCharacters(int characterId, Action<ListInvitableCharactersResponse> success)
                                             { return this.ListInvitableCharacters(characterId, success, null, null, null);}
        public IEnumerator ListInvitableCharacters(int characterId, Action<ListInvitableCharactersResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (ListInvitableCharactersLogic != null)
            {
                return ListInvitableCharactersLogic(new ListInvitableCharactersRequest() { CharacterId = characterId, Success = success, Error = error ?? ErrorHandler });
            }
            else
            {
                return _api.ListInvitableCharacters(characterId, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
            }
        }
        #endregion

#region ListNightmareStageRanking
        /// <summary>
        /// Hook for ListNightmareStageRanking. Its request carries a stage code and a starting rank
        /// as well as the character.
        /// </summary>
        public Func<ListNightmareStageRankingRequest, IEnumerator> ListNightmareStageRankingLogic { get; set; }

        /// <summary>
        /// startingRank is passed on without any check. Paging through rankings is the caller's
        /// job: it calls again with a different starting rank.
        /// </summary>
        public IEnumerator ListNightmareStageRanking(int characterId, int nightmareStageCode, int startingRank, Action<ListNightmareStageRankingResponse> success)
                                             { return this.ListNightmareStageRanking(characterId, nightmareStageCode, startingRank, success, null, null, null);}
        public IEnumerator ListNightmareStageRanking(int characterId, int nightmareStageCode, int startingRank, Action<ListNightmareStageRankingResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (ListNightmareStageRankingLogic != null)
            {
                // All three ints are copied one-to-one. For example, (1, 20, 51) becomes
                // CharacterId 1, NightmareStageCode 20 and StartingRank 51.
                return ListNightmareStageRankingLogic(new ListNightmareStageRankingRequest() { CharacterId = characterId, NightmareStageCode = nightmareStageCode, StartingRank = startingRank, Success = success, Error = error ?? ErrorHandler });
            }
            else
            {
                return _api.ListNightmareStageRanking(characterId, nightmareStageCode, startingRank, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
            }
        }
        #endregion

#region ListOwnGuildMessages
        /// <summary>
        /// Hook for ListOwnGuildMessages. It is the guild-free counterpart of ListGuildMessages and
        /// also takes a nullable page.
        /// </summary>
        public Func<ListOwnGuildMessagesRequest, IEnumerator> ListOwnGuildMessagesLogic { get; set; }

        /// <summary>
        /// As with ListGuildMessages, a null page is allowed and is passed on as null.
        /// </summary>
        public IEnumerator ListOwnGuildMessages(int characterId, int? page, Action<ListOwnGuildMessagesResponse> success)
                                             { return this.ListOwnGuildMessages(characterId, page, success, null, null, null);}
        public IEnumerator ListOwnGuildMessages(int characterId, int? page, Action<ListOwnGuildMessagesResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (ListOwnGuildMessagesLogic != null)
            {
                return ListOwnGuildMessagesLogic(new ListOwnGuildMessagesRequest() { CharacterId = characterId, Page = page, Success = success, Error = error ?? ErrorHandler });
            }
            else
            {
                return _api.ListOwnGuildMessages(characterId, page, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
            }
        }
        #endregion

#region ListPresentItems
        /// <summary>
        /// Hook for ListPresentItems. Its request carries CharacterId and a nullable Page.
        /// </summary>
        public Func<ListPresentItemsRequest, IEnumerator> ListPresentItemsLogic { get; set; }

        public IEnumerator ListPresentItems(int characterId, int? page, Action<ListPresentItemsResponse> success)
                                             { return this.ListPresentItems(characterId, page, success, null, null, null);}
        public IEnumerator ListPresentItems(int characterId, int? page, Action<ListPresentItemsResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (ListPresentItemsLogic != null)
            {
                // Page keeps its nullability in the request, so a hook must handle both null and a
                // number.
                return ListPresentItemsLogic(new ListPresentItemsRequest() { CharacterId = characterId, Page = page, Success = success, Error = error ?? ErrorHandler });
            }
            else
            {
                return _api.ListPresentItems(characterId, page, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
            }
        }
        #endregion

#region ListRanking
        /// <summary>
        /// Hook for ListRanking. At four ints, this request has the most ids of any endpoint shown.
        /// </summary>
        public Func<ListRankingRequest, IEnumerator> ListRankingLogic { get; set; }

        /// <summary>
        /// The order is characterId, rankingType, rankingGroupType, startingRank. Swapping the two
        /// type ints would still compile, because all four parameters are int.
        /// </summary>
        public IEnumerator ListRanking(int characterId, int rankingType, int rankingGroupType, int startingRank, Action<ListRankingResponse> success)
                                             { return this.ListRanking(characterId, rankingType, rankingGroupType, startingRank, success, null, null, null);}
        public IEnumerator ListRanking(int characterId, int rankingType, int rankingGroupType, int startingRank, Action<ListRankingResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (ListRankingLogic != null)
            {
                // Each int lands in the property of the same name. For example, (2, 1, 3, 11)
                // gives RankingType 1, RankingGroupType 3 and StartingRank 11.
                return ListRankingLogic(new ListRankingRequest() { CharacterId = characterId, RankingType = rankingType, RankingGroupType = rankingGroupType, StartingRank = startingRank, Success = success, Error = error ?? ErrorHandler });
            }
            else
            {
                // _api receives the four ints in the same positional order as this method's
                // parameters.
                return _api.ListRanking(characterId, rankingType, rankingGroupType, startingRank, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
            }
        }
        #endregion

#region ListRankingHistory
        /// <summary>
        /// Hook for ListRankingHistory. Its request has only CharacterId.
        /// </summary>
        public Func<ListRankingHistoryRequest, IEnumerator> ListRankingHistoryLogic { get; set; }

        public IEnumerator ListRankingHistory(int characterId, Action<ListRankingHistoryResponse> success)
                                             { return this.ListRankingHistory(characterId, success, null, null, null);}
        public IEnumerator ListRankingHistory(int characterId, Action<ListRankingHistoryResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (ListRankingHistoryLogic != null)
            {
                return ListRankingHistoryLogic(new ListRankingHistoryRequest() { CharacterId = characterId, Success = success, Error = error ?? ErrorHandler });
            }
            else
            {
                return _api.ListRankingHistory(characterId, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
            }
        }
        #endregion

#region ListReplayBattleRanking
        /// <summary>
        /// Hook for ListReplayBattleRanking. Its request carries a character and a starting rank,
        /// with no ranking type.
        /// </summary>
        public Func<ListReplayBattleRankingRequest, IEnumerator> ListReplayBattleRankingLogic { get; set; }

        public IEnumerator ListReplayBattleRanking(int characterId, int startingRank, Action<ListReplayBattleRankingResponse> success)
                                             { return this.ListReplayBattleRanking(characterId, startingRank, success, null, null, null);}
        public IEnumerator ListReplayBattleRanking(int characterId, int startingRank, Action<ListReplayBattleRankingResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (ListReplayBattleRankingLogic != null)
            {
                // StartingRank is copied exactly as given, with no offset or minimum applied.
                return ListReplayBattleRankingLogic(new ListReplayBattleRankingRequest() { CharacterId = characterId, StartingRank = startingRank, Success = success, Error = error ?? ErrorHandler });
            }
            else
            {
                return _api.ListReplayBattleRanking(characterId, startingRank, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
            }
        }
        #endregion

#region ListTournamentRankings
        /// <summary>
        /// Hook for ListTournamentRankings. Its request carries an event code and a point type.
        /// </summary>
        public Func<ListTournamentRankingsRequest, IEnumerator> ListTournamentRankingsLogic { get; set; }

        public IEnumerator ListTournamentRankings(int characterId, int eventCode, int pointType, Action<ListTournamentRankingsResponse> success)
                                             { return this.ListTournamentRankings(characterId, eventCode, pointType, success, null, null, null);}
        public IEnumerator ListTournamentRankings(int characterId, int eventCode, int pointType, Action<ListTournamentRankingsResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (ListTournamentRankingsLogic != null)
            {
                // eventCode and pointType are forwarded as raw ints. This layer never reads them.
                return ListTournamentRankingsLogic(new ListTournamentRankingsRequest() { CharacterId = characterId, EventCode = eventCode, PointType = pointType, Success = success, Error = error ?? ErrorHandler });
            }
            else
            {
                return _api.ListTournamentRankings(characterId, eventCode, pointType, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
            }
        }
        #endregion

#region ListTradeShopLog
        /// <summary>
        /// Hook for ListTradeShopLog. Unlike ListGachaLog, this log listing takes no page.
        /// </summary>
        public Func<ListTradeShopLogRequest, IEnumerator> ListTradeShopLogLogic { get; set; }

        public IEnumerator ListTradeShopLog(int characterId, Action<ListTradeShopLogResponse> success)
                                             { return this.ListTradeShopLog(characterId, success, null, null, null);}
        public IEnumerator ListTradeShopLog(int characterId, Action<ListTradeShopLogResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (ListTradeShopLogLogic != null)
            {
                return ListTradeShopLogLogic(new ListTradeShopLogRequest() { CharacterId = characterId, Success = success, Error = error ?? ErrorHandler });
            }
            else
            {
                return _api.ListTradeShopLog(characterId, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
            }
        }
        #endregion

#region ListTransferableGuilds
        /// <summary>
        /// Hook for ListTransferableGuilds. It is keyed by the character.
        /// </summary>
        public Func<ListTransferableGuildsRequest, IEnumerator> ListTransferableGuildsLogic { get; set; }

        public IEnumerator ListTransferableGuilds(int characterId, Action<ListTransferableGuildsResponse> success)
                                             { return this.ListTransferableGuilds(characterId, success, null, null, null);}
        public IEnumerator ListTransferableGuilds(int characterId, Action<ListTransferableGuildsResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (ListTransferableGuildsLogic != null)
            {
                return ListTransferableGuildsLogic(new ListTransferableGuildsRequest() { CharacterId = characterId, Success = success, Error = error ?? ErrorHandler });
            }
            else
            {
                return _api.ListTransferableGuilds(characterId, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
            }
        }
        #endregion

#region LockHole
        /// <summary>
        /// Hook for LockHole. Its request pairs the character with MasterHoleCode.
        /// </summary>
        public Func<LockHoleRequest, IEnumerator> LockHoleLogic { get; set; }

        public IEnumerator LockHole(int characterId, int masterHoleCode, Action<LockHoleResponse> success)
                                             { return this.LockHole(characterId, masterHoleCode, success, null, null, null);}
        public IEnumerator LockHole(int characterId, int masterHoleCode, Action<LockHoleResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (LockHoleLogic != null)
            {
                // A hook that replaces this call takes over its whole effect: nothing reaches _api
                // while LockHoleLogic is set.
                return LockHoleLogic(new LockHoleRequest() { CharacterId = characterId, MasterHoleCode = masterHoleCode, Success = success, Error = error ?? ErrorHandler });
            }
            else
            {
                return _api.LockHole(characterId, masterHoleCode, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
            }
        }
        #endregion

#region LoginBonus
        /// <summary>
        /// Hook for LoginBonus. Its request has only CharacterId.
        /// </summary>
        public Func<LoginBonusRequest, IEnumerator> LoginBonusLogic { get; set; }

        public IEnumerator LoginBonus(int characterId, Action<LoginBonusResponse> success)
                                             { return this.LoginBonus(characterId, success, null, null, null);}
        public IEnumerator LoginBonus(int characterId, Action<LoginBonusResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (LoginBonusLogic != null)
            {
                return LoginBonusLogic(new LoginBonusRequest() { CharacterId = characterId, Success = success, Error = error ?? ErrorHandler });
            }
            else
            {
                return _api.LoginBonus(characterId, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
            }
        }
        #endregion

#region LoginLogin
        /// <summary>
        /// Hook for LoginLogin. This is the only endpoint shown whose inputs are all strings.
        /// </summary>
        public Func<LoginLoginRequest, IEnumerator> LoginLoginLogic { get; set; }

        /// <summary>
        /// loginId, version, baseLogin and deviceInfo are taken as they are. No null or empty check
        /// happens in either overload.
        /// </summary>
        public IEnumerator LoginLogin(string loginId, string version, string baseLogin, string deviceInfo, Action<LoginLoginResponse> success)
                                             { return this.LoginLogin(loginId, version, baseLogin, deviceInfo, success, null, null, null);}
        public IEnumerator LoginLogin(string loginId, string version, string baseLogin, string deviceInfo, Action<LoginLoginResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (LoginLoginLogic != null)
            {
                // The four strings are placed into the request by reference. A hook receives
                // exactly what the caller passed, null included.
                return LoginLoginLogic(new LoginLoginRequest() { LoginId = loginId, Version = version, BaseLogin = baseLogin, DeviceInfo = deviceInfo, Success = success, Error = error ?? ErrorHandler });
            }
            else
            {
                // On the forwarding path the strings reach _api.LoginLogin in the same order, with
                // the resolved error handler.
                return _api.LoginLogin(loginId, version, baseLogin, deviceInfo, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
            }
        }
        #endregion

#region MatchingReplayBattleSecondSeason
        /// <summary>
        /// Hook for MatchingReplayBattleSecondSeason. Its request has only CharacterId.
        /// </summary>
        public Func<MatchingReplayBattleSecondSeasonRequest, IEnumerator> MatchingReplayBattleSecondSeasonLogic { get; set; }

        public IEnumerator MatchingReplayBattleSecondSeason(int characterId, Action<MatchingReplayBattleSecondSeasonResponse> success)
                                             { return this.MatchingReplayBattleSecondSeason(characterId, success, null, null, null);}
        public IEnumerator MatchingReplayBattleSecondSeason(int characterId, Action<MatchingReplayBattleSecondSeasonResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (MatchingReplayBattleSecondSeasonLogic != null)
            {
                return MatchingReplayBattleSecondSeasonLogic(new MatchingReplayBattleSecondSeasonRequest() { CharacterId = characterId, Success = success, Error = error ?? ErrorHandler });
            }
            else
            {
                return _api.MatchingReplayBattleSecondSeason(characterId, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
            }
        }
        #endregion

#region Monitorid
        /// <summary>
        /// Hook for Monitorid. Unlike the other endpoints, its request is keyed by a user id, not a
        /// character id.
        /// </summary>
        public Func<MonitoridRequest, IEnumerator> MonitoridLogic { get; set; }

        /// <summary>
        /// Delegates to the full Monitorid overload, passing null for error, cancellation and
        /// progress, as the other short overloads do.
        /// </summary>
        public IEnumerator Monitorid(int userId, Action<MonitoridResponse> success)
                                             { return this.Monitorid(userId, success, null, null, null);}
        #endregion
    }
}
