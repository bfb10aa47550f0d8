/*
 * Sends each API call either to a replaceable handler or to the wrapped `_api` object. Each
 * endpoint has a settable Func property. When that property is set, the call's arguments and
 * callbacks are packed into a request object and passed to it, and the IEnumerator it returns is
 * handed back. When the property is null, the same arguments go in the same order to `_api`. On
 * both paths a null error callback is replaced by `ErrorHandler`. The short overloads fill error,
 * cancellation and progress with null and call the full overload, so each endpoint's routing
 * decision sits in one method.
 */
using Solleren.Eagle.Network;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Solleren.Eagle.Network
{
	public partial class APIDummyServer : APIInterface
	{
		/// <summary>
		/// This method contains no yield, so the check on `MonitoridLogic` and the building of the
		/// request happen as soon as it is called, not when the returned enumerator is first
		/// advanced. Changing the handler afterwards does not change an enumerator already
		/// returned.
		/// </summary>
		public IEnumerator Monitorid(int userId, Action<MonitoridResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			// A non-null handler takes the call completely. On that path `_api` is not touched at
			// all.
			if (this.MonitoridLogic != null)
			{
				// The request carries only `userId`, `success` and the resolved error callback.
				// `throwIfCancelRequested` and `reportProgress` are not put into it, so a handler
				// never sees them from this call.
				return this.MonitoridLogic(new MonitoridRequest
				{
					UserId = userId,
					Success = success,
					Error = (error ?? this.ErrorHandler)
				});
			}
			// Fallback path: the arguments go through in order, and only the error callback
			// changes. Example: `Monitorid(5, ok, null, c, p)` reaches `_api` as `(5, ok,
			// ErrorHandler, c, p)`. If both `error` and `ErrorHandler` are null, null is passed
			// on.
			return this._api.Monitorid(userId, success, error ?? this.ErrorHandler, throwIfCancelRequested, reportProgress);
		}

		/// <summary>
		/// Hook for RankingTop. Assigning a Func makes later RankingTop calls return the enumerator
		/// it builds. Setting it back to null restores forwarding to `_api`.
		/// </summary>
		public Func<RankingTopRequest, IEnumerator> RankingTopLogic
		{
			get;
			set;
		}

		/// <summary>
		/// The three nulls go to the full overload. There the null error becomes `ErrorHandler`,
		/// and cancellation and progress are forwarded to `_api` as null.
		/// </summary>
		public IEnumerator RankingTop(int characterId, Action<RankingTopResponse> success)
		{
			return this.RankingTop(characterId, success, null, null, null);
		}

		/// <summary>
		/// Picks the handler or `_api` once, at call time. For example, `RankingTop(7, ok)` with no
		/// handler set reaches `_api` as `(7, ok, ErrorHandler, null, null)`.
		/// </summary>
		public IEnumerator RankingTop(int characterId, Action<RankingTopResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (this.RankingTopLogic != null)
			{
				// Whatever enumerator the handler returns, including null, goes back to the caller
				// unchanged.
				return this.RankingTopLogic(new RankingTopRequest
				{
					CharacterId = characterId,
					Success = success,
					Error = (error ?? this.ErrorHandler)
				});
			}
			return this._api.RankingTop(characterId, success, error ?? this.ErrorHandler, throwIfCancelRequested, reportProgress);
		}

		/// <summary>
		/// Hook for ReceiveAllPresentItem. It receives a request holding both integer arguments
		/// plus the callbacks.
		/// </summary>
		public Func<ReceiveAllPresentItemRequest, IEnumerator> ReceiveAllPresentItemLogic
		{
			get;
			set;
		}

		/// <summary>
		/// Passes null for error, cancellation and progress, so the error callback falls back to
		/// `ErrorHandler` in the full overload.
		/// </summary>
		public IEnumerator ReceiveAllPresentItem(int characterId, int receiveTypeCode, Action<ReceiveAllPresentItemResponse> success)
		{
			return this.ReceiveAllPresentItem(characterId, receiveTypeCode, success, null, null, null);
		}

		/// <summary>
		/// Both leading parameters are ints, so swapping `characterId` and `receiveTypeCode`
		/// anywhere in this chain still compiles. The order here must match the request's property
		/// names and the `_api` parameter order.
		/// </summary>
		public IEnumerator ReceiveAllPresentItem(int characterId, int receiveTypeCode, Action<ReceiveAllPresentItemResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (this.ReceiveAllPresentItemLogic != null)
			{
				return this.ReceiveAllPresentItemLogic(new ReceiveAllPresentItemRequest
				{
					CharacterId = characterId,
					ReceiveTypeCode = receiveTypeCode,
					Success = success,
					Error = (error ?? this.ErrorHandler)
				});
			}
			// Forwards `characterId` then `receiveTypeCode`, with the error callback resolved the
			// same way as on the handler path.
			return this._api.ReceiveAllPresentItem(characterId, receiveTypeCode, success, error ?? this.ErrorHandler, throwIfCancelRequested, reportProgress);
		}

		/// <summary>
		/// Hook for ReceivePresentItem. Its request exposes the `presentIds` list along with the
		/// character id and callbacks.
		/// </summary>
		public Func<ReceivePresentItemRequest, IEnumerator> ReceivePresentItemLogic
		{
			get;
			set;
		}

		public IEnumerator ReceivePresentItem(int characterId, List<int> presentIds, Action<ReceivePresentItemResponse> success)
		{
			// Convenience form that leaves the error callback to `ErrorHandler` and sends null for
			// cancellation and progress.
			return this.ReceivePresentItem(characterId, presentIds, success, null, null, null);
		}

		/// <summary>
		/// The list is not checked or changed here. A null or empty `presentIds` reaches the
		/// handler or `_api` as given.
		/// </summary>
		public IEnumerator ReceivePresentItem(int characterId, List<int> presentIds, Action<ReceivePresentItemResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (this.ReceivePresentItemLogic != null)
			{
				return this.ReceivePresentItemLogic(new ReceivePresentItemRequest
				{
					CharacterId = characterId,
					PresentIds = presentIds,
					Success = success,
					Error = (error ?? this.ErrorHandler)
				});
			}
			// Forwards the same list object that the caller supplied.
			return this._api.ReceivePresentItem(characterId, presentIds, success, error ?? this.ErrorHandler, throwIfCancelRequested, reportProgress);
		}

		/// <summary>
		/// Hook for RecommendedGuilds. Its request carries only the character id and callbacks.
		/// </summary>
		public Func<RecommendedGuildsRequest, IEnumerator> RecommendedGuildsLogic
		{
			get;
			set;
		}

		/// <summary>
		/// Passes nulls for the trailing three parameters and relies on the full overload to apply
		/// `ErrorHandler`.
		/// </summary>
		public IEnumerator RecommendedGuilds(int characterId, Action<RecommendedGuildsResponse> success)
		{
			return this.RecommendedGuilds(characterId, success, null, null, null);
		}

		public IEnumerator RecommendedGuilds(int characterId, Action<RecommendedGuildsResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			// When the handler is null, control falls through to `_api` at the end of the method.
			if (this.RecommendedGuildsLogic != null)
			{
				return this.RecommendedGuildsLogic(new RecommendedGuildsRequest
				{
					CharacterId = characterId,
					Success = success,
					Error = (error ?? this.ErrorHandler)
				});
			}
			return this._api.RecommendedGuilds(characterId, success, error ?? this.ErrorHandler, throwIfCancelRequested, reportProgress);
		}

		/// <summary>
		/// Hook for RejectGuildRequest. Its request keeps `GuildRequestId` as a nullable int.
		/// </summary>
		public Func<RejectGuildRequestRequest, IEnumerator> RejectGuildRequestLogic
		{
			get;
			set;
		}

		public IEnumerator RejectGuildRequest(int characterId, int? guildRequestId, Action<RejectGuildRequestResponse> success)
		{
			// Forwards the nullable id unchanged, so a null id also reaches the full overload as
			// null.
			return this.RejectGuildRequest(characterId, guildRequestId, success, null, null, null);
		}

		/// <summary>
		/// `guildRequestId` may be null, and this method passes it on without checking it; whatever
		/// treatment null gets is decided by the handler or `_api`.
		/// </summary>
		public IEnumerator RejectGuildRequest(int characterId, int? guildRequestId, Action<RejectGuildRequestResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (this.RejectGuildRequestLogic != null)
			{
				return this.RejectGuildRequestLogic(new RejectGuildRequestRequest
				{
					CharacterId = characterId,
					GuildRequestId = guildRequestId,
					Success = success,
					Error = (error ?? this.ErrorHandler)
				});
			}
			return this._api.RejectGuildRequest(characterId, guildRequestId, success, error ?? this.ErrorHandler, throwIfCancelRequested, reportProgress);
		}

		/// <summary>
		/// Hook for RemoveCharacterItem. The request holds three ints: character, item code and
		/// amount.
		/// </summary>
		public Func<RemoveCharacterItemRequest, IEnumerator> RemoveCharacterItemLogic
		{
			get;
			set;
		}

		public IEnumerator RemoveCharacterItem(int characterId, int masterItemCode, int amount, Action<RemoveCharacterItemResponse> success)
		{
			// Keeps the three-int argument order and adds nulls for error, cancellation and
			// progress.
			return this.RemoveCharacterItem(characterId, masterItemCode, amount, success, null, null, null);
		}

		/// <summary>
		/// Three consecutive int parameters make a silent reordering easy. The order `characterId`,
		/// `masterItemCode`, `amount` is repeated in the request and in the `_api` call and must
		/// stay aligned.
		/// </summary>
		public IEnumerator RemoveCharacterItem(int characterId, int masterItemCode, int amount, Action<RemoveCharacterItemResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (this.RemoveCharacterItemLogic != null)
			{
				return this.RemoveCharacterItemLogic(new RemoveCharacterItemRequest
				{
					CharacterId = characterId,
					MasterItemCode = masterItemCode,
					Amount = amount,
					Success = success,
					Error = (error ?? this.ErrorHandler)
				});
			}
			// Sends zero or negative amounts on as they are; no range check happens in this
			// method.
			return this._api.RemoveCharacterItem(characterId, masterItemCode, amount, success, error ?? this.ErrorHandler, throwIfCancelRequested, reportProgress);
		}

		public Func<ResetCharacterRequest, IEnumerator> ResetCharacterLogic
		{
			get;
			set;
		}

		/// <summary>
		/// Short form. `ErrorHandler` becomes the error callback by way of the full overload.
		/// </summary>
		public IEnumerator ResetCharacter(int characterId, Action<ResetCharacterResponse> success)
		{
			return this.ResetCharacter(characterId, success, null, null, null);
		}

		public IEnumerator ResetCharacter(int characterId, Action<ResetCharacterResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (this.ResetCharacterLogic != null)
			{
				return this.ResetCharacterLogic(new ResetCharacterRequest
				{
					CharacterId = characterId,
					Success = success,
					Error = (error ?? this.ErrorHandler)
				});
			}
			return this._api.ResetCharacter(characterId, success, error ?? this.ErrorHandler, throwIfCancelRequested, reportProgress);
		}

		/// <summary>
		/// Hook for ResetUser. This endpoint takes no ids, so its request carries only the success
		/// and error callbacks.
		/// </summary>
		public Func<ResetUserRequest, IEnumerator> ResetUserLogic
		{
			get;
			set;
		}

		public IEnumerator ResetUser(Action<ResetUserResponse> success)
		{
			return this.ResetUser(success, null, null, null);
		}

		/// <summary>
		/// The parameter list starts directly with `success`, because no user or character id is
		/// passed for this call.
		/// </summary>
		public IEnumerator ResetUser(Action<ResetUserResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (this.ResetUserLogic != null)
			{
				// The request has no data fields, so a handler can only respond through the
				// callbacks it is given.
				return this.ResetUserLogic(new ResetUserRequest
				{
					Success = success,
					Error = (error ?? this.ErrorHandler)
				});
			}
			return this._api.ResetUser(success, error ?? this.ErrorHandler, throwIfCancelRequested, reportProgress);
		}

		public Func<RetireAllUnfinishedReplayBattleRequest, IEnumerator> RetireAllUnfinishedReplayBattleLogic
		{
			get;
			set;
		}

		public IEnumerator RetireAllUnfinishedReplayBattle(int characterId, Action<RetireAllUnfinishedReplayBattleResponse> success)
		{
			return this.RetireAllUnfinishedReplayBattle(characterId, success, null, null, null);
		}

		/// <summary>
		/// Same routing as the other endpoints: the handler gets the character id and callbacks,
		/// otherwise `_api` gets everything.
		/// </summary>
		public IEnumerator RetireAllUnfinishedReplayBattle(int characterId, Action<RetireAllUnfinishedReplayBattleResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (this.RetireAllUnfinishedReplayBattleLogic != null)
			{
				return this.RetireAllUnfinishedReplayBattleLogic(new RetireAllUnfinishedReplayBattleRequest
				{
					CharacterId = characterId,
					Success = success,
					Error = (error ?? this.ErrorHandler)
				});
			}
			return this._api.RetireAllUnfinishedReplayBattle(characterId, success, error ?? this.ErrorHandler, throwIfCancelRequested, reportProgress);
		}

		/// <summary>
		/// Hook for SaveHolePlayRecord. Its request includes the play record string as well as
		/// three ints.
		/// </summary>
		public Func<SaveHolePlayRecordRequest, IEnumerator> SaveHolePlayRecordLogic
		{
			get;
			set;
		}

		/// <summary>
		/// Unlike most endpoints here, `characterId` is the third argument, after `replayBattleId`
		/// and `masterHoleCode`. The short overload keeps that order when delegating.
		/// </summary>
		public IEnumerator SaveHolePlayRecord(int replayBattleId, int masterHoleCode, int characterId, string playRecord, Action<SaveHolePlayRecordResponse> success)
		{
			return this.SaveHolePlayRecord(replayBattleId, masterHoleCode, characterId, playRecord, success, null, null, null);
		}

		/// <summary>
		/// The ids are ordered replay battle, hole code, character, and this order is repeated in
		/// the `_api` call below. `playRecord` is passed through without a null check.
		/// </summary>
		public IEnumerator SaveHolePlayRecord(int replayBattleId, int masterHoleCode, int characterId, string playRecord, Action<SaveHolePlayRecordResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (this.SaveHolePlayRecordLogic != null)
			{
				return this.SaveHolePlayRecordLogic(new SaveHolePlayRecordRequest
				{
					ReplayBattleId = replayBattleId,
					MasterHoleCode = masterHoleCode,
					CharacterId = characterId,
					PlayRecord = playRecord,
					Success = success,
					Error = (error ?? this.ErrorHandler)
				});
			}
			return this._api.SaveHolePlayRecord(replayBattleId, masterHoleCode, characterId, playRecord, success, error ?? this.ErrorHandler, throwIfCancelRequested, reportProgress);
		}

		public Func<SaveTutorialProgressRequest, IEnumerator> SaveTutorialProgressLogic
		{
			get;
			set;
		}

		/// <summary>
		/// Takes only a tutorial step, with no character id, and delegates with nulls for the
		/// trailing three parameters.
		/// </summary>
		public IEnumerator SaveTutorialProgress(int tutorialStep, Action<SaveTutorialProgressResponse> success)
		{
			return this.SaveTutorialProgress(tutorialStep, success, null, null, null);
		}

		/// <summary>
		/// `tutorialStep` is passed on as given; no range is enforced in this method.
		/// </summary>
		public IEnumerator SaveTutorialProgress(int tutorialStep, Action<SaveTutorialProgressResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (this.SaveTutorialProgressLogic != null)
			{
				return this.SaveTutorialProgressLogic(new SaveTutorialProgressRequest
				{
					TutorialStep = tutorialStep,
					Success = success,
					Error = (error ?? this.ErrorHandler)
				});
			}
			return this._api.SaveTutorialProgress(tutorialStep, success, error ?? this.ErrorHandler, throwIfCancelRequested, reportProgress);
		}

		public Func<SearchGuildRequest, IEnumerator> SearchGuildLogic
		{
			get;
			set;
		}

		/// <summary>
		/// `name` can be null or empty. It is passed along unchanged.
		/// </summary>
		public IEnumerator SearchGuild(int characterId, string name, Action<SearchGuildResponse> success)
		{
			return this.SearchGuild(characterId, name, success, null, null, null);
		}

		/// <summary>
		/// Handler path and `_api` path both receive `characterId` then `name`, with the error
		/// callback resolved to `ErrorHandler` when null.
		/// </summary>
		public IEnumerator SearchGuild(int characterId, string name, Action<SearchGuildResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (this.SearchGuildLogic != null)
			{
				return this.SearchGuildLogic(new SearchGuildRequest
				{
					CharacterId = characterId,
					Name = name,
					Success = success,
					Error = (error ?? this.ErrorHandler)
				});
			}
			return this._api.SearchGuild(characterId, name, success, error ?? this.ErrorHandler, throwIfCancelRequested, reportProgress);
		}

		public Func<SelectCharacterRequest, IEnumerator> SelectCharacterLogic
		{
			get;
			set;
		}

		public IEnumerator SelectCharacter(int characterId, Action<SelectCharacterResponse> success)
		{
			return this.SelectCharacter(characterId, success, null, null, null);
		}

		public IEnumerator SelectCharacter(int characterId, Action<SelectCharacterResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (this.SelectCharacterLogic != null)
			{
				return this.SelectCharacterLogic(new SelectCharacterRequest
				{
					CharacterId = characterId,
					Success = success,
					Error = (error ?? this.ErrorHandler)
				});
			}
			return this._api.SelectCharacter(characterId, success, error ?? this.ErrorHandler, throwIfCancelRequested, reportProgress);
		}

		public Func<SellCharacterEquipmentRequest, IEnumerator> SellCharacterEquipmentLogic
		{
			get;
			set;
		}

		/// <summary>
		/// The item list is handed to the full overload as given, with nulls for error,
		/// cancellation and progress.
		/// </summary>
		public IEnumerator SellCharacterEquipment(int characterId, List<int> characterItemList, Action<SellCharacterEquipmentResponse> success)
		{
			return this.SellCharacterEquipment(characterId, characterItemList, success, null, null, null);
		}

		/// <summary>
		/// `characterItemList` is not inspected here, so duplicates or an empty list reach the
		/// handler or `_api` unchanged.
		/// </summary>
		public IEnumerator SellCharacterEquipment(int characterId, List<int> characterItemList, Action<SellCharacterEquipmentResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (this.SellCharacterEquipmentLogic != null)
			{
				return this.SellCharacterEquipmentLogic(new SellCharacterEquipmentRequest
				{
					CharacterId = characterId,
					CharacterItemList = characterItemList,
					Success = success,
					Error = (error ?? this.ErrorHandler)
				});
			}
			return this._api.SellCharacterEquipment(characterId, characterItemList, success, error ?? this.ErrorHandler, throwIfCancelRequested, reportProgress);
		}

		public Func<SellCharacterItemRequest, IEnumerator> SellCharacterItemLogic
		{
			get;
			set;
		}

		public IEnumerator SellCharacterItem(int characterId, int characterItemId, int amount, Action<SellCharacterItemResponse> success)
		{
			return this.SellCharacterItem(characterId, characterItemId, amount, success, null, null, null);
		}

		/// <summary>
		/// As with RemoveCharacterItem, the three int parameters must keep the order `characterId`,
		/// `characterItemId`, `amount` in both the request and the `_api` call.
		/// </summary>
		public IEnumerator SellCharacterItem(int characterId, int characterItemId, int amount, Action<SellCharacterItemResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (this.SellCharacterItemLogic != null)
			{
				return this.SellCharacterItemLogic(new SellCharacterItemRequest
				{
					CharacterId = characterId,
					CharacterItemId = characterItemId,
					Amount = amount,
					Success = success,
					Error = (error ?? this.ErrorHandler)
				});
			}
			return this._api.SellCharacterItem(characterId, characterItemId, amount, success, error ?? this.ErrorHandler, throwIfCancelRequested, reportProgress);
		}

		public Func<SetUserFlagRequest, IEnumerator> SetUserFlagLogic
		{
			get;
			set;
		}

		/// <summary>
		/// Two string parameters, key then value. Swapping them still compiles, so the order
		/// matters when calling.
		/// </summary>
		public IEnumerator SetUserFlag(string key, string value, Action<SetUserFlagResponse> success)
		{
			return this.SetUserFlag(key, value, success, null, null, null);
		}

		/// <summary>
		/// Both strings are forwarded without null or empty checks on either path.
		/// </summary>
		public IEnumerator SetUserFlag(string key, string value, Action<SetUserFlagResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (this.SetUserFlagLogic != null)
			{
				return this.SetUserFlagLogic(new SetUserFlagRequest
				{
					Key = key,
					Value = value,
					Success = success,
					Error = (error ?? this.ErrorHandler)
				});
			}
			return this._api.SetUserFlag(key, value, success, error ?? this.ErrorHandler, throwIfCancelRequested, reportProgress);
		}

		/// <summary>
		/// Hook for SnsActivate. Its request type is separate from SnsLogin's, so each endpoint can
		/// be overridden on its own even though both take the same arguments.
		/// </summary>
		public Func<SnsActivateRequest, IEnumerator> SnsActivateLogic
		{
			get;
			set;
		}

		public IEnumerator SnsActivate(string deviceUniqueId, string snsId, Action<SnsActivateResponse> success)
		{
			return this.SnsActivate(deviceUniqueId, snsId, success, null, null, null);
		}

		/// <summary>
		/// The device id and sns id are passed in the same order to the request and to `_api`.
		/// </summary>
		public IEnumerator SnsActivate(string deviceUniqueId, string snsId, Action<SnsActivateResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (this.SnsActivateLogic != null)
			{
				return this.SnsActivateLogic(new SnsActivateRequest
				{
					DeviceUniqueId = deviceUniqueId,
					SnsId = snsId,
					Success = success,
					Error = (error ?? this.ErrorHandler)
				});
			}
			return this._api.SnsActivate(deviceUniqueId, snsId, success, error ?? this.ErrorHandler, throwIfCancelRequested, reportProgress);
		}

		public Func<SnsLoginRequest, IEnumerator> SnsLoginLogic
		{
			get;
			set;
		}

		public IEnumerator SnsLogin(string deviceUniqueId, string snsId, Action<SnsLoginResponse> success)
		{
			return this.SnsLogin(deviceUniqueId, snsId, success, null, null, null);
		}

		/// <summary>
		/// Same shape as SnsActivate but routed through `SnsLoginLogic`. Setting one hook does not
		/// affect the other endpoint.
		/// </summary>
		public IEnumerator SnsLogin(string deviceUniqueId, string snsId, Action<SnsLoginResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (this.SnsLoginLogic != null)
			{
				return this.SnsLoginLogic(new SnsLoginRequest
				{
					DeviceUniqueId = deviceUniqueId,
					SnsId = snsId,
					Success = success,
					Error = (error ?? this.ErrorHandler)
				});
			}
			return this._api.SnsLogin(deviceUniqueId, snsId, success, error ?? this.ErrorHandler, throwIfCancelRequested, reportProgress);
		}

		public Func<StartHoleRequest, IEnumerator> StartHoleLogic
		{
			get;
			set;
		}

		public IEnumerator StartHole(int characterId, int masterHoleCode, Action<StartHoleResponse> success)
		{
			return this.StartHole(characterId, masterHoleCode, success, null, null, null);
		}

		/// <summary>
		/// Routes to `StartHoleLogic` when it is set; otherwise `_api` receives the character id
		/// and hole code in that order.
		/// </summary>
		public IEnumerator StartHole(int characterId, int masterHoleCode, Action<StartHoleResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (this.StartHoleLogic != null)
			{
				return this.StartHoleLogic(new StartHoleRequest
				{
					CharacterId = characterId,
					MasterHoleCode = masterHoleCode,
					Success = success,
					Error = (error ?? this.ErrorHandler)
				});
			}
			return this._api.StartHole(characterId, masterHoleCode, success, error ?? this.ErrorHandler, throwIfCancelRequested, reportProgress);
		}

		public Func<StartNightmareStageRequest, IEnumerator> StartNightmareStageLogic
		{
			get;
			set;
		}

		public IEnumerator StartNightmareStage(int characterId, int nightmareStageCode, string sessionKey, Action<StartNightmareStageResponse> success)
		{
			return this.StartNightmareStage(characterId, nightmareStageCode, sessionKey, success, null, null, null);
		}

		/// <summary>
		/// `sessionKey` is passed on verbatim to the handler or `_api`; nothing here reads or
		/// checks it.
		/// </summary>
		public IEnumerator StartNightmareStage(int characterId, int nightmareStageCode, string sessionKey, Action<StartNightmareStageResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (this.StartNightmareStageLogic != null)
			{
				return this.StartNightmareStageLogic(new StartNightmareStageRequest
				{
					CharacterId = characterId,
					NightmareStageCode = nightmareStageCode,
					SessionKey = sessionKey,
					Success = success,
					Error = (error ?? this.ErrorHandler)
				});
			}
			return this._api.StartNightmareStage(characterId, nightmareStageCode, sessionKey, success, error ?? this.ErrorHandler, throwIfCancelRequested, reportProgress);
		}

		public Func<StartReplayBattleHoleRequest, IEnumerator> StartReplayBattleHoleLogic
		{
			get;
			set;
		}

		public IEnumerator StartReplayBattleHole(int characterId, int replayBattleId, int masterHoleCode, Action<StartReplayBattleHoleResponse> success)
		{
			return this.StartReplayBattleHole(characterId, replayBattleId, masterHoleCode, success, null, null, null);
		}

		/// <summary>
		/// Takes three ints, ordered character, replay battle, then hole code. This differs from
		/// SaveHolePlayRecord, which puts the replay battle id first and the character id last.
		/// </summary>
		public IEnumerator StartReplayBattleHole(int characterId, int replayBattleId, int masterHoleCode, Action<StartReplayBattleHoleResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (this.StartReplayBattleHoleLogic != null)
			{
				return this.StartReplayBattleHoleLogic(new StartReplayBattleHoleRequest
				{
					CharacterId = characterId,
					ReplayBattleId = replayBattleId,
					MasterHoleCode = masterHoleCode,
					Success = success,
					Error = (error ?? this.ErrorHandler)
				});
			}
			return this._api.StartReplayBattleHole(characterId, replayBattleId, masterHoleCode, success, error ?? this.ErrorHandler, throwIfCancelRequested, reportProgress);
		}

		public Func<StartTrialEventStageRequest, IEnumerator> StartTrialEventStageLogic
		{
			get;
			set;
		}

		public IEnumerator StartTrialEventStage(int characterId, int trialEventCode, int trialEventStageNumber, Action<StartTrialEventStageResponse> success)
		{
			return this.StartTrialEventStage(characterId, trialEventCode, trialEventStageNumber, success, null, null, null);
		}

		/// <summary>
		/// Passes the event code and the stage number as separate ints in that order; both paths
		/// keep it.
		/// </summary>
		public IEnumerator StartTrialEventStage(int characterId, int trialEventCode, int trialEventStageNumber, Action<StartTrialEventStageResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (this.StartTrialEventStageLogic != null)
			{
				return this.StartTrialEventStageLogic(new StartTrialEventStageRequest
				{
					CharacterId = characterId,
					TrialEventCode = trialEventCode,
					TrialEventStageNumber = trialEventStageNumber,
					Success = success,
					Error = (error ?? this.ErrorHandler)
				});
			}
			return this._api.StartTrialEventStage(characterId, trialEventCode, trialEventStageNumber, success, error ?? this.ErrorHandler, throwIfCancelRequested, reportProgress);
		}

		public Func<StartTrialStageRequest, IEnumerator> StartTrialStageLogic
		{
			get;
			set;
		}

		public IEnumerator StartTrialStage(int characterId, int trialStageNumber, Action<StartTrialStageResponse> success)
		{
			return this.StartTrialStage(characterId, trialStageNumber, success, null, null, null);
		}

		/// <summary>
		/// Uses the same routing as StartTrialEventStage but without an event code, only a stage
		/// number.
		/// </summary>
		public IEnumerator StartTrialStage(int characterId, int trialStageNumber, Action<StartTrialStageResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (this.StartTrialStageLogic != null)
			{
				return this.StartTrialStageLogic(new StartTrialStageRequest
				{
					CharacterId = characterId,
					TrialStageNumber = trialStageNumber,
					Success = success,
					Error = (error ?? this.ErrorHandler)
				});
			}
			return this._api.StartTrialStage(characterId, trialStageNumber, success, error ?? this.ErrorHandler, throwIfCancelRequested, reportProgress);
		}

		public Func<SwitchLockCharacterEquipmentRequest, IEnumerator> SwitchLockCharacterEquipmentLogic
		{
			get;
			set;
		}

		public IEnumerator SwitchLockCharacterEquipment(int characterId, int characterItemId, Action<SwitchLockCharacterEquipmentResponse> success)
		{
			return this.SwitchLockCharacterEquipment(characterId, characterItemId, success, null, null, null);
		}

		/// <summary>
		/// Forwards a single item id. The request carries no lock or unlock flag.
		/// </summary>
		public IEnumerator SwitchLockCharacterEquipment(int characterId, int characterItemId, Action<SwitchLockCharacterEquipmentResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (this.SwitchLockCharacterEquipmentLogic != null)
			{
				return this.SwitchLockCharacterEquipmentLogic(new SwitchLockCharacterEquipmentRequest
				{
					CharacterId = characterId,
					CharacterItemId = characterItemId,
					Success = success,
					Error = (error ?? this.ErrorHandler)
				});
			}
			return this._api.SwitchLockCharacterEquipment(characterId, characterItemId, success, error ?? this.ErrorHandler, throwIfCancelRequested, reportProgress);
		}

		public Func<UnlockAllHolesRequest, IEnumerator> UnlockAllHolesLogic
		{
			get;
			set;
		}

		public IEnumerator UnlockAllHoles(int characterId, Action<UnlockAllHolesResponse> success)
		{
			return this.UnlockAllHoles(characterId, success, null, null, null);
		}

		/// <summary>
		/// The request holds only the character id and callbacks, with no hole code, unlike
		/// UnlockHole.
		/// </summary>
		public IEnumerator UnlockAllHoles(int characterId, Action<UnlockAllHolesResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (this.UnlockAllHolesLogic != null)
			{
				return this.UnlockAllHolesLogic(new UnlockAllHolesRequest
				{
					CharacterId = characterId,
					Success = success,
					Error = (error ?? this.ErrorHandler)
				});
			}
			return this._api.UnlockAllHoles(characterId, success, error ?? this.ErrorHandler, throwIfCancelRequested, reportProgress);
		}

		public Func<UnlockHoleRequest, IEnumerator> UnlockHoleLogic
		{
			get;
			set;
		}

		public IEnumerator UnlockHole(int characterId, int masterHoleCode, Action<UnlockHoleResponse> success)
		{
			return this.UnlockHole(characterId, masterHoleCode, success, null, null, null);
		}

		/// <summary>
		/// Carries the hole code as well as the character id, in contrast to UnlockAllHoles just
		/// above.
		/// </summary>
		public IEnumerator UnlockHole(int characterId, int masterHoleCode, Action<UnlockHoleResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (this.UnlockHoleLogic != null)
			{
				return this.UnlockHoleLogic(new UnlockHoleRequest
				{
					CharacterId = characterId,
					MasterHoleCode = masterHoleCode,
					Success = success,
					Error = (error ?? this.ErrorHandler)
				});
			}
			return this._api.UnlockHole(characterId, masterHoleCode, success, error ?? this.ErrorHandler, throwIfCancelRequested, reportProgress);
		}

		public Func<UnlockedHoleListRequest, IEnumerator> UnlockedHoleListLogic
		{
			get;
			set;
		}

		public IEnumerator UnlockedHoleList(int characterId, Action<UnlockedHoleListResponse> success)
		{
			return this.UnlockedHoleList(characterId, success, null, null, null);
		}

		/// <summary>
		/// A list request that takes only the character id. Results arrive through `success`,
		/// whichever path serves the call.
		/// </summary>
		public IEnumerator UnlockedHoleList(int characterId, Action<UnlockedHoleListResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (this.UnlockedHoleListLogic != null)
			{
				return this.UnlockedHoleListLogic(new UnlockedHoleListRequest
				{
					CharacterId = characterId,
					Success = success,
					Error = (error ?? this.ErrorHandler)
				});
			}
			return this._api.UnlockedHoleList(characterId, success, error ?? this.ErrorHandler, throwIfCancelRequested, reportProgress);
		}

		public Func<UseCharacterItemRequest, IEnumerator> UseCharacterItemLogic
		{
			get;
			set;
		}

		public IEnumerator UseCharacterItem(int characterId, int characterItemId, Action<UseCharacterItemResponse> success)
		{
			return this.UseCharacterItem(characterId, characterItemId, success, null, null, null);
		}

		/// <summary>
		/// Routing matches the other item endpoints: the handler gets the character and item ids,
		/// otherwise `_api` gets them with the cancellation and progress callbacks.
		/// </summary>
		public IEnumerator UseCharacterItem(int characterId, int characterItemId, Action<UseCharacterItemResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (this.UseCharacterItemLogic != null)
			{
				return this.UseCharacterItemLogic(new UseCharacterItemRequest
				{
					CharacterId = characterId,
					CharacterItemId = characterItemId,
					Success = success,
					Error = (error ?? this.ErrorHandler)
				});
			}
			return this._api.UseCharacterItem(characterId, characterItemId, success, error ?? this.ErrorHandler, throwIfCancelRequested, reportProgress);
		}

		public Func<UseInviteCodeRequest, IEnumerator> UseInviteCodeLogic
		{
			get;
			set;
		}

		/// <summary>
		/// Delegates with nulls for error, cancellation and progress, so `ErrorHandler` becomes the
		/// error callback. `inviteCode` is passed on without a null or empty check.
		/// </summary>
		public IEnumerator UseInviteCode(int characterId, string inviteCode, Action<UseInviteCodeResponse> success)
		{
			return this.UseInviteCode(characterId, inviteCode, success, null, null, null);
		}
	}
}
