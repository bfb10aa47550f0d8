/*
 * Wraps another APIInterface so that any remote call can be answered by a replaceable delegate
 * instead of the wrapped object. Each call has two overloads. The short one passes null for error,
 * throwIfCancelRequested and reportProgress to the full one. The full one picks the caller's error
 * handler, or else the shared ErrorHandler. If the matching *Logic property is set, it packs the
 * arguments into a request object and returns that delegate's enumerator; otherwise it forwards to
 * the wrapped object. ErrorHandler, BaseUrl, Logger and the common parameters all live on the
 * wrapped object, so both objects share that state.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Solleren.Eagle.Network
{
	public partial class APIDummyServer : APIInterface
	{
		/// <summary>
		/// The object that every forwarded call and shared setting goes to. Only the constructor
		/// assigns it, so all forwarding in this class targets the same instance.
		/// </summary>
		private APIInterface _api;
		/// <summary>
		/// Stores api as given, with no null check. With null, the first member that reaches _api
		/// throws NullReferenceException. That includes a hooked call made with a null error
		/// argument, because the error fallback reads ErrorHandler from _api.
		/// </summary>
		public APIDummyServer(APIInterface api)
		{
			_api = api;
		}

		/// <summary>
		/// No copy is kept here: reads and writes go straight to the wrapped object. Assigning it
		/// through either object changes the fallback used by every call given a null error
		/// argument, including requests handed to the *Logic delegates.
		/// </summary>
		public RpcErrorHandler ErrorHandler
		{
			get
			{
				return _api.ErrorHandler;
			}
			set
			{
				_api.ErrorHandler = value;
			}
		}

		/// <summary>
		/// Pure pass-through; the wrapper holds no URL of its own, and no request object passed to
		/// a *Logic delegate carries it.
		/// </summary>
		public string BaseUrl
		{
			get
			{
				return _api.BaseUrl;
			}
			
			set
			{
				_api.BaseUrl = value;
			}
		}

		/// <summary>
		/// Pass-through like BaseUrl, so the logger set here is the wrapped object's logger.
		/// </summary>
		public RpcLogger Logger
		{
			get
			{
				return _api.Logger;
			}
			
			set
			{
				_api.Logger = value;
			}
		}

		/// <summary>
		/// The wrapped object stores the common parameters. The request objects built for *Logic
		/// delegates carry only per-call arguments and callbacks, so parameters added here do not
		/// reach a delegate through its request.
		/// </summary>
		public void AddCommonParameter(string key, string value)
		{
			_api.AddCommonParameter(key, value);
		}
		
		/// <summary>
		/// Returns exactly what the wrapped object returns for the key; the wrapper adds no
		/// handling of its own for a key that was never added.
		/// </summary>
		public string RemoveCommonParameter(string key)
		{
			return _api.RemoveCommonParameter(key);
		}

		/// <summary>
		/// Unlike ErrorHandler, BaseUrl and Logger, this is an auto-property held by the wrapper
		/// itself, so assigning it here sets nothing on the wrapped object.
		/// </summary>
		public ResponseHeadersReceived OnResponseHeadersReceived { get; set; }

		#region CheckVersion 

		/// <summary>
		/// When non-null, replaces the wrapped object's CheckVersion for this wrapper. The Func
		/// receives a CheckVersionRequest built from the call's arguments, and the enumerator it
		/// returns is what the caller runs. Setting it back to null restores forwarding.
		/// </summary>
		public Func<CheckVersionRequest, IEnumerator> CheckVersionLogic { get; set; }
		/// <summary>
		/// Example: CheckVersion(null, 3, cb) runs as CheckVersion(null, 3, cb, null, null, null),
		/// so the error handler falls back to ErrorHandler.
		/// </summary>
		public IEnumerator CheckVersion(
			int? os,
			int version,
			Action<CheckVersionResponse> success)
		{
			return CheckVersion(
				os,
				version,
				success,
				error:null,
				throwIfCancelRequested:null,
				reportProgress:null);
		}
	
		public IEnumerator CheckVersion(
			int? os,
			int version,
			Action<CheckVersionResponse> success, 
			RpcErrorHandler error, 
			Action throwIfCancelRequested, 
			Action<float> reportProgress)
		{
			// The property is read on every call, not captured, so a delegate can be set or
			// cleared between calls. This method has no yield, so the delegate runs as soon as
			// CheckVersion is called, not when the returned enumerator is first advanced.
			if(CheckVersionLogic != null)
			{
				// throwIfCancelRequested and reportProgress are not copied into the request, so a
				// delegate cannot use them. The error field takes the caller's handler if given,
				// else ErrorHandler as read at this moment; later changes to ErrorHandler do not
				// alter a request already built.
				return CheckVersionLogic(new CheckVersionRequest{							
					Os = os,
					Version = version,
					Success = success,
					Error = error != null ? error : ErrorHandler});
			}
			// Without a delegate, every argument reaches the wrapped object unchanged except
			// error. It is still defaulted to ErrorHandler, so it arrives as null only when
			// ErrorHandler itself is null.
			return _api.CheckVersion(
				os,
				version,
				success, 
				error != null ? error : ErrorHandler, 
				throwIfCancelRequested, 
				reportProgress);
		}

		#endregion
	
		#region Login 

		/// <summary>
		/// Delegate for Login; its request carries Token, Success and the resolved Error. A null
		/// token goes through to the delegate or the wrapped object unchecked.
		/// </summary>
		public Func<LoginRequest, IEnumerator> LoginLogic { get; set; }
		/// <summary>
		/// Delegates to the full overload with no error handler, cancellation check or progress
		/// callback.
		/// </summary>
		public IEnumerator Login(
			string token,
			Action<LoginResponse> success)
		{
			return Login(
				token,
				success,
				error:null,
				throwIfCancelRequested:null,
				reportProgress:null);
		}
	
		public IEnumerator Login(
			string token,
			Action<LoginResponse> success, 
			RpcErrorHandler error, 
			Action throwIfCancelRequested, 
			Action<float> reportProgress)
		{
			// Example: with LoginLogic set and ErrorHandler h, Login("abc", cb) hands the delegate
			// a LoginRequest with Token "abc", Success cb and Error h, and returns its enumerator.
			// The wrapped Login is not called.
			if(LoginLogic != null)
			{
				return LoginLogic(new LoginRequest{							
					Token = token,
					Success = success,
					Error = error != null ? error : ErrorHandler});
			}
			return _api.Login(
				token,
				success, 
				error != null ? error : ErrorHandler, 
				throwIfCancelRequested, 
				reportProgress);
		}

		#endregion
	
		#region Logout 

		/// <summary>
		/// Logout has no data arguments, so its request holds only Success and Error.
		/// </summary>
		public Func<LogoutRequest, IEnumerator> LogoutLogic { get; set; }
		public IEnumerator Logout(
			Action<LogoutResponse> success)
		{
			return Logout(
				success,
				error:null,
				throwIfCancelRequested:null,
				reportProgress:null);
		}
	
		/// <summary>
		/// Same dispatch as the other calls: the delegate if set, else the wrapped Logout, with the
		/// error handler resolved the same way in both paths.
		/// </summary>
		public IEnumerator Logout(
			Action<LogoutResponse> success, 
			RpcErrorHandler error, 
			Action throwIfCancelRequested, 
			Action<float> reportProgress)
		{
			if(LogoutLogic != null)
			{
				return LogoutLogic(new LogoutRequest{							
									Success = success,
					Error = error != null ? error : ErrorHandler});
			}
			return _api.Logout(
				success, 
				error != null ? error : ErrorHandler, 
				throwIfCancelRequested, 
				reportProgress);
		}

		#endregion
	
		#region SanitizeCharacterName 

		/// <summary>
		/// Delegate for SanitizeCharacterName; its request carries Name together with the
		/// callbacks.
		/// </summary>
		public Func<SanitizeCharacterNameRequest, IEnumerator> SanitizeCharacterNameLogic { get; set; }
		public IEnumerator SanitizeCharacterName(
			string name,
			Action<SanitizeCharacterNameResponse> success)
		{
			return SanitizeCharacterName(
				name,
				success,
				error:null,
				throwIfCancelRequested:null,
				reportProgress:null);
		}
	
		/// <summary>
		/// The name string is passed through without trimming or validation; whatever checking
		/// exists happens in the delegate or the wrapped object.
		/// </summary>
		public IEnumerator SanitizeCharacterName(
			string name,
			Action<SanitizeCharacterNameResponse> success, 
			RpcErrorHandler error, 
			Action throwIfCancelRequested, 
			Action<float> reportProgress)
		{
			if(SanitizeCharacterNameLogic != null)
			{
				return SanitizeCharacterNameLogic(new SanitizeCharacterNameRequest{							
					Name = name,
					Success = success,
					Error = error != null ? error : ErrorHandler});
			}
			return _api.SanitizeCharacterName(
				name,
				success, 
				error != null ? error : ErrorHandler, 
				throwIfCancelRequested, 
				reportProgress);
		}

		#endregion
	
		#region TapGameStart 

		/// <summary>
		/// Like Logout, TapGameStart takes only callbacks, so its request has just Success and
		/// Error.
		/// </summary>
		public Func<TapGameStartRequest, IEnumerator> TapGameStartLogic { get; set; }
		public IEnumerator TapGameStart(
			Action<TapGameStartResponse> success)
		{
			return TapGameStart(
				success,
				error:null,
				throwIfCancelRequested:null,
				reportProgress:null);
		}
	
		public IEnumerator TapGameStart(
			Action<TapGameStartResponse> success, 
			RpcErrorHandler error, 
			Action throwIfCancelRequested, 
			Action<float> reportProgress)
		{
			// If TapGameStartLogic returns null, that null is what the caller receives; the
			// wrapper does not fall back to the wrapped object in that case.
			if(TapGameStartLogic != null)
			{
				return TapGameStartLogic(new TapGameStartRequest{							
									Success = success,
					Error = error != null ? error : ErrorHandler});
			}
			return _api.TapGameStart(
				success, 
				error != null ? error : ErrorHandler, 
				throwIfCancelRequested, 
				reportProgress);
		}

		#endregion
	
		#region AcceptGuildRequest 

		/// <summary>
		/// Delegate for AcceptGuildRequest; the request copies characterId and the nullable
		/// guildRequestId.
		/// </summary>
		public Func<AcceptGuildRequestRequest, IEnumerator> AcceptGuildRequestLogic { get; set; }
		public IEnumerator AcceptGuildRequest(
			int characterId,
	int? guildRequestId,
			Action<AcceptGuildRequestResponse> success)
		{
			return AcceptGuildRequest(
				characterId,
				guildRequestId,
				success,
				error:null,
				throwIfCancelRequested:null,
				reportProgress:null);
		}
	
		/// <summary>
		/// guildRequestId may be null and is forwarded as null in both paths; nothing here
		/// substitutes a default.
		/// </summary>
		public IEnumerator AcceptGuildRequest(
			int characterId,
	int? guildRequestId,
			Action<AcceptGuildRequestResponse> success, 
			RpcErrorHandler error, 
			Action throwIfCancelRequested, 
			Action<float> reportProgress)
		{
			if(AcceptGuildRequestLogic != null)
			{
				return AcceptGuildRequestLogic(new AcceptGuildRequestRequest{							
					CharacterId = characterId,
	GuildRequestId = guildRequestId,
					Success = success,
					Error = error != null ? error : ErrorHandler});
			}
			return _api.AcceptGuildRequest(
				characterId,
				guildRequestId,
				success, 
				error != null ? error : ErrorHandler, 
				throwIfCancelRequested, 
				reportProgress);
		}

		#endregion
	
		#region AddCharacterItem 

		/// <summary>
		/// Delegate for AddCharacterItem; its request holds the three integers plus the callbacks.
		/// </summary>
		public Func<AddCharacterItemRequest, IEnumerator> AddCharacterItemLogic { get; set; }
		public IEnumerator AddCharacterItem(
			int characterId,
	int masterItemCode,
	int amount,
			Action<AddCharacterItemResponse> success)
		{
			return AddCharacterItem(
				characterId,
				masterItemCode,
				amount,
				success,
				error:null,
				throwIfCancelRequested:null,
				reportProgress:null);
		}
	
		/// <summary>
		/// Arguments are forwarded in the declared order: characterId, masterItemCode, amount. All
		/// three are int, so the compiler would not catch a swapped pair.
		/// </summary>
		public IEnumerator AddCharacterItem(
			int characterId,
	int masterItemCode,
	int amount,
			Action<AddCharacterItemResponse> success, 
			RpcErrorHandler error, 
			Action throwIfCancelRequested, 
			Action<float> reportProgress)
		{
			if(AddCharacterItemLogic != null)
			{
				// Example: AddCharacterItem(7, 1001, 3, cb) with the delegate set builds a request
				// with CharacterId 7, MasterItemCode 1001 and Amount 3. No range check on amount
				// happens here, so 0 or negative values pass through.
				return AddCharacterItemLogic(new AddCharacterItemRequest{							
					CharacterId = characterId,
	MasterItemCode = masterItemCode,
	Amount = amount,
					Success = success,
					Error = error != null ? error : ErrorHandler});
			}
			return _api.AddCharacterItem(
				characterId,
				masterItemCode,
				amount,
				success, 
				error != null ? error : ErrorHandler, 
				throwIfCancelRequested, 
				reportProgress);
		}

		#endregion
	
		#region ApplyUserAppReward 

		/// <summary>
		/// Delegate for ApplyUserAppReward; the request holds AppRewardCode and the callbacks.
		/// </summary>
		public Func<ApplyUserAppRewardRequest, IEnumerator> ApplyUserAppRewardLogic { get; set; }
		public IEnumerator ApplyUserAppReward(
			int appRewardCode,
			Action<ApplyUserAppRewardResponse> success)
		{
			return ApplyUserAppReward(
				appRewardCode,
				success,
				error:null,
				throwIfCancelRequested:null,
				reportProgress:null);
		}
	
		/// <summary>
		/// Single-argument call, dispatched like the others: the delegate if set, else the wrapped
		/// ApplyUserAppReward.
		/// </summary>
		public IEnumerator ApplyUserAppReward(
			int appRewardCode,
			Action<ApplyUserAppRewardResponse> success, 
			RpcErrorHandler error, 
			Action throwIfCancelRequested, 
			Action<float> reportProgress)
		{
			if(ApplyUserAppRewardLogic != null)
			{
				return ApplyUserAppRewardLogic(new ApplyUserAppRewardRequest{							
					AppRewardCode = appRewardCode,
					Success = success,
					Error = error != null ? error : ErrorHandler});
			}
			return _api.ApplyUserAppReward(
				appRewardCode,
				success, 
				error != null ? error : ErrorHandler, 
				throwIfCancelRequested, 
				reportProgress);
		}

		#endregion
	
		#region ApproveGuildRequest 

		/// <summary>
		/// Delegate for ApproveGuildRequest; it has the same argument shape as AcceptGuildRequest
		/// and CancelGuildRequest but its own request type.
		/// </summary>
		public Func<ApproveGuildRequestRequest, IEnumerator> ApproveGuildRequestLogic { get; set; }
		public IEnumerator ApproveGuildRequest(
			int characterId,
	int? guildRequestId,
			Action<ApproveGuildRequestResponse> success)
		{
			return ApproveGuildRequest(
				characterId,
				guildRequestId,
				success,
				error:null,
				throwIfCancelRequested:null,
				reportProgress:null);
		}
	
		public IEnumerator ApproveGuildRequest(
			int characterId,
	int? guildRequestId,
			Action<ApproveGuildRequestResponse> success, 
			RpcErrorHandler error, 
			Action throwIfCancelRequested, 
			Action<float> reportProgress)
		{
			// A null guildRequestId is passed on as null, and the delegate receives it in
			// GuildRequestId.
			if(ApproveGuildRequestLogic != null)
			{
				return ApproveGuildRequestLogic(new ApproveGuildRequestRequest{							
					CharacterId = characterId,
	GuildRequestId = guildRequestId,
					Success = success,
					Error = error != null ? error : ErrorHandler});
			}
			return _api.ApproveGuildRequest(
				characterId,
				guildRequestId,
				success, 
				error != null ? error : ErrorHandler, 
				throwIfCancelRequested, 
				reportProgress);
		}

		#endregion
	
		#region BoxGachaContents 

		/// <summary>
		/// Delegate for BoxGachaContents. BoxGachaContents, BoxGachaReset and BoxGachaStatus all
		/// take characterId and gachaCode but have separate delegates, so setting one leaves the
		/// other two forwarding.
		/// </summary>
		public Func<BoxGachaContentsRequest, IEnumerator> BoxGachaContentsLogic { get; set; }
		public IEnumerator BoxGachaContents(
			int characterId,
	int gachaCode,
			Action<BoxGachaContentsResponse> success)
		{
			return BoxGachaContents(
				characterId,
				gachaCode,
				success,
				error:null,
				throwIfCancelRequested:null,
				reportProgress:null);
		}
	
		public IEnumerator BoxGachaContents(
			int characterId,
	int gachaCode,
			Action<BoxGachaContentsResponse> success, 
			RpcErrorHandler error, 
			Action throwIfCancelRequested, 
			Action<float> reportProgress)
		{
			// Example: BoxGachaContents(5, 20, cb, myErr, null, null) with the delegate set gives
			// a request with CharacterId 5, GachaCode 20 and Error myErr. ErrorHandler is not read
			// because myErr is not null.
			if(BoxGachaContentsLogic != null)
			{
				return BoxGachaContentsLogic(new BoxGachaContentsRequest{							
					CharacterId = characterId,
	GachaCode = gachaCode,
					Success = success,
					Error = error != null ? error : ErrorHandler});
			}
			return _api.BoxGachaContents(
				characterId,
				gachaCode,
				success, 
				error != null ? error : ErrorHandler, 
				throwIfCancelRequested, 
				reportProgress);
		}

		#endregion
	
		#region BoxGachaReset 

		/// <summary>
		/// Delegate for BoxGachaReset, independent of the Contents and Status delegates.
		/// </summary>
		public Func<BoxGachaResetRequest, IEnumerator> BoxGachaResetLogic { get; set; }
		public IEnumerator BoxGachaReset(
			int characterId,
	int gachaCode,
			Action<BoxGachaResetResponse> success)
		{
			return BoxGachaReset(
				characterId,
				gachaCode,
				success,
				error:null,
				throwIfCancelRequested:null,
				reportProgress:null);
		}
	
		public IEnumerator BoxGachaReset(
			int characterId,
	int gachaCode,
			Action<BoxGachaResetResponse> success, 
			RpcErrorHandler error, 
			Action throwIfCancelRequested, 
			Action<float> reportProgress)
		{
			// Same dispatch as BoxGachaContents. Note that the wrapped object receives the real
			// cancellation and progress callbacks, while a delegate does not.
			if(BoxGachaResetLogic != null)
			{
				return BoxGachaResetLogic(new BoxGachaResetRequest{							
					CharacterId = characterId,
	GachaCode = gachaCode,
					Success = success,
					Error = error != null ? error : ErrorHandler});
			}
			return _api.BoxGachaReset(
				characterId,
				gachaCode,
				success, 
				error != null ? error : ErrorHandler, 
				throwIfCancelRequested, 
				reportProgress);
		}

		#endregion
	
		#region BoxGachaStatus 

		/// <summary>
		/// Delegate for BoxGachaStatus; its request mirrors those of the other two BoxGacha calls.
		/// </summary>
		public Func<BoxGachaStatusRequest, IEnumerator> BoxGachaStatusLogic { get; set; }
		public IEnumerator BoxGachaStatus(
			int characterId,
	int gachaCode,
			Action<BoxGachaStatusResponse> success)
		{
			return BoxGachaStatus(
				characterId,
				gachaCode,
				success,
				error:null,
				throwIfCancelRequested:null,
				reportProgress:null);
		}
	
		/// <summary>
		/// Forwards characterId and gachaCode positionally; both are int, so their order must stay
		/// matched to the wrapped object's signature.
		/// </summary>
		public IEnumerator BoxGachaStatus(
			int characterId,
	int gachaCode,
			Action<BoxGachaStatusResponse> success, 
			RpcErrorHandler error, 
			Action throwIfCancelRequested, 
			Action<float> reportProgress)
		{
			if(BoxGachaStatusLogic != null)
			{
				return BoxGachaStatusLogic(new BoxGachaStatusRequest{							
					CharacterId = characterId,
	GachaCode = gachaCode,
					Success = success,
					Error = error != null ? error : ErrorHandler});
			}
			return _api.BoxGachaStatus(
				characterId,
				gachaCode,
				success, 
				error != null ? error : ErrorHandler, 
				throwIfCancelRequested, 
				reportProgress);
		}

		#endregion
	
		#region BuyShopItem 

		/// <summary>
		/// Delegate for BuyShopItem; the request carries CharacterId, LineupCode and PriceCp.
		/// </summary>
		public Func<BuyShopItemRequest, IEnumerator> BuyShopItemLogic { get; set; }
		public IEnumerator BuyShopItem(
			int characterId,
	int lineupCode,
	int priceCp,
			Action<BuyShopItemResponse> success)
		{
			return BuyShopItem(
				characterId,
				lineupCode,
				priceCp,
				success,
				error:null,
				throwIfCancelRequested:null,
				reportProgress:null);
		}
	
		public IEnumerator BuyShopItem(
			int characterId,
	int lineupCode,
	int priceCp,
			Action<BuyShopItemResponse> success, 
			RpcErrorHandler error, 
			Action throwIfCancelRequested, 
			Action<float> reportProgress)
		{
			// priceCp is forwarded exactly as given; the wrapper itself does no arithmetic or
			// comparison on it.
			if(BuyShopItemLogic != null)
			{
				return BuyShopItemLogic(new BuyShopItemRequest{							
					CharacterId = characterId,
	LineupCode = lineupCode,
	PriceCp = priceCp,
					Success = success,
					Error = error != null ? error : ErrorHandler});
			}
			return _api.BuyShopItem(
				characterId,
				lineupCode,
				priceCp,
				success, 
				error != null ? error : ErrorHandler, 
				throwIfCancelRequested, 
				reportProgress);
		}

		#endregion
	
		#region BuyTradeShop 

		/// <summary>
		/// Delegate for BuyTradeShop; unlike BuyShopItem, its request has no price field.
		/// </summary>
		public Func<BuyTradeShopRequest, IEnumerator> BuyTradeShopLogic { get; set; }
		public IEnumerator BuyTradeShop(
			int characterId,
	int lineupCode,
			Action<BuyTradeShopResponse> success)
		{
			return BuyTradeShop(
				characterId,
				lineupCode,
				success,
				error:null,
				throwIfCancelRequested:null,
				reportProgress:null);
		}
	
		public IEnumerator BuyTradeShop(
			int characterId,
	int lineupCode,
			Action<BuyTradeShopResponse> success, 
			RpcErrorHandler error, 
			Action throwIfCancelRequested, 
			Action<float> reportProgress)
		{
			// Dispatch identical to the other calls: delegate first, else forward with the
			// resolved error handler.
			if(BuyTradeShopLogic != null)
			{
				return BuyTradeShopLogic(new BuyTradeShopRequest{							
					CharacterId = characterId,
	LineupCode = lineupCode,
					Success = success,
					Error = error != null ? error : ErrorHandler});
			}
			return _api.BuyTradeShop(
				characterId,
				lineupCode,
				success, 
				error != null ? error : ErrorHandler, 
				throwIfCancelRequested, 
				reportProgress);
		}

		#endregion
	
		#region CancelGuildRequest 

		/// <summary>
		/// Delegate for CancelGuildRequest; the third call with the characterId plus nullable
		/// guildRequestId shape.
		/// </summary>
		public Func<CancelGuildRequestRequest, IEnumerator> CancelGuildRequestLogic { get; set; }
		public IEnumerator CancelGuildRequest(
			int characterId,
	int? guildRequestId,
			Action<CancelGuildRequestResponse> success)
		{
			return CancelGuildRequest(
				characterId,
				guildRequestId,
				success,
				error:null,
				throwIfCancelRequested:null,
				reportProgress:null);
		}
	
		public IEnumerator CancelGuildRequest(
			int characterId,
	int? guildRequestId,
			Action<CancelGuildRequestResponse> success, 
			RpcErrorHandler error, 
			Action throwIfCancelRequested, 
			Action<float> reportProgress)
		{
			// As with the accept and approve calls, GuildRequestId may be null in the request.
			if(CancelGuildRequestLogic != null)
			{
				return CancelGuildRequestLogic(new CancelGuildRequestRequest{							
					CharacterId = characterId,
	GuildRequestId = guildRequestId,
					Success = success,
					Error = error != null ? error : ErrorHandler});
			}
			return _api.CancelGuildRequest(
				characterId,
				guildRequestId,
				success, 
				error != null ? error : ErrorHandler, 
				throwIfCancelRequested, 
				reportProgress);
		}

		#endregion
	
		#region ChangeAvatarCustomize 

		/// <summary>
		/// Delegate for ChangeAvatarCustomize; both item ids are nullable and copied into the
		/// request as given.
		/// </summary>
		public Func<ChangeAvatarCustomizeRequest, IEnumerator> ChangeAvatarCustomizeLogic { get; set; }
		public IEnumerator ChangeAvatarCustomize(
			int characterId,
	int? hairMainCharacterItemId,
	int? faceMainCharacterItemId,
			Action<ChangeAvatarCustomizeResponse> success)
		{
			return ChangeAvatarCustomize(
				characterId,
				hairMainCharacterItemId,
				faceMainCharacterItemId,
				success,
				error:null,
				throwIfCancelRequested:null,
				reportProgress:null);
		}
	
		/// <summary>
		/// Either item id may be null independently, and each null is forwarded unchanged in both
		/// paths.
		/// </summary>
		public IEnumerator ChangeAvatarCustomize(
			int characterId,
	int? hairMainCharacterItemId,
	int? faceMainCharacterItemId,
			Action<ChangeAvatarCustomizeResponse> success, 
			RpcErrorHandler error, 
			Action throwIfCancelRequested, 
			Action<float> reportProgress)
		{
			if(ChangeAvatarCustomizeLogic != null)
			{
				return ChangeAvatarCustomizeLogic(new ChangeAvatarCustomizeRequest{							
					CharacterId = characterId,
	HairMainCharacterItemId = hairMainCharacterItemId,
	FaceMainCharacterItemId = faceMainCharacterItemId,
					Success = success,
					Error = error != null ? error : ErrorHandler});
			}
			return _api.ChangeAvatarCustomize(
				characterId,
				hairMainCharacterItemId,
				faceMainCharacterItemId,
				success, 
				error != null ? error : ErrorHandler, 
				throwIfCancelRequested, 
				reportProgress);
		}

		#endregion
	
		#region ChangeCharacterEquipment 

		/// <summary>
		/// Delegate for ChangeCharacterEquipment, the widest request here: one main item id and one
		/// sub-item list for each of seven slots.
		/// </summary>
		public Func<ChangeCharacterEquipmentRequest, IEnumerator> ChangeCharacterEquipmentLogic { get; set; }
		public IEnumerator ChangeCharacterEquipment(
			int characterId,
	int? headMainCharacterItemId,
	List<int?> headSubCharacterItemIdList,
	int? upperBodyMainCharacterItemId,
	List<int?> upperBodySubCharacterItemIdList,
	int? lowerBodyMainCharacterItemId,
	List<int?> lowerBodySubCharacterItemIdList,
	int? handsMainCharacterItemId,
	List<int?> handsSubCharacterItemIdList,
	int? feetMainCharacterItemId,
	List<int?> feetSubCharacterItemIdList,
	int? clubMainCharacterItemId,
	List<int?> clubSubCharacterItemIdList,
	int? accessoryMainCharacterItemId,
	List<int?> accessorySubCharacterItemIdList,
			Action<ChangeCharacterEquipmentResponse> success)
		{
			// The fifteen equipment arguments are forwarded positionally, alternating main id and
			// sub list per slot. Since the main ids share one type and the lists share another,
			// reordering two slots would still compile.
			return ChangeCharacterEquipment(
				characterId,
				headMainCharacterItemId,
				headSubCharacterItemIdList,
				upperBodyMainCharacterItemId,
				upperBodySubCharacterItemIdList,
				lowerBodyMainCharacterItemId,
				lowerBodySubCharacterItemIdList,
				handsMainCharacterItemId,
				handsSubCharacterItemIdList,
				feetMainCharacterItemId,
				feetSubCharacterItemIdList,
				clubMainCharacterItemId,
				clubSubCharacterItemIdList,
				accessoryMainCharacterItemId,
				accessorySubCharacterItemIdList,
				success,
				error:null,
				throwIfCancelRequested:null,
				reportProgress:null);
		}
	
		public IEnumerator ChangeCharacterEquipment(
			int characterId,
	int? headMainCharacterItemId,
	List<int?> headSubCharacterItemIdList,
	int? upperBodyMainCharacterItemId,
	List<int?> upperBodySubCharacterItemIdList,
	int? lowerBodyMainCharacterItemId,
	List<int?> lowerBodySubCharacterItemIdList,
	int? handsMainCharacterItemId,
	List<int?> handsSubCharacterItemIdList,
	int? feetMainCharacterItemId,
	List<int?> feetSubCharacterItemIdList,
	int? clubMainCharacterItemId,
	List<int?> clubSubCharacterItemIdList,
	int? accessoryMainCharacterItemId,
	List<int?> accessorySubCharacterItemIdList,
			Action<ChangeCharacterEquipmentResponse> success, 
			RpcErrorHandler error, 
			Action throwIfCancelRequested, 
			Action<float> reportProgress)
		{
			if(ChangeCharacterEquipmentLogic != null)
			{
				// The request holds the caller's own List instances, not copies, so a delegate
				// that changes a list changes the caller's list too. A null list stays null.
				return ChangeCharacterEquipmentLogic(new ChangeCharacterEquipmentRequest{							
					CharacterId = characterId,
	HeadMainCharacterItemId = headMainCharacterItemId,
	HeadSubCharacterItemIdList = headSubCharacterItemIdList,
	UpperBodyMainCharacterItemId = upperBodyMainCharacterItemId,
	UpperBodySubCharacterItemIdList = upperBodySubCharacterItemIdList,
	LowerBodyMainCharacterItemId = lowerBodyMainCharacterItemId,
	LowerBodySubCharacterItemIdList = lowerBodySubCharacterItemIdList,
	HandsMainCharacterItemId = handsMainCharacterItemId,
	HandsSubCharacterItemIdList = handsSubCharacterItemIdList,
	FeetMainCharacterItemId = feetMainCharacterItemId,
	FeetSubCharacterItemIdList = feetSubCharacterItemIdList,
	ClubMainCharacterItemId = clubMainCharacterItemId,
	ClubSubCharacterItemIdList = clubSubCharacterItemIdList,
	AccessoryMainCharacterItemId = accessoryMainCharacterItemId,
	AccessorySubCharacterItemIdList = accessorySubCharacterItemIdList,
					Success = success,
					Error = error != null ? error : ErrorHandler});
			}
			// Forwarded the same way; the wrapped object receives the same list references the
			// caller passed.
			return _api.ChangeCharacterEquipment(
				characterId,
				headMainCharacterItemId,
				headSubCharacterItemIdList,
				upperBodyMainCharacterItemId,
				upperBodySubCharacterItemIdList,
				lowerBodyMainCharacterItemId,
				lowerBodySubCharacterItemIdList,
				handsMainCharacterItemId,
				handsSubCharacterItemIdList,
				feetMainCharacterItemId,
				feetSubCharacterItemIdList,
				clubMainCharacterItemId,
				clubSubCharacterItemIdList,
				accessoryMainCharacterItemId,
				accessorySubCharacterItemIdList,
				success, 
				error != null ? error : ErrorHandler, 
				throwIfCancelRequested, 
				reportProgress);
		}

		#endregion
	
		#region ChangeCharacterName 

		/// <summary>
		/// Delegate for ChangeCharacterName; its request carries CharacterId and Name.
		/// </summary>
		public Func<ChangeCharacterNameRequest, IEnumerator> ChangeCharacterNameLogic { get; set; }
		public IEnumerator ChangeCharacterName(
			int characterId,
			string name,
			Action<ChangeCharacterNameResponse> success)
		{
			return ChangeCharacterName(
				characterId,
				name,
				success,
				error:null,
				throwIfCancelRequested:null,
				reportProgress:null);
		}
	
		public IEnumerator ChangeCharacterName(
			int characterId,
			string name,
			Action<ChangeCharacterNameResponse> success, 
			RpcErrorHandler error, 
			Action throwIfCancelRequested, 
			Action<float> reportProgress)
		{
			// Example: ChangeCharacterName(4, "Ann", cb) with the delegate set passes CharacterId
			// 4 and Name "Ann". A null or empty name is not checked here.
			if(ChangeCharacterNameLogic != null)
			{
				return ChangeCharacterNameLogic(new ChangeCharacterNameRequest{							
					CharacterId = characterId,
					Name = name,
					Success = success,
					Error = error != null ? error : ErrorHandler});
			}
			return _api.ChangeCharacterName(
				characterId,
				name,
				success, 
				error != null ? error : ErrorHandler, 
				throwIfCancelRequested, 
				reportProgress);
		}

		#endregion
	
		#region ChangeMembershipType 

		/// <summary>
		/// Delegate for ChangeMembershipType; its request holds four integers besides the
		/// callbacks.
		/// </summary>
		public Func<ChangeMembershipTypeRequest, IEnumerator> ChangeMembershipTypeLogic { get; set; }
		public IEnumerator ChangeMembershipType(
			int guildId,
	int characterId,
	int promotedCharacterId,
	int membershipType,
			Action<ChangeMembershipTypeResponse> success)
		{
			return ChangeMembershipType(
				guildId,
				characterId,
				promotedCharacterId,
				membershipType,
				success,
				error:null,
				throwIfCancelRequested:null,
				reportProgress:null);
		}
	
		/// <summary>
		/// Argument order is guildId, characterId, promotedCharacterId, membershipType, all int.
		/// Any reordering compiles silently, so both the request and the forwarded call must keep
		/// this order.
		/// </summary>
		public IEnumerator ChangeMembershipType(
			int guildId,
	int characterId,
	int promotedCharacterId,
	int membershipType,
			Action<ChangeMembershipTypeResponse> success, 
			RpcErrorHandler error, 
			Action throwIfCancelRequested, 
			Action<float> reportProgress)
		{
			if(ChangeMembershipTypeLogic != null)
			{
				return ChangeMembershipTypeLogic(new ChangeMembershipTypeRequest{							
					GuildId = guildId,
	CharacterId = characterId,
	PromotedCharacterId = promotedCharacterId,
	MembershipType = membershipType,
					Success = success,
					Error = error != null ? error : ErrorHandler});
			}
			return _api.ChangeMembershipType(
				guildId,
				characterId,
				promotedCharacterId,
				membershipType,
				success, 
				error != null ? error : ErrorHandler, 
				throwIfCancelRequested, 
				reportProgress);
		}

		#endregion
	
		#region ChangeReplayBattleComment 

		/// <summary>
		/// Delegate for ChangeReplayBattleComment; the request carries CharacterId and Comment.
		/// </summary>
		public Func<ChangeReplayBattleCommentRequest, IEnumerator> ChangeReplayBattleCommentLogic { get; set; }
		public IEnumerator ChangeReplayBattleComment(
			int characterId,
			string comment,
			Action<ChangeReplayBattleCommentResponse> success)
		{
			return ChangeReplayBattleComment(
				characterId,
				comment,
				success,
				error:null,
				throwIfCancelRequested:null,
				reportProgress:null);
		}
	
		public IEnumerator ChangeReplayBattleComment(
			int characterId,
			string comment,
			Action<ChangeReplayBattleCommentResponse> success, 
			RpcErrorHandler error, 
			Action throwIfCancelRequested, 
			Action<float> reportProgress)
		{
			// The comment string is passed through as given, including null or empty values.
			if(ChangeReplayBattleCommentLogic != null)
			{
				return ChangeReplayBattleCommentLogic(new ChangeReplayBattleCommentRequest{							
					CharacterId = characterId,
					Comment = comment,
					Success = success,
					Error = error != null ? error : ErrorHandler});
			}
			return _api.ChangeReplayBattleComment(
				characterId,
				comment,
				success, 
				error != null ? error : ErrorHandler, 
				throwIfCancelRequested, 
				reportProgress);
		}

		#endregion
	
		#region CharacterUnlockedHoleList 

		/// <summary>
		/// Delegate for CharacterUnlockedHoleList; its request has only CharacterId and the
		/// callbacks.
		/// </summary>
		public Func<CharacterUnlockedHoleListRequest, IEnumerator> CharacterUnlockedHoleListLogic { get; set; }
		public IEnumerator CharacterUnlockedHoleList(
			int characterId,
			Action<CharacterUnlockedHoleListResponse> success)
		{
			return CharacterUnlockedHoleList(
				characterId,
				success,
				error:null,
				throwIfCancelRequested:null,
				reportProgress:null);
		}
	
		public IEnumerator CharacterUnlockedHoleList(
			int characterId,
			Action<CharacterUnlockedHoleListResponse> success, 
			RpcErrorHandler error, 
			Action throwIfCancelRequested, 
			Action<float> reportProgress)
		{
			// Single-id call, dispatched like the others: the delegate if set, else the wrapped
			// CharacterUnlockedHoleList.
			if(CharacterUnlockedHoleListLogic != null)
			{
				return CharacterUnlockedHoleListLogic(new CharacterUnlockedHoleListRequest{							
					CharacterId = characterId,
					Success = success,
					Error = error != null ? error : ErrorHandler});
			}
			return _api.CharacterUnlockedHoleList(
				characterId,
				success, 
				error != null ? error : ErrorHandler, 
				throwIfCancelRequested, 
				reportProgress);
		}

		#endregion
	
		#region ClearTrialEventStage 

		/// <summary>
		/// Delegate for ClearTrialEventStage; its request carries CharacterId, MasterTrialEventCode
		/// and StageNumber.
		/// </summary>
		public Func<ClearTrialEventStageRequest, IEnumerator> ClearTrialEventStageLogic { get; set; }
		public IEnumerator ClearTrialEventStage(
			int characterId,
	int masterTrialEventCode,
	int stageNumber,
			Action<ClearTrialEventStageResponse> success)
		{
			return ClearTrialEventStage(
				characterId,
				masterTrialEventCode,
				stageNumber,
				success,
				error:null,
				throwIfCancelRequested:null,
				reportProgress:null);
		}
	
		public IEnumerator ClearTrialEventStage(
			int characterId,
	int masterTrialEventCode,
	int stageNumber,
			Action<ClearTrialEventStageResponse> success, 
			RpcErrorHandler error, 
			Action throwIfCancelRequested, 
			Action<float> reportProgress)
		{
			// No range check on stageNumber here; the value reaches the delegate or the wrapped
			// object as given.
			if(ClearTrialEventStageLogic != null)
			{
				return ClearTrialEventStageLogic(new ClearTrialEventStageRequest{							
					CharacterId = characterId,
	MasterTrialEventCode = masterTrialEventCode,
	StageNumber = stageNumber,
					Success = success,
					Error = error != null ? error : ErrorHandler});
			}
			return _api.ClearTrialEventStage(
				characterId,
				masterTrialEventCode,
				stageNumber,
				success, 
				error != null ? error : ErrorHandler, 
				throwIfCancelRequested, 
				reportProgress);
		}

		#endregion
	
		#region ClearTrialStage 

		/// <summary>
		/// Delegate for ClearTrialStage. It has the same shape as ClearTrialEventStage without the
		/// event code, and its own separate delegate.
		/// </summary>
		public Func<ClearTrialStageRequest, IEnumerator> ClearTrialStageLogic { get; set; }
		public IEnumerator ClearTrialStage(
			int characterId,
	int stageNumber,
			Action<ClearTrialStageResponse> success)
		{
			return ClearTrialStage(
				characterId,
				stageNumber,
				success,
				error:null,
				throwIfCancelRequested:null,
				reportProgress:null);
		}
	
		public IEnumerator ClearTrialStage(
			int characterId,
	int stageNumber,
			Action<ClearTrialStageResponse> success, 
			RpcErrorHandler error, 
			Action throwIfCancelRequested, 
			Action<float> reportProgress)
		{
			// Example: ClearTrialStage(2, 10, cb) with the delegate set builds a request with
			// CharacterId 2 and StageNumber 10, and the error handler falls back to ErrorHandler.
			if(ClearTrialStageLogic != null)
			{
				return ClearTrialStageLogic(new ClearTrialStageRequest{							
					CharacterId = characterId,
	StageNumber = stageNumber,
					Success = success,
					Error = error != null ? error : ErrorHandler});
			}
			return _api.ClearTrialStage(
				characterId,
				stageNumber,
				success, 
				error != null ? error : ErrorHandler, 
				throwIfCancelRequested, 
				reportProgress);
		}

		#endregion
	
		#region CombineEquipment 

		/// <summary>
		/// Delegate for CombineEquipment; its request carries the base item id and the list of ids
		/// to merge.
		/// </summary>
		public Func<CombineEquipmentRequest, IEnumerator> CombineEquipmentLogic { get; set; }
		public IEnumerator CombineEquipment(
			int characterId,
	int baseCharacterItemId,
	List<int> mergeCharacterItemIdList,
			Action<CombineEquipmentResponse> success)
		{
			return CombineEquipment(
				characterId,
				baseCharacterItemId,
				mergeCharacterItemIdList,
				success,
				error:null,
				throwIfCancelRequested:null,
				reportProgress:null);
		}
	
		public IEnumerator CombineEquipment(
			int characterId,
	int baseCharacterItemId,
	List<int> mergeCharacterItemIdList,
			Action<CombineEquipmentResponse> success, 
			RpcErrorHandler error, 
			Action throwIfCancelRequested, 
			Action<float> reportProgress)
		{
			// MergeCharacterItemIdList is the caller's list itself, so changes made by a delegate
			// are visible to the caller. An empty or null list is not rejected here.
			if(CombineEquipmentLogic != null)
			{
				return CombineEquipmentLogic(new CombineEquipmentRequest{							
					CharacterId = characterId,
	BaseCharacterItemId = baseCharacterItemId,
	MergeCharacterItemIdList = mergeCharacterItemIdList,
					Success = success,
					Error = error != null ? error : ErrorHandler});
			}
			return _api.CombineEquipment(
				characterId,
				baseCharacterItemId,
				mergeCharacterItemIdList,
				success, 
				error != null ? error : ErrorHandler, 
				throwIfCancelRequested, 
				reportProgress);
		}

		#endregion
	
		#region ConfirmHole 

		/// <summary>
		/// Delegate property for ConfirmHole, with the same Func shape as the other hooks, taking a
		/// ConfirmHoleRequest and returning an IEnumerator.
		/// </summary>
		public Func<ConfirmHoleRequest, IEnumerator> ConfirmHoleLogic { get; set; }

		#endregion
	}
}
