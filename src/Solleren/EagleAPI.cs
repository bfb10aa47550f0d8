/*
 * Sends each server call either to a substitute coroutine or to the backing implementation in
 * _api, so single calls can be replaced while the rest still take the normal path. Each operation
 * has a short overload and a long one, and the long one checks a Func property named after the
 * operation. If that property is set, the long overload packs its arguments, the success callback
 * and an error handler into a new request object and returns the enumerator the Func gives back.
 * Otherwise it forwards everything to _api. A missing error handler is replaced by the shared
 * ErrorHandler member on both paths.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Solleren.Eagle.Network
{
	public partial class APIDummyServer : APIInterface
	{
		/// <summary>
		/// The short form passes null for the error handler, the cancel check and the progress
		/// callback. So the call always ends up with ErrorHandler for errors and supplies no cancel
		/// or progress hooks. Trace: ConfirmHole(7, 1001, cb) reaches the long form with error
		/// null, so the request or the _api call gets CharacterId 7, MasterHoleCode 1001, Success
		/// cb and ErrorHandler.
		/// </summary>
		public System.Collections.IEnumerator ConfirmHole(int characterId, int masterHoleCode, System.Action<Solleren.Eagle.Network.ConfirmHoleResponse> success)
		{
			return ConfirmHole(characterId, masterHoleCode, success, null, null, null);
		}

		/// <summary>
		/// This method has no yield, so it is not an iterator. The branch is chosen, and the
		/// substitute invoked or _api called, at the moment this method runs, not when the returned
		/// enumerator is first moved. Assigning ConfirmHoleLogic after the call does not change an
		/// enumerator already handed out.
		/// </summary>
		public System.Collections.IEnumerator ConfirmHole(int characterId, int masterHoleCode, System.Action<Solleren.Eagle.Network.ConfirmHoleResponse> success, Solleren.Eagle.Network.RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
		{
			// A non-null substitute takes precedence over _api. Setting it back to null sends
			// later calls to the forwarding branch again.
			if (ConfirmHoleLogic != null)
			{
				// A fresh request is built on every call. A substitute that keeps a reference to
				// it will not see its fields overwritten by later calls.
				var param = new ConfirmHoleRequest();
				param.CharacterId = characterId;
				param.MasterHoleCode = masterHoleCode;
				param.Success = success;
				// The short overload always lands here with error null, so the shared ErrorHandler
				// is stored instead. Success is stored as given, with no null check, so a
				// substitute may receive a null success callback.
				param.Error = error != null ? error : ErrorHandler;
				// The request has no slot for throwIfCancelRequested or reportProgress, so a
				// substitute cannot see them. Only the _api branch receives those two hooks. The
				// enumerator the substitute returns is passed back to the caller unchanged.
				return ConfirmHoleLogic.Invoke(param);
			}
			else
			{
				// Arguments go through in the same order and with the same ErrorHandler fallback
				// as the substitute branch. Errors therefore reach the same handler whichever path
				// runs when the caller omits one.
				return _api.ConfirmHole(characterId, masterHoleCode, success, error != null ? error : ErrorHandler, throwIfCancelRequested, reportProgress);
			}
		}
		/// <summary>
		/// This substitute is an auto-property, so it starts as null and ConfirmTrialEventStage
		/// forwards to _api until a function is assigned. The same holds for every Logic property
		/// declared below.
		/// </summary>
		public System.Func<ConfirmTrialEventStageRequest, System.Collections.IEnumerator> ConfirmTrialEventStageLogic { get; set; }
		/// <summary>
		/// trialEventCode and trialEventStageNumber are both int and passed by position. A swapped
		/// pair compiles and is copied into the request or forwarded to _api unchanged.
		/// </summary>
		public System.Collections.IEnumerator ConfirmTrialEventStage(int characterId, int trialEventCode, int trialEventStageNumber, System.Action<Solleren.Eagle.Network.ConfirmTrialEventStageResponse> success)
		{
			return ConfirmTrialEventStage(characterId, trialEventCode, trialEventStageNumber, success, null, null, null);
		}

		/// <summary>
		/// Same dispatch as ConfirmHole, with one more integer carried through.
		/// </summary>
		public System.Collections.IEnumerator ConfirmTrialEventStage(int characterId, int trialEventCode, int trialEventStageNumber, System.Action<Solleren.Eagle.Network.ConfirmTrialEventStageResponse> success, Solleren.Eagle.Network.RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
		{
			if (ConfirmTrialEventStageLogic != null)
			{
				var param = new ConfirmTrialEventStageRequest();
				param.CharacterId = characterId;
				param.TrialEventCode = trialEventCode;
				param.TrialEventStageNumber = trialEventStageNumber;
				param.Success = success;
				param.Error = error != null ? error : ErrorHandler;
				// Whatever enumerator the substitute builds becomes this call's result. Returning
				// null from it is not checked here and would reach the caller as is.
				return ConfirmTrialEventStageLogic.Invoke(param);
			}
			else
			{
				return _api.ConfirmTrialEventStage(characterId, trialEventCode, trialEventStageNumber, success, error != null ? error : ErrorHandler, throwIfCancelRequested, reportProgress);
			}
		}
		/// <summary>
		/// Substitute for ConfirmTrialStage. Its request has a stage number but no event code,
		/// unlike ConfirmTrialEventStage.
		/// </summary>
		public System.Func<ConfirmTrialStageRequest, System.Collections.IEnumerator> ConfirmTrialStageLogic { get; set; }
		public System.Collections.IEnumerator ConfirmTrialStage(int characterId, int trialStageNumber, System.Action<Solleren.Eagle.Network.ConfirmTrialStageResponse> success)
		{
			return ConfirmTrialStage(characterId, trialStageNumber, success, null, null, null);
		}

		/// <summary>
		/// The trial-stage variant keeps the same parameter order as the event variant minus
		/// trialEventCode: character first, then stage number.
		/// </summary>
		public System.Collections.IEnumerator ConfirmTrialStage(int characterId, int trialStageNumber, System.Action<Solleren.Eagle.Network.ConfirmTrialStageResponse> success, Solleren.Eagle.Network.RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
		{
			if (ConfirmTrialStageLogic != null)
			{
				var param = new ConfirmTrialStageRequest();
				param.CharacterId = characterId;
				param.TrialStageNumber = trialStageNumber;
				param.Success = success;
				param.Error = error != null ? error : ErrorHandler;
				return ConfirmTrialStageLogic.Invoke(param);
			}
			else
			{
				return _api.ConfirmTrialStage(characterId, trialStageNumber, success, error != null ? error : ErrorHandler, throwIfCancelRequested, reportProgress);
			}
		}
		/// <summary>
		/// Substitute for ConfirmUserAppReward. This operation takes no identifying data from the
		/// caller.
		/// </summary>
		public System.Func<ConfirmUserAppRewardRequest, System.Collections.IEnumerator> ConfirmUserAppRewardLogic { get; set; }
		public System.Collections.IEnumerator ConfirmUserAppReward(System.Action<Solleren.Eagle.Network.ConfirmUserAppRewardResponse> success)
		{
			return ConfirmUserAppReward(success, null, null, null);
		}

		/// <summary>
		/// With no input arguments, the only things that can differ between calls are the callbacks
		/// and whether the substitute is set.
		/// </summary>
		public System.Collections.IEnumerator ConfirmUserAppReward(System.Action<Solleren.Eagle.Network.ConfirmUserAppRewardResponse> success, Solleren.Eagle.Network.RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
		{
			if (ConfirmUserAppRewardLogic != null)
			{
				// Only Success and Error are filled in. A substitute has to produce its response
				// without any caller-supplied values.
				var param = new ConfirmUserAppRewardRequest();
				param.Success = success;
				param.Error = error != null ? error : ErrorHandler;
				return ConfirmUserAppRewardLogic.Invoke(param);
			}
			else
			{
				return _api.ConfirmUserAppReward(success, error != null ? error : ErrorHandler, throwIfCancelRequested, reportProgress);
			}
		}
		/// <summary>
		/// Substitute for ConsumeAndroidReceipt. It receives the character plus the two receipt
		/// strings.
		/// </summary>
		public System.Func<ConsumeAndroidReceiptRequest, System.Collections.IEnumerator> ConsumeAndroidReceiptLogic { get; set; }
		public System.Collections.IEnumerator ConsumeAndroidReceipt(int characterId, string purchaseData, string signature, System.Action<Solleren.Eagle.Network.ConsumeAndroidReceiptResponse> success)
		{
			return ConsumeAndroidReceipt(characterId, purchaseData, signature, success, null, null, null);
		}

		/// <summary>
		/// purchaseData and signature are both strings taken by position. Neither is checked for
		/// null or empty here, so whatever the caller passes reaches the substitute or _api as is.
		/// </summary>
		public System.Collections.IEnumerator ConsumeAndroidReceipt(int characterId, string purchaseData, string signature, System.Action<Solleren.Eagle.Network.ConsumeAndroidReceiptResponse> success, Solleren.Eagle.Network.RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
		{
			if (ConsumeAndroidReceiptLogic != null)
			{
				var param = new ConsumeAndroidReceiptRequest();
				param.CharacterId = characterId;
				param.PurchaseData = purchaseData;
				// The signature is stored next to the purchase data without any processing. Any
				// checking of the pair is left to whoever receives the request.
				param.Signature = signature;
				param.Success = success;
				param.Error = error != null ? error : ErrorHandler;
				return ConsumeAndroidReceiptLogic.Invoke(param);
			}
			else
			{
				return _api.ConsumeAndroidReceipt(characterId, purchaseData, signature, success, error != null ? error : ErrorHandler, throwIfCancelRequested, reportProgress);
			}
		}
		/// <summary>
		/// Substitute for ConsumeIosReceipt. Its request has a single receipt string and no
		/// signature, unlike the Android variant.
		/// </summary>
		public System.Func<ConsumeIosReceiptRequest, System.Collections.IEnumerator> ConsumeIosReceiptLogic { get; set; }
		public System.Collections.IEnumerator ConsumeIosReceipt(int characterId, string receipt, System.Action<Solleren.Eagle.Network.ConsumeIosReceiptResponse> success)
		{
			return ConsumeIosReceipt(characterId, receipt, success, null, null, null);
		}

		/// <summary>
		/// The iOS receipt is a single opaque string copied as given. Unlike the Android path,
		/// there is no second value for the substitute or _api.
		/// </summary>
		public System.Collections.IEnumerator ConsumeIosReceipt(int characterId, string receipt, System.Action<Solleren.Eagle.Network.ConsumeIosReceiptResponse> success, Solleren.Eagle.Network.RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
		{
			if (ConsumeIosReceiptLogic != null)
			{
				var param = new ConsumeIosReceiptRequest();
				param.CharacterId = characterId;
				param.Receipt = receipt;
				param.Success = success;
				param.Error = error != null ? error : ErrorHandler;
				return ConsumeIosReceiptLogic.Invoke(param);
			}
			else
			{
				return _api.ConsumeIosReceipt(characterId, receipt, success, error != null ? error : ErrorHandler, throwIfCancelRequested, reportProgress);
			}
		}
		/// <summary>
		/// Substitute for CreateCharacter. Unlike most operations here, its request has no
		/// character id, only a name and a master code.
		/// </summary>
		public System.Func<CreateCharacterRequest, System.Collections.IEnumerator> CreateCharacterLogic { get; set; }
		public System.Collections.IEnumerator CreateCharacter(string name, int masterCharacterCode, System.Action<Solleren.Eagle.Network.CreateCharacterResponse> success)
		{
			return CreateCharacter(name, masterCharacterCode, success, null, null, null);
		}

		/// <summary>
		/// name is passed through unvalidated. An empty or null name reaches the substitute or _api
		/// exactly as the caller supplied it.
		/// </summary>
		public System.Collections.IEnumerator CreateCharacter(string name, int masterCharacterCode, System.Action<Solleren.Eagle.Network.CreateCharacterResponse> success, Solleren.Eagle.Network.RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
		{
			if (CreateCharacterLogic != null)
			{
				var param = new CreateCharacterRequest();
				param.Name = name;
				param.MasterCharacterCode = masterCharacterCode;
				param.Success = success;
				param.Error = error != null ? error : ErrorHandler;
				return CreateCharacterLogic.Invoke(param);
			}
			else
			{
				return _api.CreateCharacter(name, masterCharacterCode, success, error != null ? error : ErrorHandler, throwIfCancelRequested, reportProgress);
			}
		}
		/// <summary>
		/// Substitute for CreateEncountReplayBattle.
		/// </summary>
		public System.Func<CreateEncountReplayBattleRequest, System.Collections.IEnumerator> CreateEncountReplayBattleLogic { get; set; }
		/// <summary>
		/// exclusiveCharacterIds is a list of nullable ints, and masterHoleSetCode is nullable too.
		/// A null in either place, or null entries in the list, pass through untouched.
		/// </summary>
		public System.Collections.IEnumerator CreateEncountReplayBattle(int characterId, System.Collections.Generic.List<int?> exclusiveCharacterIds, System.Nullable<int> masterHoleSetCode, System.Action<Solleren.Eagle.Network.CreateEncountReplayBattleResponse> success)
		{
			return CreateEncountReplayBattle(characterId, exclusiveCharacterIds, masterHoleSetCode, success, null, null, null);
		}

		public System.Collections.IEnumerator CreateEncountReplayBattle(int characterId, System.Collections.Generic.List<int?> exclusiveCharacterIds, System.Nullable<int> masterHoleSetCode, System.Action<Solleren.Eagle.Network.CreateEncountReplayBattleResponse> success, Solleren.Eagle.Network.RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
		{
			if (CreateEncountReplayBattleLogic != null)
			{
				var param = new CreateEncountReplayBattleRequest();
				param.CharacterId = characterId;
				// The request holds the caller's list object itself, not a copy. Changes the
				// caller makes to the list after this call are visible to a substitute that reads
				// it later.
				param.ExclusiveCharacterIds = exclusiveCharacterIds;
				param.MasterHoleSetCode = masterHoleSetCode;
				param.Success = success;
				param.Error = error != null ? error : ErrorHandler;
				return CreateEncountReplayBattleLogic.Invoke(param);
			}
			else
			{
				// The forwarding call hands the same list reference to _api.
				return _api.CreateEncountReplayBattle(characterId, exclusiveCharacterIds, masterHoleSetCode, success, error != null ? error : ErrorHandler, throwIfCancelRequested, reportProgress);
			}
		}
		/// <summary>
		/// Substitute for CreateGuild.
		/// </summary>
		public System.Func<CreateGuildRequest, System.Collections.IEnumerator> CreateGuildLogic { get; set; }
		/// <summary>
		/// recommended comes before autoApproval here, and both are bool?. A swapped pair compiles
		/// without warning, and null keeps its third state on the way through.
		/// </summary>
		public System.Collections.IEnumerator CreateGuild(int characterId, string name, string comment, bool? recommended, bool? autoApproval, System.Action<Solleren.Eagle.Network.CreateGuildResponse> success)
		{
			return CreateGuild(characterId, name, comment, recommended, autoApproval, success, null, null, null);
		}

		public System.Collections.IEnumerator CreateGuild(int characterId, string name, string comment, bool? recommended, bool? autoApproval, System.Action<Solleren.Eagle.Network.CreateGuildResponse> success, Solleren.Eagle.Network.RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
		{
			if (CreateGuildLogic != null)
			{
				var param = new CreateGuildRequest();
				param.CharacterId = characterId;
				param.Name = name;
				param.Comment = comment;
				// Example: CreateGuild(3, "n", "c", true, false, cb) stores Recommended true and
				// AutoApproval false in the request, in the same order as the parameters.
				param.Recommended = recommended;
				param.AutoApproval = autoApproval;
				param.Success = success;
				param.Error = error != null ? error : ErrorHandler;
				return CreateGuildLogic.Invoke(param);
			}
			else
			{
				return _api.CreateGuild(characterId, name, comment, recommended, autoApproval, success, error != null ? error : ErrorHandler, throwIfCancelRequested, reportProgress);
			}
		}
		/// <summary>
		/// Substitute for CreateGuildMessage.
		/// </summary>
		public System.Func<CreateGuildMessageRequest, System.Collections.IEnumerator> CreateGuildMessageLogic { get; set; }
		/// <summary>
		/// Guild calls put guildId before characterId, while most other calls lead with
		/// characterId. Both are int, so a reversed pair compiles.
		/// </summary>
		public System.Collections.IEnumerator CreateGuildMessage(int guildId, int characterId, string message, System.Action<Solleren.Eagle.Network.CreateGuildMessageResponse> success)
		{
			return CreateGuildMessage(guildId, characterId, message, success, null, null, null);
		}

		public System.Collections.IEnumerator CreateGuildMessage(int guildId, int characterId, string message, System.Action<Solleren.Eagle.Network.CreateGuildMessageResponse> success, Solleren.Eagle.Network.RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
		{
			if (CreateGuildMessageLogic != null)
			{
				var param = new CreateGuildMessageRequest();
				param.GuildId = guildId;
				param.CharacterId = characterId;
				param.Message = message;
				param.Success = success;
				param.Error = error != null ? error : ErrorHandler;
				return CreateGuildMessageLogic.Invoke(param);
			}
			else
			{
				// The message string is forwarded unchanged, including empty or null values.
				return _api.CreateGuildMessage(guildId, characterId, message, success, error != null ? error : ErrorHandler, throwIfCancelRequested, reportProgress);
			}
		}
		/// <summary>
		/// Substitute for CreateGuildRequestApply. It keeps the guild-first id order.
		/// </summary>
		public System.Func<CreateGuildRequestApplyRequest, System.Collections.IEnumerator> CreateGuildRequestApplyLogic { get; set; }
		public System.Collections.IEnumerator CreateGuildRequestApply(int guildId, int characterId, System.Action<Solleren.Eagle.Network.CreateGuildRequestApplyResponse> success)
		{
			return CreateGuildRequestApply(guildId, characterId, success, null, null, null);
		}

		/// <summary>
		/// Two ints only, the guild and the applying character, plus the usual callbacks.
		/// </summary>
		public System.Collections.IEnumerator CreateGuildRequestApply(int guildId, int characterId, System.Action<Solleren.Eagle.Network.CreateGuildRequestApplyResponse> success, Solleren.Eagle.Network.RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
		{
			if (CreateGuildRequestApplyLogic != null)
			{
				var param = new CreateGuildRequestApplyRequest();
				param.GuildId = guildId;
				param.CharacterId = characterId;
				param.Success = success;
				param.Error = error != null ? error : ErrorHandler;
				return CreateGuildRequestApplyLogic.Invoke(param);
			}
			else
			{
				return _api.CreateGuildRequestApply(guildId, characterId, success, error != null ? error : ErrorHandler, throwIfCancelRequested, reportProgress);
			}
		}
		/// <summary>
		/// Substitute for CreateGuildRequestInvite.
		/// </summary>
		public System.Func<CreateGuildRequestInviteRequest, System.Collections.IEnumerator> CreateGuildRequestInviteLogic { get; set; }
		/// <summary>
		/// Three ints in the order guild, acting character, invited character. Nothing here checks
		/// that characterId and invitedCharacterId differ.
		/// </summary>
		public System.Collections.IEnumerator CreateGuildRequestInvite(int guildId, int characterId, int invitedCharacterId, System.Action<Solleren.Eagle.Network.CreateGuildRequestInviteResponse> success)
		{
			return CreateGuildRequestInvite(guildId, characterId, invitedCharacterId, success, null, null, null);
		}

		public System.Collections.IEnumerator CreateGuildRequestInvite(int guildId, int characterId, int invitedCharacterId, System.Action<Solleren.Eagle.Network.CreateGuildRequestInviteResponse> success, Solleren.Eagle.Network.RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
		{
			if (CreateGuildRequestInviteLogic != null)
			{
				var param = new CreateGuildRequestInviteRequest();
				param.GuildId = guildId;
				param.CharacterId = characterId;
				param.InvitedCharacterId = invitedCharacterId;
				param.Success = success;
				param.Error = error != null ? error : ErrorHandler;
				return CreateGuildRequestInviteLogic.Invoke(param);
			}
			else
			{
				// All three ids reach _api in the order they were received.
				return _api.CreateGuildRequestInvite(guildId, characterId, invitedCharacterId, success, error != null ? error : ErrorHandler, throwIfCancelRequested, reportProgress);
			}
		}
		/// <summary>
		/// Substitute for CreateReplayBattle.
		/// </summary>
		public System.Func<CreateReplayBattleRequest, System.Collections.IEnumerator> CreateReplayBattleLogic { get; set; }
		/// <summary>
		/// Here masterHoleSetCode is a plain int, whereas CreateEncountReplayBattle takes int?.
		/// Null cannot be passed to this operation.
		/// </summary>
		public System.Collections.IEnumerator CreateReplayBattle(int characterId, int masterHoleSetCode, System.Action<Solleren.Eagle.Network.CreateReplayBattleResponse> success)
		{
			return CreateReplayBattle(characterId, masterHoleSetCode, success, null, null, null);
		}

		public System.Collections.IEnumerator CreateReplayBattle(int characterId, int masterHoleSetCode, System.Action<Solleren.Eagle.Network.CreateReplayBattleResponse> success, Solleren.Eagle.Network.RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
		{
			if (CreateReplayBattleLogic != null)
			{
				var param = new CreateReplayBattleRequest();
				param.CharacterId = characterId;
				param.MasterHoleSetCode = masterHoleSetCode;
				param.Success = success;
				param.Error = error != null ? error : ErrorHandler;
				return CreateReplayBattleLogic.Invoke(param);
			}
			else
			{
				return _api.CreateReplayBattle(characterId, masterHoleSetCode, success, error != null ? error : ErrorHandler, throwIfCancelRequested, reportProgress);
			}
		}
		/// <summary>
		/// Substitute for DebugRegisterUser.
		/// </summary>
		public System.Func<DebugRegisterUserRequest, System.Collections.IEnumerator> DebugRegisterUserLogic { get; set; }
		/// <summary>
		/// loginId and nickname are both strings taken by position. A swapped pair compiles and
		/// travels on unchanged.
		/// </summary>
		public System.Collections.IEnumerator DebugRegisterUser(string loginId, string nickname, System.Action<Solleren.Eagle.Network.DebugRegisterUserResponse> success)
		{
			return DebugRegisterUser(loginId, nickname, success, null, null, null);
		}

		public System.Collections.IEnumerator DebugRegisterUser(string loginId, string nickname, System.Action<Solleren.Eagle.Network.DebugRegisterUserResponse> success, Solleren.Eagle.Network.RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
		{
			if (DebugRegisterUserLogic != null)
			{
				var param = new DebugRegisterUserRequest();
				param.LoginId = loginId;
				param.Nickname = nickname;
				param.Success = success;
				param.Error = error != null ? error : ErrorHandler;
				return DebugRegisterUserLogic.Invoke(param);
			}
			else
			{
				return _api.DebugRegisterUser(loginId, nickname, success, error != null ? error : ErrorHandler, throwIfCancelRequested, reportProgress);
			}
		}
		/// <summary>
		/// Substitute for DebugRemoveUser. It takes only the login id.
		/// </summary>
		public System.Func<DebugRemoveUserRequest, System.Collections.IEnumerator> DebugRemoveUserLogic { get; set; }
		public System.Collections.IEnumerator DebugRemoveUser(string loginId, System.Action<Solleren.Eagle.Network.DebugRemoveUserResponse> success)
		{
			return DebugRemoveUser(loginId, success, null, null, null);
		}

		public System.Collections.IEnumerator DebugRemoveUser(string loginId, System.Action<Solleren.Eagle.Network.DebugRemoveUserResponse> success, Solleren.Eagle.Network.RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
		{
			if (DebugRemoveUserLogic != null)
			{
				var param = new DebugRemoveUserRequest();
				param.LoginId = loginId;
				param.Success = success;
				param.Error = error != null ? error : ErrorHandler;
				return DebugRemoveUserLogic.Invoke(param);
			}
			else
			{
				// The login id is forwarded as given. This layer sends a null or empty id on
				// without complaint.
				return _api.DebugRemoveUser(loginId, success, error != null ? error : ErrorHandler, throwIfCancelRequested, reportProgress);
			}
		}
		/// <summary>
		/// Substitute for DecideReplayBattleHole.
		/// </summary>
		public System.Func<DecideReplayBattleHoleRequest, System.Collections.IEnumerator> DecideReplayBattleHoleLogic { get; set; }
		/// <summary>
		/// Three ints in the order character, replay battle, master hole. They are copied into the
		/// request in that same order.
		/// </summary>
		public System.Collections.IEnumerator DecideReplayBattleHole(int characterId, int replayBattleId, int masterHoleCode, System.Action<Solleren.Eagle.Network.DecideReplayBattleHoleResponse> success)
		{
			return DecideReplayBattleHole(characterId, replayBattleId, masterHoleCode, success, null, null, null);
		}

		public System.Collections.IEnumerator DecideReplayBattleHole(int characterId, int replayBattleId, int masterHoleCode, System.Action<Solleren.Eagle.Network.DecideReplayBattleHoleResponse> success, Solleren.Eagle.Network.RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
		{
			if (DecideReplayBattleHoleLogic != null)
			{
				var param = new DecideReplayBattleHoleRequest();
				param.CharacterId = characterId;
				param.ReplayBattleId = replayBattleId;
				param.MasterHoleCode = masterHoleCode;
				param.Success = success;
				param.Error = error != null ? error : ErrorHandler;
				return DecideReplayBattleHoleLogic.Invoke(param);
			}
			else
			{
				return _api.DecideReplayBattleHole(characterId, replayBattleId, masterHoleCode, success, error != null ? error : ErrorHandler, throwIfCancelRequested, reportProgress);
			}
		}
		/// <summary>
		/// Substitute for EditCharacterItem.
		/// </summary>
		public System.Func<EditCharacterItemRequest, System.Collections.IEnumerator> EditCharacterItemLogic { get; set; }
		/// <summary>
		/// level and skillLevel are not range-checked here. A zero or negative value reaches the
		/// substitute or _api exactly as passed, and keeping them valid is left to the receiver.
		/// </summary>
		public System.Collections.IEnumerator EditCharacterItem(int characterId, int characterItemId, int level, int skillLevel, System.Action<Solleren.Eagle.Network.EditCharacterItemResponse> success)
		{
			return EditCharacterItem(characterId, characterItemId, level, skillLevel, success, null, null, null);
		}

		public System.Collections.IEnumerator EditCharacterItem(int characterId, int characterItemId, int level, int skillLevel, System.Action<Solleren.Eagle.Network.EditCharacterItemResponse> success, Solleren.Eagle.Network.RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
		{
			if (EditCharacterItemLogic != null)
			{
				var param = new EditCharacterItemRequest();
				param.CharacterId = characterId;
				param.CharacterItemId = characterItemId;
				param.Level = level;
				param.SkillLevel = skillLevel;
				param.Success = success;
				param.Error = error != null ? error : ErrorHandler;
				return EditCharacterItemLogic.Invoke(param);
			}
			else
			{
				return _api.EditCharacterItem(characterId, characterItemId, level, skillLevel, success, error != null ? error : ErrorHandler, throwIfCancelRequested, reportProgress);
			}
		}
		/// <summary>
		/// Substitute for EditGuild.
		/// </summary>
		public System.Func<EditGuildRequest, System.Collections.IEnumerator> EditGuildLogic { get; set; }
		/// <summary>
		/// The order is autoApproval, autoKick, recommended, which differs from CreateGuild's
		/// recommended, autoApproval. All are bool?, so an argument list copied from CreateGuild
		/// compiles but fills different fields.
		/// </summary>
		public System.Collections.IEnumerator EditGuild(int guildId, int characterId, string name, string comment, bool? autoApproval, bool? autoKick, bool? recommended, System.Action<Solleren.Eagle.Network.EditGuildResponse> success)
		{
			return EditGuild(guildId, characterId, name, comment, autoApproval, autoKick, recommended, success, null, null, null);
		}

		public System.Collections.IEnumerator EditGuild(int guildId, int characterId, string name, string comment, bool? autoApproval, bool? autoKick, bool? recommended, System.Action<Solleren.Eagle.Network.EditGuildResponse> success, Solleren.Eagle.Network.RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
		{
			if (EditGuildLogic != null)
			{
				var param = new EditGuildRequest();
				param.GuildId = guildId;
				param.CharacterId = characterId;
				param.Name = name;
				param.Comment = comment;
				// Example: EditGuild(1, 2, "n", "c", true, false, null, cb) stores AutoApproval
				// true, AutoKick false and Recommended null.
				param.AutoApproval = autoApproval;
				param.AutoKick = autoKick;
				param.Recommended = recommended;
				param.Success = success;
				param.Error = error != null ? error : ErrorHandler;
				return EditGuildLogic.Invoke(param);
			}
			else
			{
				return _api.EditGuild(guildId, characterId, name, comment, autoApproval, autoKick, recommended, success, error != null ? error : ErrorHandler, throwIfCancelRequested, reportProgress);
			}
		}
		/// <summary>
		/// Substitute for EnchantEquipment.
		/// </summary>
		public System.Func<EnchantEquipmentRequest, System.Collections.IEnumerator> EnchantEquipmentLogic { get; set; }
		/// <summary>
		/// The base and merge item ids are both int and taken by position. Nothing here prevents
		/// passing the same id twice or swapping the two.
		/// </summary>
		public System.Collections.IEnumerator EnchantEquipment(int characterId, int baseCharacterItemId, int mergeCharacterItemId, System.Action<Solleren.Eagle.Network.EnchantEquipmentResponse> success)
		{
			return EnchantEquipment(characterId, baseCharacterItemId, mergeCharacterItemId, success, null, null, null);
		}

		public System.Collections.IEnumerator EnchantEquipment(int characterId, int baseCharacterItemId, int mergeCharacterItemId, System.Action<Solleren.Eagle.Network.EnchantEquipmentResponse> success, Solleren.Eagle.Network.RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
		{
			if (EnchantEquipmentLogic != null)
			{
				var param = new EnchantEquipmentRequest();
				param.CharacterId = characterId;
				param.BaseCharacterItemId = baseCharacterItemId;
				param.MergeCharacterItemId = mergeCharacterItemId;
				param.Success = success;
				param.Error = error != null ? error : ErrorHandler;
				return EnchantEquipmentLogic.Invoke(param);
			}
			else
			{
				return _api.EnchantEquipment(characterId, baseCharacterItemId, mergeCharacterItemId, success, error != null ? error : ErrorHandler, throwIfCancelRequested, reportProgress);
			}
		}
		/// <summary>
		/// Substitute for ErrorReport.
		/// </summary>
		public System.Func<ErrorReportRequest, System.Collections.IEnumerator> ErrorReportLogic { get; set; }
		/// <summary>
		/// characterId is nullable here and sits third, so a report can be sent with no character
		/// at all. clientTime is a double copied without conversion.
		/// </summary>
		public System.Collections.IEnumerator ErrorReport(string message, string version, int? characterId, double clientTime, string errorType, System.Action<Solleren.Eagle.Network.ErrorReportResponse> success)
		{
			return ErrorReport(message, version, characterId, clientTime, errorType, success, null, null, null);
		}

		/// <summary>
		/// If the report itself fails and the caller gave no handler, the failure goes to the
		/// shared ErrorHandler like any other call.
		/// </summary>
		public System.Collections.IEnumerator ErrorReport(string message, string version, int? characterId, double clientTime, string errorType, System.Action<Solleren.Eagle.Network.ErrorReportResponse> success, Solleren.Eagle.Network.RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
		{
			if (ErrorReportLogic != null)
			{
				var param = new ErrorReportRequest();
				param.Message = message;
				param.Version = version;
				param.CharacterId = characterId;
				param.ClientTime = clientTime;
				param.ErrorType = errorType;
				param.Success = success;
				param.Error = error != null ? error : ErrorHandler;
				return ErrorReportLogic.Invoke(param);
			}
			else
			{
				// The forwarding call keeps the five report fields in their declared order, with
				// the nullable id still in third place.
				return _api.ErrorReport(message, version, characterId, clientTime, errorType, success, error != null ? error : ErrorHandler, throwIfCancelRequested, reportProgress);
			}
		}
		/// <summary>
		/// Substitute for FinishHole.
		/// </summary>
		public System.Func<FinishHoleRequest, System.Collections.IEnumerator> FinishHoleLogic { get; set; }
		/// <summary>
		/// sessionKey is a string passed through unread. strokeCount and playPoints are ints with
		/// no bounds checked at this layer.
		/// </summary>
		public System.Collections.IEnumerator FinishHole(int characterId, string sessionKey, int strokeCount, int playPoints, System.Action<Solleren.Eagle.Network.FinishHoleResponse> success)
		{
			return FinishHole(characterId, sessionKey, strokeCount, playPoints, success, null, null, null);
		}

		public System.Collections.IEnumerator FinishHole(int characterId, string sessionKey, int strokeCount, int playPoints, System.Action<Solleren.Eagle.Network.FinishHoleResponse> success, Solleren.Eagle.Network.RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
		{
			if (FinishHoleLogic != null)
			{
				var param = new FinishHoleRequest();
				param.CharacterId = characterId;
				param.SessionKey = sessionKey;
				param.StrokeCount = strokeCount;
				param.PlayPoints = playPoints;
				param.Success = success;
				param.Error = error != null ? error : ErrorHandler;
				return FinishHoleLogic.Invoke(param);
			}
			else
			{
				// All four values go to _api unchanged along with the usual callbacks.
				return _api.FinishHole(characterId, sessionKey, strokeCount, playPoints, success, error != null ? error : ErrorHandler, throwIfCancelRequested, reportProgress);
			}
		}
		/// <summary>
		/// Substitute for FinishNightmareStage.
		/// </summary>
		public System.Func<FinishNightmareStageRequest, System.Collections.IEnumerator> FinishNightmareStageLogic { get; set; }
		/// <summary>
		/// The parameter here is named playPoint, whereas FinishHole uses playPoints. holeRecords
		/// is a single string that this layer neither parses nor checks.
		/// </summary>
		public System.Collections.IEnumerator FinishNightmareStage(int characterId, string sessionKey, int strokeCount, int playPoint, string holeRecords, System.Action<Solleren.Eagle.Network.FinishNightmareStageResponse> success)
		{
			return FinishNightmareStage(characterId, sessionKey, strokeCount, playPoint, holeRecords, success, null, null, null);
		}

		public System.Collections.IEnumerator FinishNightmareStage(int characterId, string sessionKey, int strokeCount, int playPoint, string holeRecords, System.Action<Solleren.Eagle.Network.FinishNightmareStageResponse> success, Solleren.Eagle.Network.RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
		{
			if (FinishNightmareStageLogic != null)
			{
				var param = new FinishNightmareStageRequest();
				param.CharacterId = characterId;
				param.SessionKey = sessionKey;
				param.StrokeCount = strokeCount;
				param.PlayPoint = playPoint;
				// The hole records string is stored as received. Any structure inside it is left
				// for the substitute or _api to interpret.
				param.HoleRecords = holeRecords;
				param.Success = success;
				param.Error = error != null ? error : ErrorHandler;
				return FinishNightmareStageLogic.Invoke(param);
			}
			else
			{
				return _api.FinishNightmareStage(characterId, sessionKey, strokeCount, playPoint, holeRecords, success, error != null ? error : ErrorHandler, throwIfCancelRequested, reportProgress);
			}
		}
		/// <summary>
		/// Substitute for FinishTrialEventStage.
		/// </summary>
		public System.Func<FinishTrialEventStageRequest, System.Collections.IEnumerator> FinishTrialEventStageLogic { get; set; }
		/// <summary>
		/// result is a plain bool and cannot be null. trophyCount, playPoint and clearTime are ints
		/// that pass through with no range checks.
		/// </summary>
		public System.Collections.IEnumerator FinishTrialEventStage(int characterId, int trialEventCode, string sessionKey, bool result, int trophyCount, int playPoint, int clearTime, System.Action<Solleren.Eagle.Network.FinishTrialEventStageResponse> success)
		{
			return FinishTrialEventStage(characterId, trialEventCode, sessionKey, result, trophyCount, playPoint, clearTime, success, null, null, null);
		}

		public System.Collections.IEnumerator FinishTrialEventStage(int characterId, int trialEventCode, string sessionKey, bool result, int trophyCount, int playPoint, int clearTime, System.Action<Solleren.Eagle.Network.FinishTrialEventStageResponse> success, Solleren.Eagle.Network.RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
		{
			if (FinishTrialEventStageLogic != null)
			{
				var param = new FinishTrialEventStageRequest();
				param.CharacterId = characterId;
				param.TrialEventCode = trialEventCode;
				param.SessionKey = sessionKey;
				param.Result = result;
				param.TrophyCount = trophyCount;
				param.PlayPoint = playPoint;
				param.ClearTime = clearTime;
				param.Success = success;
				param.Error = error != null ? error : ErrorHandler;
				return FinishTrialEventStageLogic.Invoke(param);
			}
			else
			{
				// The forwarding call keeps trialEventCode in second position, ahead of
				// sessionKey.
				return _api.FinishTrialEventStage(characterId, trialEventCode, sessionKey, result, trophyCount, playPoint, clearTime, success, error != null ? error : ErrorHandler, throwIfCancelRequested, reportProgress);
			}
		}
		/// <summary>
		/// Substitute for FinishTrialStage. It has the same fields as the event variant minus
		/// trialEventCode.
		/// </summary>
		public System.Func<FinishTrialStageRequest, System.Collections.IEnumerator> FinishTrialStageLogic { get; set; }
		public System.Collections.IEnumerator FinishTrialStage(int characterId, string sessionKey, bool result, int trophyCount, int playPoint, int clearTime, System.Action<Solleren.Eagle.Network.FinishTrialStageResponse> success)
		{
			return FinishTrialStage(characterId, sessionKey, result, trophyCount, playPoint, clearTime, success, null, null, null);
		}

		/// <summary>
		/// This mirrors FinishTrialEventStage with one int fewer. Code that copies arguments
		/// between the two must drop the second one, or every following value shifts by one
		/// position.
		/// </summary>
		public System.Collections.IEnumerator FinishTrialStage(int characterId, string sessionKey, bool result, int trophyCount, int playPoint, int clearTime, System.Action<Solleren.Eagle.Network.FinishTrialStageResponse> success, Solleren.Eagle.Network.RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
		{
			if (FinishTrialStageLogic != null)
			{
				var param = new FinishTrialStageRequest();
				param.CharacterId = characterId;
				param.SessionKey = sessionKey;
				param.Result = result;
				param.TrophyCount = trophyCount;
				param.PlayPoint = playPoint;
				param.ClearTime = clearTime;
				param.Success = success;
				param.Error = error != null ? error : ErrorHandler;
				return FinishTrialStageLogic.Invoke(param);
			}
			else
			{
				return _api.FinishTrialStage(characterId, sessionKey, result, trophyCount, playPoint, clearTime, success, error != null ? error : ErrorHandler, throwIfCancelRequested, reportProgress);
			}
		}
		/// <summary>
		/// Substitute for GachaExecute.
		/// </summary>
		public System.Func<GachaExecuteRequest, System.Collections.IEnumerator> GachaExecuteLogic { get; set; }
		/// <summary>
		/// Three ints in the order character, gacha code, draw type code. A swapped code pair
		/// compiles and is passed on unchanged.
		/// </summary>
		public System.Collections.IEnumerator GachaExecute(int characterId, int gachaCode, int gachaDrawTypeCode, System.Action<Solleren.Eagle.Network.GachaExecuteResponse> success)
		{
			return GachaExecute(characterId, gachaCode, gachaDrawTypeCode, success, null, null, null);
		}
		/// <summary>
		/// The dispatch is the same as for the other calls, so a substitute here can return a
		/// scripted result without contacting _api.
		/// </summary>
		public System.Collections.IEnumerator GachaExecute(int characterId, int gachaCode, int gachaDrawTypeCode, System.Action<Solleren.Eagle.Network.GachaExecuteResponse> success, Solleren.Eagle.Network.RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
		{
			if (GachaExecuteLogic != null)
			{
				var param = new GachaExecuteRequest();
				param.CharacterId = characterId;
				param.GachaCode = gachaCode;
				param.GachaDrawTypeCode = gachaDrawTypeCode;
				param.Success = success;
				param.Error = error != null ? error : ErrorHandler;
				return GachaExecuteLogic.Invoke(param);
			}
			else
			{
				return _api.GachaExecute(characterId, gachaCode, gachaDrawTypeCode, success, error != null ? error : ErrorHandler, throwIfCancelRequested, reportProgress);
			}
		}
		/// <summary>
		/// Substitute for GameLogin. Its request carries the device id and the SNS id but no
		/// character id.
		/// </summary>
		public System.Func<GameLoginRequest, System.Collections.IEnumerator> GameLoginLogic { get; set; }
		/// <summary>
		/// deviceUniqueId and snsId are both strings taken by position. Neither is checked, so null
		/// or empty values reach the substitute or _api.
		/// </summary>
		public System.Collections.IEnumerator GameLogin(string deviceUniqueId, string snsId, System.Action<Solleren.Eagle.Network.GameLoginResponse> success)
		{
			return GameLogin(deviceUniqueId, snsId, success, null, null, null);
		}

		public System.Collections.IEnumerator GameLogin(string deviceUniqueId, string snsId, System.Action<Solleren.Eagle.Network.GameLoginResponse> success, Solleren.Eagle.Network.RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
		{
			if (GameLoginLogic != null)
			{
				var param = new GameLoginRequest();
				param.DeviceUniqueId = deviceUniqueId;
				param.SnsId = snsId;
				param.Success = success;
				param.Error = error != null ? error : ErrorHandler;
				return GameLoginLogic.Invoke(param);
			}
			else
			{
				// Without a substitute, the login goes to _api together with the cancel check and
				// progress callback, which the substitute path never receives.
				return _api.GameLogin(deviceUniqueId, snsId, success, error != null ? error : ErrorHandler, throwIfCancelRequested, reportProgress);
			}
		}
	}
}
