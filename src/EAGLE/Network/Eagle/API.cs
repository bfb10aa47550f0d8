/*
 * Wraps a set of server endpoints as Unity coroutines. Each call posts a small JSON body and turns
 * the JSON reply into a typed response object. The short overloads only forward to the full ones
 * with a null error handler and no cancellation or progress callbacks. Each full overload builds a
 * JsonData argument object and enumerates PostTextFromWww, re-yielding its items. It captures the
 * reply or the error text into locals through two lambdas, then sends the error text to an error
 * handler or hands the reply to ParseResponse with a mapping lambda. They share BaseUrl,
 * ErrorHandler, DefaultErrorMessage and RESTART from the partial class. Because these are iterator
 * methods, nothing is posted until the returned enumerator is advanced, for example by
 * StartCoroutine.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using LitJson;
using Solleren.Eagle.Network;
using UnityEngine;

namespace Solleren.Eagle.Network
{
	public partial class API : Solleren.Eagle.Network.APIInterface
	{
		#region ListInvitableCharacters
		
		/// <summary>
		/// Full form of the invitable-characters request. A null error handler is allowed and is
		/// replaced by the class-wide ErrorHandler once the request has finished. The cancellation
		/// and progress callbacks are optional and are passed to PostTextFromWww without change.
		/// </summary>
		public IEnumerator ListInvitableCharacters(int characterId, Action<ListInvitableCharactersResponse> success, RpcErrorHandler error, Action throwIfCancelRequested = null, Action<float> reportProgress = null)
		{
			
			// Joined directly to BaseUrl with no separator added, so the leading slash is what
			// separates them. The same string also appears in the debug error text.
			string path = "/guilds_character/invitables";
			JsonData args = new JsonData();
			// The explicit cast wraps the int in a JsonData node, which also makes args an object
			// node. With characterId 42, args.ToJson() gives {"characterId":42}.
			args["characterId"] = (JsonData) characterId;
			
			// Only the two lambdas below write these locals, and they are read only after the
			// enumeration has finished.
			string responseJson = null;
			// A non-null value here selects the error branch whatever responseJson holds.
			string errorText = null;
			
			// PostTextFromWww returns a lazy IEnumerable, so the request is driven by the foreach
			// below. Results come back only through the two lambdas, not through the yielded
			// items.
			IEnumerable w = PostTextFromWww(BaseUrl + path, true, args, throwIfCancelRequested, reportProgress,
			                                (x) => responseJson = x,
			                                (x) => errorText = x);
			// Re-yielding every item nests the request inside this coroutine. The outer runner
			// waits on whatever the request yields, and the code after the loop runs only once the
			// sequence is exhausted.
			foreach (object item in w) {
				yield return item;
			}
			
			// The default is applied after the request, so the same handler reaches both the
			// transport-error branch and ParseResponse.
			if (error == null) {
				error = ErrorHandler;
			}
			
			if (errorText != null) {
				// Transport failures are reported as RESTART with code -1 and a null last
				// argument. In a debug build the message is DefaultErrorMessage + "\n" + the full
				// URL + " " + {"characterId":42} + "\n" + errorText. In a release build it is
				// DefaultErrorMessage alone.
				error(RESTART, -1, DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + BaseUrl+path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
			} else {
				// The call's name, the raw reply, a mapping lambda and both handlers go to
				// ParseResponse. This method never calls success itself; success is only passed
				// on.
				ParseResponse<ListInvitableCharactersResponse>("ListInvitableCharacters", responseJson, //
				                                               jsonData => {
					// The lambda receives the parsed root node. CharacterInfo.CreateList gets
					// whatever GetValueOrDefault returns for characterInfoList, so an absent key
					// is left to CreateList.
					var response = new ListInvitableCharactersResponse() 
					{ CharacterInfoList = CharacterInfo.CreateList(jsonData.GetValueOrDefault("characterInfoList")), };
					return response;
				}, success, error);
			}
		}
		
		#endregion ListInvitableCharacters
		#region ListNightmareStageRanking
		
		/// <summary>
		/// Short form: it forwards with a null error handler, so failures go to ErrorHandler, and
		/// no cancellation or progress callback is given.
		/// </summary>
		public IEnumerator ListNightmareStageRanking(int characterId, int nightmareStageCode, int startingRank, Action<ListNightmareStageRankingResponse> success)
		{
			return ListNightmareStageRanking(characterId, nightmareStageCode, startingRank, success, null);
		}
		
		public IEnumerator ListNightmareStageRanking(int characterId, int nightmareStageCode, int startingRank, Action<ListNightmareStageRankingResponse> success, RpcErrorHandler error, Action throwIfCancelRequested = null, Action<float> reportProgress = null)
		{
			
			// Stage ranking uses the /nightmare path rather than the /ranking paths used by
			// ListRanking and RankingTop.
			string path = "/nightmare/list_stage_ranking";
			JsonData args = new JsonData();
			// All three ints go into the body unconditionally, since none of the parameters is
			// nullable.
			args["characterId"] = (JsonData) characterId;
			args["nightmareStageCode"] = (JsonData) nightmareStageCode;
			args["startingRank"] = (JsonData) startingRank;
			
			string responseJson = null;
			string errorText = null;
			
			IEnumerable w = PostTextFromWww(BaseUrl + path, true, args, throwIfCancelRequested, reportProgress,
			                                (x) => responseJson = x,
			                                (x) => errorText = x);
			foreach (object item in w) {
				yield return item;
			}
			
			if (error == null) {
				error = ErrorHandler;
			}
			
			if (errorText != null) {
				error(RESTART, -1, DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + BaseUrl+path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
			} else {
				ParseResponse<ListNightmareStageRankingResponse>("ListNightmareStageRanking", responseJson, //
				                                                 jsonData => {
					var response = new ListNightmareStageRankingResponse() 
					{ Rankings = NightmareStageRecordInfo.CreateList(jsonData.GetValueOrDefault("rankings")), MyRank = (int? ) jsonData.GetValueOrDefault("myRank"), MaxRank = (int) jsonData.GetValueOrDefault("maxRank"), };
					return response;
				}, success, error);
			}
		}
		
		#endregion ListNightmareStageRanking
		#region ListOwnGuildMessages
		
		/// <summary>
		/// Short form of the guild-message list. The nullable page is forwarded unchanged.
		/// </summary>
		public IEnumerator ListOwnGuildMessages(int characterId, int? page, Action<ListOwnGuildMessagesResponse> success)
		{
			return ListOwnGuildMessages(characterId, page, success, null);
		}
		
		public IEnumerator ListOwnGuildMessages(int characterId, int? page, Action<ListOwnGuildMessagesResponse> success, RpcErrorHandler error, Action throwIfCancelRequested = null, Action<float> reportProgress = null)
		{
			
			// The request is scoped by characterId alone; no guild id is sent.
			string path = "/guildmessages/ownlist";
			JsonData args = new JsonData();
			args["characterId"] = (JsonData) characterId;
			// An absent page leaves the key out of the body rather than sending null. With
			// characterId 7, a null page gives {"characterId":7} and a page of 3 gives
			// {"characterId":7,"page":3}.
			if (page.HasValue) {
				args["page"] = page.HasValue ? (JsonData)page.Value : null;
			}
			
			string responseJson = null;
			string errorText = null;
			
			IEnumerable w = PostTextFromWww(BaseUrl + path, true, args, throwIfCancelRequested, reportProgress,
			                                (x) => responseJson = x,
			                                (x) => errorText = x);
			foreach (object item in w) {
				yield return item;
			}
			
			if (error == null) {
				error = ErrorHandler;
			}
			
			if (errorText != null) {
				error(RESTART, -1, DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + BaseUrl+path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
			} else {
				ParseResponse<ListOwnGuildMessagesResponse>("ListOwnGuildMessages", responseJson, //
				                                            jsonData => {
					var response = new ListOwnGuildMessagesResponse() 
					{ GuildId = (int? ) jsonData.GetValueOrDefault("guildId"), GuildMessages = GuildMessageInfo.CreateList(jsonData.GetValueOrDefault("guildMessages")), Pages = (int) jsonData.GetValueOrDefault("pages"), };
					return response;
				}, success, error);
			}
		}
		
		#endregion ListOwnGuildMessages
		#region ListPresentItems
		
		/// <summary>
		/// Short form of the present-box list, paged the same way as the guild messages.
		/// </summary>
		public IEnumerator ListPresentItems(int characterId, int? page, Action<ListPresentItemsResponse> success)
		{
			return ListPresentItems(characterId, page, success, null);
		}
		
		public IEnumerator ListPresentItems(int characterId, int? page, Action<ListPresentItemsResponse> success, RpcErrorHandler error, Action throwIfCancelRequested = null, Action<float> reportProgress = null)
		{
			
			string path = "/present_box/list";
			JsonData args = new JsonData();
			args["characterId"] = (JsonData) characterId;
			// Same optional-page rule as the guild-message list: without a value the page key is
			// omitted from the body.
			if (page.HasValue) {
				args["page"] = page.HasValue ? (JsonData)page.Value : null;
			}
			
			string responseJson = null;
			string errorText = null;
			
			IEnumerable w = PostTextFromWww(BaseUrl + path, true, args, throwIfCancelRequested, reportProgress,
			                                (x) => responseJson = x,
			                                (x) => errorText = x);
			foreach (object item in w) {
				yield return item;
			}
			
			if (error == null) {
				error = ErrorHandler;
			}
			
			if (errorText != null) {
				error(RESTART, -1, DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + BaseUrl+path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
			} else {
				ParseResponse<ListPresentItemsResponse>("ListPresentItems", responseJson, //
				                                        jsonData => {
					var response = new ListPresentItemsResponse() 
					{ Items = PresentItemInfo.CreateList(jsonData.GetValueOrDefault("items")), AllPresentCount = (int) jsonData.GetValueOrDefault("allPresentCount"), Pages = (int) jsonData.GetValueOrDefault("pages"), };
					return response;
				}, success, error);
			}
		}
		
		#endregion ListPresentItems
		#region ListRanking
		
		/// <summary>
		/// Short form of the general ranking list, with all four ints forwarded unchanged.
		/// </summary>
		public IEnumerator ListRanking(int characterId, int rankingType, int rankingGroupType, int startingRank, Action<ListRankingResponse> success)
		{
			return ListRanking(characterId, rankingType, rankingGroupType, startingRank, success, null);
		}
		
		public IEnumerator ListRanking(int characterId, int rankingType, int rankingGroupType, int startingRank, Action<ListRankingResponse> success, RpcErrorHandler error, Action throwIfCancelRequested = null, Action<float> reportProgress = null)
		{
			
			string path = "/ranking/list";
			JsonData args = new JsonData();
			args["characterId"] = (JsonData) characterId;
			// rankingType and rankingGroupType are sent as raw ints. Their meaning is decided
			// entirely by the server and the callers.
			args["rankingType"] = (JsonData) rankingType;
			args["rankingGroupType"] = (JsonData) rankingGroupType;
			args["startingRank"] = (JsonData) startingRank;
			
			string responseJson = null;
			string errorText = null;
			
			IEnumerable w = PostTextFromWww(BaseUrl + path, true, args, throwIfCancelRequested, reportProgress,
			                                (x) => responseJson = x,
			                                (x) => errorText = x);
			foreach (object item in w) {
				yield return item;
			}
			
			if (error == null) {
				error = ErrorHandler;
			}
			
			if (errorText != null) {
				error(RESTART, -1, DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + BaseUrl+path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
			} else {
				ParseResponse<ListRankingResponse>("ListRanking", responseJson, //
				                                   jsonData => {
					var response = new ListRankingResponse() 
					{ MyRank = RankingEntityInfo.Create(jsonData.GetValueOrDefault("myRank")), Rankings = RankingEntityInfo.CreateList(jsonData.GetValueOrDefault("rankings")), MaxRank = (int) jsonData.GetValueOrDefault("maxRank"), };
					return response;
				}, success, error);
			}
		}
		
		#endregion ListRanking
		#region ListRankingHistory
		
		/// <summary>
		/// Short form of the ranking history.
		/// </summary>
		public IEnumerator ListRankingHistory(int characterId, Action<ListRankingHistoryResponse> success)
		{
			return ListRankingHistory(characterId, success, null);
		}
		
		public IEnumerator ListRankingHistory(int characterId, Action<ListRankingHistoryResponse> success, RpcErrorHandler error, Action throwIfCancelRequested = null, Action<float> reportProgress = null)
		{
			
			// History is served under the /replaybattle/secondseason prefix, shared with the
			// replay-battle list and matching calls below.
			string path = "/replaybattle/secondseason/history";
			JsonData args = new JsonData();
			args["characterId"] = (JsonData) characterId;
			
			string responseJson = null;
			string errorText = null;
			
			IEnumerable w = PostTextFromWww(BaseUrl + path, true, args, throwIfCancelRequested, reportProgress,
			                                (x) => responseJson = x,
			                                (x) => errorText = x);
			foreach (object item in w) {
				yield return item;
			}
			
			if (error == null) {
				error = ErrorHandler;
			}
			
			if (errorText != null) {
				error(RESTART, -1, DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + BaseUrl+path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
			} else {
				ParseResponse<ListRankingHistoryResponse>("ListRankingHistory", responseJson, //
				                                          jsonData => {
					var response = new ListRankingHistoryResponse() 
					{ Week = ChartPointInfo.CreateList(jsonData.GetValueOrDefault("week")), Period = ChartPointInfo.CreateList(jsonData.GetValueOrDefault("period")), };
					return response;
				}, success, error);
			}
		}
		
		#endregion ListRankingHistory
		#region ListReplayBattleRanking
		
		/// <summary>
		/// Short form of the replay-battle ranking list.
		/// </summary>
		public IEnumerator ListReplayBattleRanking(int characterId, int startingRank, Action<ListReplayBattleRankingResponse> success)
		{
			return ListReplayBattleRanking(characterId, startingRank, success, null);
		}
		
		public IEnumerator ListReplayBattleRanking(int characterId, int startingRank, Action<ListReplayBattleRankingResponse> success, RpcErrorHandler error, Action throwIfCancelRequested = null, Action<float> reportProgress = null)
		{
			
			string path = "/replaybattle/secondseason/list";
			JsonData args = new JsonData();
			args["characterId"] = (JsonData) characterId;
			// Only startingRank is sent beyond the character, while the reply reports MaxPage and
			// CurrentPage.
			args["startingRank"] = (JsonData) startingRank;
			
			string responseJson = null;
			string errorText = null;
			
			IEnumerable w = PostTextFromWww(BaseUrl + path, true, args, throwIfCancelRequested, reportProgress,
			                                (x) => responseJson = x,
			                                (x) => errorText = x);
			foreach (object item in w) {
				yield return item;
			}
			
			if (error == null) {
				error = ErrorHandler;
			}
			
			if (errorText != null) {
				error(RESTART, -1, DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + BaseUrl+path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
			} else {
				ParseResponse<ListReplayBattleRankingResponse>("ListReplayBattleRanking", responseJson, //
				                                               jsonData => {
					var response = new ListReplayBattleRankingResponse() 
					{ Rankings = ReplayBattleRankingInfo.CreateList(jsonData.GetValueOrDefault("rankings")), MyTodayRank = (string)jsonData.GetValueOrDefault("myTodayRank"), MyYesterdayRank = (string)jsonData.GetValueOrDefault("myYesterdayRank"), MyRankHistory = jsonData.ContainsKey("myRankHistory") ? JsonMapper.ToObject<List<int?>>(jsonData["myRankHistory"].ToJson()) : null, MaxPage = (int) jsonData.GetValueOrDefault("maxPage"), CurrentPage = (int) jsonData.GetValueOrDefault("currentPage"), };
					return response;
				}, success, error);
			}
		}
		
		#endregion ListReplayBattleRanking
		#region ListTournamentRankings
		
		/// <summary>
		/// Short form of the tournament rankings.
		/// </summary>
		public IEnumerator ListTournamentRankings(int characterId, int eventCode, int pointType, Action<ListTournamentRankingsResponse> success)
		{
			return ListTournamentRankings(characterId, eventCode, pointType, success, null);
		}
		
		public IEnumerator ListTournamentRankings(int characterId, int eventCode, int pointType, Action<ListTournamentRankingsResponse> success, RpcErrorHandler error, Action throwIfCancelRequested = null, Action<float> reportProgress = null)
		{
			
			string path = "/tournament/rankings";
			JsonData args = new JsonData();
			args["characterId"] = (JsonData) characterId;
			args["eventCode"] = (JsonData) eventCode;
			// pointType is sent in the request and also read back from the reply.
			args["pointType"] = (JsonData) pointType;
			
			string responseJson = null;
			string errorText = null;
			
			IEnumerable w = PostTextFromWww(BaseUrl + path, true, args, throwIfCancelRequested, reportProgress,
			                                (x) => responseJson = x,
			                                (x) => errorText = x);
			foreach (object item in w) {
				yield return item;
			}
			
			if (error == null) {
				error = ErrorHandler;
			}
			
			if (errorText != null) {
				error(RESTART, -1, DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + BaseUrl+path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
			} else {
				ParseResponse<ListTournamentRankingsResponse>("ListTournamentRankings", responseJson, //
				                                              jsonData => {
					var response = new ListTournamentRankingsResponse() 
					{ PointType = (int) jsonData.GetValueOrDefault("pointType"), Points = (int) jsonData.GetValueOrDefault("points"), MyRecords = EventScoreInfo.CreateList(jsonData.GetValueOrDefault("myRecords")), Rankings = EventScoreInfo.CreateList(jsonData.GetValueOrDefault("rankings")), };
					return response;
				}, success, error);
			}
		}
		
		#endregion ListTournamentRankings
		#region ListTradeShopLog
		
		/// <summary>
		/// Short form of the trade-shop log.
		/// </summary>
		public IEnumerator ListTradeShopLog(int characterId, Action<ListTradeShopLogResponse> success)
		{
			return ListTradeShopLog(characterId, success, null);
		}
		
		public IEnumerator ListTradeShopLog(int characterId, Action<ListTradeShopLogResponse> success, RpcErrorHandler error, Action throwIfCancelRequested = null, Action<float> reportProgress = null)
		{
			
			// Only the character id is sent, so the server decides which log entries are returned.
			string path = "/trade_shop/log";
			JsonData args = new JsonData();
			args["characterId"] = (JsonData) characterId;
			
			string responseJson = null;
			string errorText = null;
			
			IEnumerable w = PostTextFromWww(BaseUrl + path, true, args, throwIfCancelRequested, reportProgress,
			                                (x) => responseJson = x,
			                                (x) => errorText = x);
			foreach (object item in w) {
				yield return item;
			}
			
			if (error == null) {
				error = ErrorHandler;
			}
			
			if (errorText != null) {
				error(RESTART, -1, DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + BaseUrl+path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
			} else {
				ParseResponse<ListTradeShopLogResponse>("ListTradeShopLog", responseJson, //
				                                        jsonData => {
					var response = new ListTradeShopLogResponse() 
					{ TransactionLogs = jsonData.ContainsKey("transactionLogs") ? JsonMapper.ToObject<List<int?>>(jsonData["transactionLogs"].ToJson()) : null, };
					return response;
				}, success, error);
			}
		}
		
		#endregion ListTradeShopLog
		#region ListTransferableGuilds
		
		/// <summary>
		/// Short form of the transferable-guild list.
		/// </summary>
		public IEnumerator ListTransferableGuilds(int characterId, Action<ListTransferableGuildsResponse> success)
		{
			return ListTransferableGuilds(characterId, success, null);
		}
		
		public IEnumerator ListTransferableGuilds(int characterId, Action<ListTransferableGuildsResponse> success, RpcErrorHandler error, Action throwIfCancelRequested = null, Action<float> reportProgress = null)
		{
			
			string path = "/guild/list_transferable";
			JsonData args = new JsonData();
			args["characterId"] = (JsonData) characterId;
			
			string responseJson = null;
			string errorText = null;
			
			IEnumerable w = PostTextFromWww(BaseUrl + path, true, args, throwIfCancelRequested, reportProgress,
			                                (x) => responseJson = x,
			                                (x) => errorText = x);
			foreach (object item in w) {
				yield return item;
			}
			
			if (error == null) {
				error = ErrorHandler;
			}
			
			if (errorText != null) {
				error(RESTART, -1, DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + BaseUrl+path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
			} else {
				ParseResponse<ListTransferableGuildsResponse>("ListTransferableGuilds", responseJson, //
				                                              jsonData => {
					var response = new ListTransferableGuildsResponse() 
					{ Applied = GuildRequestInfo.Create(jsonData.GetValueOrDefault("applied")), GuildList = GuildInfo.CreateList(jsonData.GetValueOrDefault("guildList")), };
					return response;
				}, success, error);
			}
		}
		
		#endregion ListTransferableGuilds
		#region LockHole
		
		/// <summary>
		/// Short form of the hole-lock request.
		/// </summary>
		public IEnumerator LockHole(int characterId, int masterHoleCode, Action<LockHoleResponse> success)
		{
			return LockHole(characterId, masterHoleCode, success, null);
		}
		
		public IEnumerator LockHole(int characterId, int masterHoleCode, Action<LockHoleResponse> success, RpcErrorHandler error, Action throwIfCancelRequested = null, Action<float> reportProgress = null)
		{
			
			string path = "/holes/lock";
			JsonData args = new JsonData();
			args["characterId"] = (JsonData) characterId;
			// masterHoleCode is sent alongside the character id as a plain int.
			args["masterHoleCode"] = (JsonData) masterHoleCode;
			
			string responseJson = null;
			string errorText = null;
			
			IEnumerable w = PostTextFromWww(BaseUrl + path, true, args, throwIfCancelRequested, reportProgress,
			                                (x) => responseJson = x,
			                                (x) => errorText = x);
			foreach (object item in w) {
				yield return item;
			}
			
			if (error == null) {
				error = ErrorHandler;
			}
			
			if (errorText != null) {
				error(RESTART, -1, DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + BaseUrl+path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
			} else {
				ParseResponse<LockHoleResponse>("LockHole", responseJson, //
				                                jsonData => {
					var response = new LockHoleResponse() 
					{ Locked = (bool) jsonData.GetValueOrDefault("locked"), };
					return response;
				}, success, error);
			}
		}
		
		#endregion LockHole
		#region LoginBonus
		
		/// <summary>
		/// Short form of the login-bonus request, forwarding through this with a null error
		/// handler.
		/// </summary>
		public IEnumerator LoginBonus(int characterId, Action<LoginBonusResponse> success)
		{
			return this.LoginBonus(characterId, success, null);
		}
		
		public IEnumerator LoginBonus(int characterId, Action<LoginBonusResponse> success, RpcErrorHandler error, Action throwIfCancelRequested = null, Action<float> reportProgress = null)
		{
			
			string path = "/login_bonus/get";
			JsonData args = new JsonData();
			// This call sends the snake_case key character_id, unlike the camelCase characterId
			// used by the other calls here. Renaming it changes the body the server receives.
			args["character_id"] = (JsonData) characterId;
			
			string responseJson = null;
			string errorText = null;
			
			IEnumerable w = PostTextFromWww(BaseUrl + path, true, args, throwIfCancelRequested, reportProgress,
			                                (x) => responseJson = x,
			                                (x) => errorText = x);
			foreach (object item in w) {
				yield return item;
			}
			
			if (error == null) {
				error = ErrorHandler;
			}
			
			if (errorText != null) {
				error(RESTART, -1, DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + BaseUrl+path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
			} else {
				ParseResponse<LoginBonusResponse>("LoginBonus", responseJson, //
				                                  jsonData => {
					var response = new LoginBonusResponse() 
					{ ItemInfo = ItemInfo.Create(jsonData.GetValueOrDefault("itemInfo")), TotalLoginDays = (int) jsonData.GetValueOrDefault("totalLoginDays"), };
					return response;
				}, success, error);
			}
		}
		
		#endregion LoginBonus
		#region LoginLogin
		
		/// <summary>
		/// Short form of the login request, with all four strings forwarded unchanged, nulls
		/// included.
		/// </summary>
		public IEnumerator LoginLogin(string loginId, string version, string baseLogin, string deviceInfo, Action<LoginLoginResponse> success)
		{
			return LoginLogin(loginId, version, baseLogin, deviceInfo, success, null);
		}
		
		public IEnumerator LoginLogin(string loginId, string version, string baseLogin, string deviceInfo, Action<LoginLoginResponse> success, RpcErrorHandler error, Action throwIfCancelRequested = null, Action<float> reportProgress = null)
		{
			
			string path = "/login/login";
			JsonData args = new JsonData();
			// login_id is always added, even when loginId is null, while the three keys below are
			// added only for non-null arguments.
			args["login_id"] = (JsonData) loginId;
			// A null version, baseLogin or deviceInfo drops its key from the body instead of
			// sending null. With only a loginId of "a", the body is {"login_id":"a"}.
			if (version != null) {
				args["version"] = (JsonData) version;
			}
			if (baseLogin != null) {
				args["base_login"] = (JsonData) baseLogin;
			}
			if (deviceInfo != null) {
				// Key styles are mixed here (login_id, base_login, deviceInfo), and each is sent
				// exactly as written.
				args["deviceInfo"] = (JsonData) deviceInfo;
			}
			
			string responseJson = null;
			string errorText = null;
			
			IEnumerable w = PostTextFromWww(BaseUrl + path, true, args, throwIfCancelRequested, reportProgress,
			                                (x) => responseJson = x,
			                                (x) => errorText = x);
			foreach (object item in w) {
				yield return item;
			}
			
			if (error == null) {
				error = ErrorHandler;
			}
			
			if (errorText != null) {
				error(RESTART, -1, DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + BaseUrl+path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
			} else {
				ParseResponse<LoginLoginResponse>("LoginLogin", responseJson, //
				                                  jsonData => {
					var response = new LoginLoginResponse() 
					{ Token = (string)jsonData.GetValueOrDefault("token"), UserInfo = UserInfo.Create(jsonData.GetValueOrDefault("userInfo")), CharacterInfo = CharacterInfo.Create(jsonData.GetValueOrDefault("characterInfo")), CharacterEquipmentInfo = CharacterEquipmentInfo.Create(jsonData.GetValueOrDefault("characterEquipmentInfo")), ReplayBattleDataCount = (int) jsonData.GetValueOrDefault("replayBattleDataCount"), LastEnabledCourse = (int) jsonData.GetValueOrDefault("lastEnabledCourse"), };
					return response;
				}, success, error);
			}
		}
		
		#endregion LoginLogin
		#region MatchingReplayBattleSecondSeason
		
		/// <summary>
		/// Short form of the second-season matching request.
		/// </summary>
		public IEnumerator MatchingReplayBattleSecondSeason(int characterId, Action<MatchingReplayBattleSecondSeasonResponse> success)
		{
			return MatchingReplayBattleSecondSeason(characterId, success, null);
		}
		
		public IEnumerator MatchingReplayBattleSecondSeason(int characterId, Action<MatchingReplayBattleSecondSeasonResponse> success, RpcErrorHandler error, Action throwIfCancelRequested = null, Action<float> reportProgress = null)
		{
			
			// Shares the /replaybattle/secondseason prefix with the history and list calls.
			string path = "/replaybattle/secondseason/matching";
			JsonData args = new JsonData();
			args["characterId"] = (JsonData) characterId;
			
			string responseJson = null;
			string errorText = null;
			
			IEnumerable w = PostTextFromWww(BaseUrl + path, true, args, throwIfCancelRequested, reportProgress,
			                                (x) => responseJson = x,
			                                (x) => errorText = x);
			foreach (object item in w) {
				yield return item;
			}
			
			if (error == null) {
				error = ErrorHandler;
			}
			
			if (errorText != null) {
				error(RESTART, -1, DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + BaseUrl+path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
			} else {
				ParseResponse<MatchingReplayBattleSecondSeasonResponse>("MatchingReplayBattleSecondSeason", responseJson, //
				                                                        jsonData => {
					var response = new MatchingReplayBattleSecondSeasonResponse() 
					{ ReplayBattleId = (int) jsonData.GetValueOrDefault("replayBattleId"), ParentBattleId = (int? ) jsonData.GetValueOrDefault("parentBattleId"), MasterHoleSetCode = (int) jsonData.GetValueOrDefault("masterHoleSetCode"), };
					return response;
				}, success, error);
			}
		}
		
		#endregion MatchingReplayBattleSecondSeason
		#region Monitorid
		
		/// <summary>
		/// Short form: it takes a user id rather than a character id, and forwards it with a null
		/// error handler.
		/// </summary>
		public IEnumerator Monitorid(int userId, Action<MonitoridResponse> success)
		{
			return Monitorid(userId, success, null);
		}
		
		public IEnumerator Monitorid(int userId, Action<MonitoridResponse> success, RpcErrorHandler error, Action throwIfCancelRequested = null, Action<float> reportProgress = null)
		{
			
			string path = "/sns/monitorid";
			JsonData args = new JsonData();
			// userId is the only call argument here that is not a character id, and it is sent
			// under the key userId.
			args["userId"] = (JsonData) userId;
			
			string responseJson = null;
			string errorText = null;
			
			IEnumerable w = PostTextFromWww(BaseUrl + path, true, args, throwIfCancelRequested, reportProgress,
			                                (x) => responseJson = x,
			                                (x) => errorText = x);
			foreach (object item in w) {
				yield return item;
			}
			
			if (error == null) {
				error = ErrorHandler;
			}
			
			if (errorText != null) {
				error(RESTART, -1, DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + BaseUrl+path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
			} else {
				ParseResponse<MonitoridResponse>("Monitorid", responseJson, //
				                                 jsonData => {
					var response = new MonitoridResponse() 
					{ CurrentDeviceId = (string)jsonData.GetValueOrDefault("currentDeviceId"), };
					return response;
				}, success, error);
			}
		}
		
		#endregion Monitorid
		#region RankingTop
		
		/// <summary>
		/// Short form of the top-rankings request, forwarding through this.
		/// </summary>
		public IEnumerator RankingTop(int characterId, Action<RankingTopResponse> success)
		{
			return this.RankingTop(characterId, success, null);
		}
		
		public IEnumerator RankingTop(int characterId, Action<RankingTopResponse> success, RpcErrorHandler error, Action throwIfCancelRequested = null, Action<float> reportProgress = null)
		{
			
			// Uses the same /ranking prefix as ListRanking but sends only the character id.
			string path = "/ranking/top";
			JsonData args = new JsonData();
			args["characterId"] = (JsonData) characterId;
			
			string responseJson = null;
			string errorText = null;
			
			IEnumerable w = PostTextFromWww(BaseUrl + path, true, args, throwIfCancelRequested, reportProgress,
			                                (x) => responseJson = x,
			                                (x) => errorText = x);
			foreach (object item in w) {
				yield return item;
			}
			
			if (error == null) {
				error = ErrorHandler;
			}
			
			if (errorText != null) {
				error(RESTART, -1, DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + BaseUrl+path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
			} else {
				ParseResponse<RankingTopResponse>("RankingTop", responseJson, //
				                                  jsonData => {
					var response = new RankingTopResponse() 
					{ ClassPointRankings = RankingEntityInfo.CreateList(jsonData.GetValueOrDefault("classPointRankings")), MedalCountRankings = RankingEntityInfo.CreateList(jsonData.GetValueOrDefault("medalCountRankings")), WinCountRankings = RankingEntityInfo.CreateList(jsonData.GetValueOrDefault("winCountRankings")), PlayPointRankings = RankingEntityInfo.CreateList(jsonData.GetValueOrDefault("playPointRankings")), };
					return response;
				}, success, error);
			}
		}
		
		#endregion RankingTop
		#region ReceiveAllPresentItem
		
		/// <summary>
		/// Short form of receiving every present item of one receive type.
		/// </summary>
		public IEnumerator ReceiveAllPresentItem(int characterId, int receiveTypeCode, Action<ReceiveAllPresentItemResponse> success)
		{
			// Passes null explicitly for the error handler and both optional callbacks, where the
			// other short overloads rely on the parameter defaults. The result is the same:
			// failures go to ErrorHandler and there is no cancellation or progress reporting.
			return ReceiveAllPresentItem(characterId, receiveTypeCode, success, null, null, null);
		}
		
		#endregion ReceiveAllPresentItem
	}
}
