/*
 * Declares, inside the partial APIDummyServer that implements APIInterface, one plain request
 * class per API call; each holds that call's arguments as public fields, followed by a Success
 * callback typed to the matching response and an RpcErrorHandler Error. The three call methods
 * here (UseInviteCode, UsePassCode, UseSerialCode) pick one of two routes. When the matching
 * ...Logic delegate is assigned, they pack their arguments into the request object and return the
 * IEnumerator that delegate gives back. Otherwise they forward every argument unchanged to _api.
 * On both routes a null error handler is swapped for the server's ErrorHandler. None of these
 * methods contains yield, so the delegate or _api call runs as soon as the method is called, not
 * when the returned IEnumerator is first advanced.
 */
using System;
using System.Collections;
using System.Collections.Generic;
namespace Solleren.Eagle.Network
{
	public partial class APIDummyServer : APIInterface
	{
		#region ICheckVersionRequest

	    /// <summary>
	    ///	CheckVersionRequest
	    /// </summary>
	    public class CheckVersionRequest
	    {
	        /// <summary>
	        /// Os is nullable, so a request can carry no OS value at all; if an object initializer
	        /// leaves it out it stays null. Version is a plain Int32, so leaving it out gives 0,
	        /// and 0 cannot be told apart from an unset version.
	        /// </summary>
	        public System.Int32? Os;
	        public System.Int32 Version;
	        /// <summary>
	        /// Success is typed to CheckVersionResponse, so only a handler for that response fits
	        /// here. Like every Success field in this file, it is null unless whoever builds the
	        /// request assigns it.
	        /// </summary>
	        public Action<CheckVersionResponse> Success;
	        /// <summary>
	        /// Error holds the failure callback. The call methods below store either the caller's
	        /// handler or, when that is null, ErrorHandler here, so their requests hold a null
	        /// Error only if ErrorHandler itself is null.
	        /// </summary>
	        public RpcErrorHandler Error;
	    }
		#endregion



		#region ILoginRequest

	    /// <summary>
	    ///	LoginRequest
	    /// </summary>
	    public class LoginRequest
	    {
	        /// <summary>
	        /// Token is an unchecked string reference. Nothing in this class trims, validates or
	        /// rejects null, so an empty or null token travels as given.
	        /// </summary>
	        public System.String Token;
	        public Action<LoginResponse> Success;
	        public RpcErrorHandler Error;
	    }
		#endregion



		#region ILogoutRequest

	    /// <summary>
	    ///	LogoutRequest
	    /// </summary>
	    public class LogoutRequest
	    {
	        /// <summary>
	        /// LogoutRequest has no argument fields; it carries only the two callbacks, so the
	        /// handler's only input is where to report the outcome.
	        /// </summary>
	        public Action<LogoutResponse> Success;
	        public RpcErrorHandler Error;
	    }
		#endregion



		#region ISanitizeCharacterNameRequest

	    /// <summary>
	    ///	SanitizeCharacterNameRequest
	    /// </summary>
	    public class SanitizeCharacterNameRequest
	    {
	        /// <summary>
	        /// Name is held exactly as passed; no trimming, length limit or null check happens in
	        /// this class.
	        /// </summary>
	        public System.String Name;
	        public Action<SanitizeCharacterNameResponse> Success;
	        public RpcErrorHandler Error;
	    }
		#endregion



		#region ITapGameStartRequest

	    /// <summary>
	    ///	TapGameStartRequest
	    /// </summary>
	    public class TapGameStartRequest
	    {
	        /// <summary>
	        /// Like LogoutRequest, this request carries nothing but its callbacks.
	        /// </summary>
	        public Action<TapGameStartResponse> Success;
	        public RpcErrorHandler Error;
	    }
		#endregion



		#region IUseInviteCodeRequest

	    /// <summary>
	    ///	UseInviteCodeRequest
	    /// </summary>
	    /// <param name='characterId'>
	    ///	キャラクターID
	    /// </param>
	    /// <param name='inviteCode'>
	    ///	招待コード
	    /// </param>
		public IEnumerator UseInviteCode( System.Int32 characterId, System.String inviteCode, System.Action<UseInviteCodeResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
		{
	        // The delegate is checked on every call, so assigning or clearing UseInviteCodeLogic
	        // at run time switches later calls between the substitute and _api. The request built
	        // here copies characterId, inviteCode and success and resolves the error handler, but
	        // throwIfCancelRequested and reportProgress are not copied, so a substitute never sees
	        // a cancellation check or a progress sink.
	        if( UseInviteCodeLogic != null )
	            return UseInviteCodeLogic( new UseInviteCodeRequest()
	            {
                    CharacterId = characterId,
                    InviteCode = inviteCode,
	                Success = success,
	                Error = error != null ? error : ErrorHandler,
	            } );
	        // Runs only when UseInviteCodeLogic is null. All six arguments go to _api in their
	        // original order, and only a null error is replaced by ErrorHandler; the IEnumerator
	        // from _api is returned as is.
	        return _api.UseInviteCode( characterId, inviteCode, success, error != null ? error : ErrorHandler, throwIfCancelRequested, reportProgress );
		}
		#endregion



		#region IUsePassCodeRequest

	    /// <summary>
	    ///	UsePassCodeRequest
	    /// </summary>
	    /// <param name='characterId'>
	    ///	キャラクターID
	    /// </param>
	    /// <param name='passCode'>
	    ///	引き継ぎコード
	    /// </param>
	    public Func<UsePassCodeRequest, IEnumerator> UsePassCodeLogic { get; set; }
		/// <summary>
		/// This three-argument overload fills the rest with nulls. For example, UsePassCode(7,
		/// code, onDone) becomes UsePassCode(7, code, onDone, null, null, null), so the error
		/// handler always resolves to ErrorHandler and _api gets no cancellation or progress
		/// callbacks.
		/// </summary>
		public IEnumerator UsePassCode( System.Int32 characterId, System.String passCode, System.Action<UsePassCodeResponse> success )
		{
            return UsePassCode( characterId, passCode, success, null, null, null );
		}
		/// <summary>
		/// Full overload, which both routes go through. It returns whatever the chosen route
		/// returns and adds no waiting or state of its own.
		/// </summary>
		public IEnumerator UsePassCode( System.Int32 characterId, System.String passCode, System.Action<UsePassCodeResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
		{
	        // Trace with characterId 7 and a null error: if UsePassCodeLogic is set, it receives a
	        // UsePassCodeRequest with CharacterId 7, the given PassCode and Success, and Error
	        // equal to ErrorHandler. Its IEnumerator is then returned and _api is never called.
	        if( UsePassCodeLogic != null )
	            return UsePassCodeLogic( new UsePassCodeRequest()
	            {
                    CharacterId = characterId,
                    PassCode = passCode,
	                Success = success,
	                Error = error != null ? error : ErrorHandler,
	            } );
	        // Reached only when UsePassCodeLogic is null. The cancel and progress callbacks are
	        // passed on here, so they matter on the _api route only.
	        return _api.UsePassCode( characterId, passCode, success, error != null ? error : ErrorHandler, throwIfCancelRequested, reportProgress );
		}
		#endregion



		#region IUseSerialCodeRequest

	    /// <summary>
	    ///	UseSerialCodeRequest
	    /// </summary>
	    /// <param name='characterId'>
	    ///	キャラクターID
	    /// </param>
	    /// <param name='serialCode'>
	    ///	シリアルコード
	    /// </param>
	    public Func<UseSerialCodeRequest, IEnumerator> UseSerialCodeLogic { get; set; }
		/// <summary>
		/// Same shape as the short UsePassCode: the missing error, cancellation and progress
		/// arguments become null, so ErrorHandler is used for failures.
		/// </summary>
		public IEnumerator UseSerialCode( System.Int32 characterId, System.String serialCode, System.Action<UseSerialCodeResponse> success )
		{
            return UseSerialCode( characterId, serialCode, success, null, null, null );
		}
		/// <summary>
		/// Full overload, mirroring UsePassCode with serialCode in place of passCode; any change to
		/// the routing rule has to be made in both, and in UseInviteCode, to keep them consistent.
		/// </summary>
		public IEnumerator UseSerialCode( System.Int32 characterId, System.String serialCode, System.Action<UseSerialCodeResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
		{
	        // The request object is built fresh on each call, so a substitute that stores or
	        // changes it does not affect other calls.
	        if( UseSerialCodeLogic != null )
	            return UseSerialCodeLogic( new UseSerialCodeRequest()
	            {
                    CharacterId = characterId,
                    SerialCode = serialCode,
	                Success = success,
	                Error = error != null ? error : ErrorHandler,
	            } );
	        // The fallback checks error separately from the delegate branch above, so both routes
	        // resolve a null error to the same ErrorHandler value read at call time.
	        return _api.UseSerialCode( characterId, serialCode, success, error != null ? error : ErrorHandler, throwIfCancelRequested, reportProgress );
		}

		#endregion



		#region IAcceptGuildRequestRequest

	    /// <summary>
	    ///	AcceptGuildRequestRequest
	    /// </summary>
	    /// <param name='characterId'>
	    ///	キャラクターID
	    /// </param>
	    /// <param name='guildRequestId'>
	    ///	ギルド加入依頼ID
	    /// </param>
	    public class AcceptGuildRequestRequest
	    {
	        /// <summary>
	        /// CharacterId is a plain Int32, so it reads 0 when omitted. GuildRequestId is
	        /// nullable, so an omitted value stays null rather than turning into 0.
	        /// </summary>
	        public System.Int32 CharacterId;
	        public System.Int32? GuildRequestId;
	        /// <summary>
	        /// The handler is typed to AcceptGuildRequestResponse, so callbacks from the other
	        /// guild request classes cannot be put here without a matching type.
	        /// </summary>
	        public Action<AcceptGuildRequestResponse> Success;
	        public RpcErrorHandler Error;
	    }
		#endregion



		#region IAddCharacterItemRequest

	    /// <summary>
	    ///	AddCharacterItemRequest
	    /// </summary>
	    /// <param name='characterId'>
	    ///	キャラクターID
	    /// </param>
	    /// <param name='masterItemCode'>
	    ///	アイテム
	    /// </param>
	    /// <param name='amount'>
	    ///	追加するアイテムの個数
	    /// </param>
	    public class AddCharacterItemRequest
	    {
	        /// <summary>
	        /// Three plain Int32 fields that are never checked here: a negative or zero Amount is
	        /// held as given, and omitted fields become 0.
	        /// </summary>
	        public System.Int32 CharacterId;
	        public System.Int32 MasterItemCode;
	        public System.Int32 Amount;
	        public Action<AddCharacterItemResponse> Success;
	        public RpcErrorHandler Error;
	    }
		#endregion



		#region IApplyUserAppRewardRequest

	    /// <summary>
	    ///	ApplyUserAppRewardRequest
	    /// </summary>
	    /// <param name='appRewardCode'>
	    ///	キャンペーンコード
	    /// </param>
	    public class ApplyUserAppRewardRequest
	    {
	        /// <summary>
	        /// AppRewardCode is the only argument; an omitted code becomes 0.
	        /// </summary>
	        public System.Int32 AppRewardCode;
	        public Action<ApplyUserAppRewardResponse> Success;
	        public RpcErrorHandler Error;
	    }
		#endregion



		#region IApproveGuildRequestRequest

	    /// <summary>
	    ///	ApproveGuildRequestRequest
	    /// </summary>
	    /// <param name='characterId'>
	    ///	ギルドマスター
	    /// </param>
	    /// <param name='guildRequestId'>
	    ///	ギルド加入依頼ID
	    /// </param>
	    public class ApproveGuildRequestRequest
	    {
	        /// <summary>
	        /// Same fields as AcceptGuildRequestRequest; it stays a separate class only so that its
	        /// Success takes ApproveGuildRequestResponse.
	        /// </summary>
	        public System.Int32 CharacterId;
	        public System.Int32? GuildRequestId;
	        public Action<ApproveGuildRequestResponse> Success;
	        public RpcErrorHandler Error;
	    }
		#endregion



		#region IBoxGachaContentsRequest

	    /// <summary>
	    ///	BoxGachaContentsRequest
	    /// </summary>
	    /// <param name='characterId'>
	    ///	キャラクターID
	    /// </param>
	    /// <param name='gachaCode'>
	    ///	ボックスガチャコード
	    /// </param>
	    public class BoxGachaContentsRequest
	    {
	        /// <summary>
	        /// BoxGachaContentsRequest, BoxGachaResetRequest and BoxGachaStatusRequest share the
	        /// same CharacterId and GachaCode pair. Values copied between them line up field for
	        /// field; only the Success response type differs.
	        /// </summary>
	        public System.Int32 CharacterId;
	        public System.Int32 GachaCode;
	        public Action<BoxGachaContentsResponse> Success;
	        public RpcErrorHandler Error;
	    }
		#endregion



		#region IBoxGachaResetRequest

	    /// <summary>
	    ///	BoxGachaResetRequest
	    /// </summary>
	    /// <param name='characterId'>
	    ///	キャラクターID
	    /// </param>
	    /// <param name='gachaCode'>
	    ///	ボックスガチャコード
	    /// </param>
	    public class BoxGachaResetRequest
	    {
	        /// <summary>
	        /// Same two fields as the contents request; an omitted GachaCode is 0 here as well.
	        /// </summary>
	        public System.Int32 CharacterId;
	        public System.Int32 GachaCode;
	        public Action<BoxGachaResetResponse> Success;
	        public RpcErrorHandler Error;
	    }
		#endregion



		#region IBoxGachaStatusRequest

	    /// <summary>
	    ///	BoxGachaStatusRequest
	    /// </summary>
	    /// <param name='characterId'>
	    ///	キャラクターID
	    /// </param>
	    /// <param name='gachaCode'>
	    ///	ボックスガチャコード
	    /// </param>
	    public class BoxGachaStatusRequest
	    {
	        /// <summary>
	        /// Third request of the box set; its Success takes BoxGachaStatusResponse.
	        /// </summary>
	        public System.Int32 CharacterId;
	        public System.Int32 GachaCode;
	        public Action<BoxGachaStatusResponse> Success;
	        public RpcErrorHandler Error;
	    }
		#endregion



		#region IBuyShopItemRequest

	    /// <summary>
	    ///	BuyShopItemRequest
	    /// </summary>
	    public class BuyShopItemRequest
	    {
	        /// <summary>
	        /// PriceCp travels next to LineupCode as a separate plain Int32. Nothing here ties the
	        /// two together or checks the price, so any value, including 0 or a negative, is held
	        /// as given.
	        /// </summary>
	        public System.Int32 CharacterId;
	        public System.Int32 LineupCode;
	        public System.Int32 PriceCp;
	        public Action<BuyShopItemResponse> Success;
	        public RpcErrorHandler Error;
	    }
		#endregion



		#region IBuyTradeShopRequest

	    /// <summary>
	    ///	BuyTradeShopRequest
	    /// </summary>
	    public class BuyTradeShopRequest
	    {
	        /// <summary>
	        /// Unlike BuyShopItemRequest, this purchase request has no price field, only the
	        /// character and the lineup code.
	        /// </summary>
	        public System.Int32 CharacterId;
	        public System.Int32 LineupCode;
	        public Action<BuyTradeShopResponse> Success;
	        public RpcErrorHandler Error;
	    }
		#endregion



		#region ICancelGuildRequestRequest

	    /// <summary>
	    ///	CancelGuildRequestRequest
	    /// </summary>
	    /// <param name='characterId'>
	    ///	キャラクターID
	    /// </param>
	    /// <param name='guildRequestId'>
	    ///	ギルド加入依頼ID
	    /// </param>
	    public class CancelGuildRequestRequest
	    {
	        /// <summary>
	        /// Matches the accept and approve guild request classes; GuildRequestId is nullable, so
	        /// null marks "no id" as distinct from 0.
	        /// </summary>
	        public System.Int32 CharacterId;
	        public System.Int32? GuildRequestId;
	        public Action<CancelGuildRequestResponse> Success;
	        public RpcErrorHandler Error;
	    }
		#endregion



		#region IChangeAvatarCustomizeRequest

	    /// <summary>
	    ///	ChangeAvatarCustomizeRequest
	    /// </summary>
	    public class ChangeAvatarCustomizeRequest
	    {
	        /// <summary>
	        /// Both item ids are nullable, so each of hair and face has a null state that differs
	        /// from any id, 0 included. A request may therefore set one slot and leave the other
	        /// null.
	        /// </summary>
	        public System.Int32 CharacterId;
	        public System.Int32? HairMainCharacterItemId;
	        public System.Int32? FaceMainCharacterItemId;
	        public Action<ChangeAvatarCustomizeResponse> Success;
	        public RpcErrorHandler Error;
	    }
		#endregion



		#region IChangeCharacterEquipmentRequest

	    /// <summary>
	    ///	ChangeCharacterEquipmentRequest
	    /// </summary>
	    public class ChangeCharacterEquipmentRequest
	    {
	        /// <summary>
	        /// Equipment comes in seven slots, each as a nullable main item id plus a list of
	        /// nullable sub ids. For every list, null, an empty list and a list holding null
	        /// entries are three different states, so code filling it must choose on purpose; in an
	        /// object initializer an omitted list stays null.
	        /// </summary>
	        public System.Int32 CharacterId;
	        public System.Int32? HeadMainCharacterItemId;
	        public System.Collections.Generic.List<System.Int32?> HeadSubCharacterItemIdList;
	        public System.Int32? UpperBodyMainCharacterItemId;
	        public System.Collections.Generic.List<System.Int32?> UpperBodySubCharacterItemIdList;
	        public System.Int32? LowerBodyMainCharacterItemId;
	        public System.Collections.Generic.List<System.Int32?> LowerBodySubCharacterItemIdList;
	        public System.Int32? HandsMainCharacterItemId;
	        public System.Collections.Generic.List<System.Int32?> HandsSubCharacterItemIdList;
	        public System.Int32? FeetMainCharacterItemId;
	        public System.Collections.Generic.List<System.Int32?> FeetSubCharacterItemIdList;
	        public System.Int32? ClubMainCharacterItemId;
	        public System.Collections.Generic.List<System.Int32?> ClubSubCharacterItemIdList;
	        public System.Int32? AccessoryMainCharacterItemId;
	        public System.Collections.Generic.List<System.Int32?> AccessorySubCharacterItemIdList;
	        public Action<ChangeCharacterEquipmentResponse> Success;
	        public RpcErrorHandler Error;
	    }
		#endregion



		#region IChangeCharacterNameRequest

	    /// <summary>
	    ///	ChangeCharacterNameRequest
	    /// </summary>
	    public class ChangeCharacterNameRequest
	    {
	        public System.Int32 CharacterId;
	        public System.String Name;
	        public Action<ChangeCharacterNameResponse> Success;
	        public RpcErrorHandler Error;
	    }
		#endregion



		#region IChangeMembershipTypeRequest

	    /// <summary>
	    ///	ChangeMembershipTypeRequest
	    /// </summary>
	    public class ChangeMembershipTypeRequest
	    {
	        public System.Int32 GuildId;
	        public System.Int32 CharacterId;
	        public System.Int32 PromotedCharacterId;
	        public System.Int32 MembershipType;
	        public Action<ChangeMembershipTypeResponse> Success;
	        public RpcErrorHandler Error;
	    }
		#endregion



		#region IChangeReplayBattleCommentRequest

	    /// <summary>
	    ///	ChangeReplayBattleCommentRequest
	    /// </summary>
	    public class ChangeReplayBattleCommentRequest
	    {
	        public System.Int32 CharacterId;
	        public System.String Comment;
	        public Action<ChangeReplayBattleCommentResponse> Success;
	        public RpcErrorHandler Error;
	    }
		#endregion



		#region ICharacterUnlockedHoleListRequest

	    /// <summary>
	    ///	CharacterUnlockedHoleListRequest
	    /// </summary>
	    public class CharacterUnlockedHoleListRequest
	    {
	        public System.Int32 CharacterId;
	        public Action<CharacterUnlockedHoleListResponse> Success;
	        public RpcErrorHandler Error;
	    }
		#endregion



		#region IClearTrialEventStageRequest

	    /// <summary>
	    ///	ClearTrialEventStageRequest
	    /// </summary>
	    public class ClearTrialEventStageRequest
	    {
	        public System.Int32 CharacterId;
	        public System.Int32 MasterTrialEventCode;
	        public System.Int32 StageNumber;
	        public Action<ClearTrialEventStageResponse> Success;
	        public RpcErrorHandler Error;
	    }
		#endregion



		#region IClearTrialStageRequest

	    /// <summary>
	    ///	ClearTrialStageRequest
	    /// </summary>
	    public class ClearTrialStageRequest
	    {
	        public System.Int32 CharacterId;
	        public System.Int32 StageNumber;
	        public Action<ClearTrialStageResponse> Success;
	        public RpcErrorHandler Error;
	    }
		#endregion



		#region ICombineEquipmentRequest

	    /// <summary>
	    ///	CombineEquipmentRequest
	    /// </summary>
	    public class CombineEquipmentRequest
	    {
	        /// <summary>
	        /// BaseCharacterItemId is a single id, while MergeCharacterItemIdList holds plain Int32
	        /// values, so unlike the equipment lists its entries cannot be null, though the list
	        /// itself can be.
	        /// </summary>
	        public System.Int32 CharacterId;
	        public System.Int32 BaseCharacterItemId;
	        public System.Collections.Generic.List<System.Int32> MergeCharacterItemIdList;
	        public Action<CombineEquipmentResponse> Success;
	        public RpcErrorHandler Error;
	    }
		#endregion



		#region IConfirmHoleRequest

	    /// <summary>
	    ///	ConfirmHoleRequest
	    /// </summary>
	    public class ConfirmHoleRequest
	    {
	        /// <summary>
	        /// MasterHoleCode is a plain Int32 and becomes 0 if left out.
	        /// </summary>
	        public System.Int32 CharacterId;
	        public System.Int32 MasterHoleCode;
	        public Action<ConfirmHoleResponse> Success;
	        public RpcErrorHandler Error;
	    }
		#endregion



		#region IConfirmTrialEventStageRequest

	    /// <summary>
	    ///	ConfirmTrialEventStageRequest
	    /// </summary>
	    public class ConfirmTrialEventStageRequest
	    {
	        /// <summary>
	        /// Carries the event code and the stage number as separate Int32 fields.
	        /// ClearTrialEventStageRequest names the same pair MasterTrialEventCode and
	        /// StageNumber, so values have to be copied by meaning, not by field name.
	        /// </summary>
	        public System.Int32 CharacterId;
	        public System.Int32 TrialEventCode;
	        public System.Int32 TrialEventStageNumber;
	        public Action<ConfirmTrialEventStageResponse> Success;
	        public RpcErrorHandler Error;
	    }
		#endregion



		#region IConfirmTrialStageRequest

	    /// <summary>
	    ///	ConfirmTrialStageRequest
	    /// </summary>
	    public class ConfirmTrialStageRequest
	    {
	        /// <summary>
	        /// Same as the event variant minus the event code; TrialStageNumber is unchecked, so 0
	        /// or a negative is held as given.
	        /// </summary>
	        public System.Int32 CharacterId;
	        public System.Int32 TrialStageNumber;
	        public Action<ConfirmTrialStageResponse> Success;
	        public RpcErrorHandler Error;
	    }
		#endregion



		#region IConfirmUserAppRewardRequest

	    /// <summary>
	    ///	ConfirmUserAppRewardRequest
	    /// </summary>
	    public class ConfirmUserAppRewardRequest
	    {
	        /// <summary>
	        /// No argument fields, only the two callbacks.
	        /// </summary>
	        public Action<ConfirmUserAppRewardResponse> Success;
	        public RpcErrorHandler Error;
	    }
		#endregion



		#region IConsumeAndroidReceiptRequest

	    /// <summary>
	    ///	ConsumeAndroidReceiptRequest
	    /// </summary>
	    public class ConsumeAndroidReceiptRequest
	    {
	        /// <summary>
	        /// PurchaseData and Signature are kept as two separate strings, held verbatim; either
	        /// may be null if not assigned.
	        /// </summary>
	        public System.Int32 CharacterId;
	        public System.String PurchaseData;
	        public System.String Signature;
	        public Action<ConsumeAndroidReceiptResponse> Success;
	        public RpcErrorHandler Error;
	    }
		#endregion



		#region IConsumeIosReceiptRequest

	    /// <summary>
	    ///	ConsumeIosReceiptRequest
	    /// </summary>
	    public class ConsumeIosReceiptRequest
	    {
	        /// <summary>
	        /// Unlike the Android request, the receipt here is one string with no separate
	        /// signature field.
	        /// </summary>
	        public System.Int32 CharacterId;
	        public System.String Receipt;
	        public Action<ConsumeIosReceiptResponse> Success;
	        public RpcErrorHandler Error;
	    }
		#endregion



		#region ICreateCharacterRequest

	    /// <summary>
	    ///	CreateCharacterRequest
	    /// </summary>
	    /// <param name='name'>
	    ///	キャラクター名
	    /// </param>
	    /// <param name='masterCharacterCode'>
	    ///	レアリティ
	    /// </param>
	    public class CreateCharacterRequest
	    {
	        /// <summary>
	        /// Name and MasterCharacterCode are unchecked; an omitted code becomes 0 and an omitted
	        /// name stays null.
	        /// </summary>
	        public System.String Name;
	        public System.Int32 MasterCharacterCode;
	        public Action<CreateCharacterResponse> Success;
	        public RpcErrorHandler Error;
	    }
		#endregion



		#region ICreateEncountReplayBattleRequest

	    /// <summary>
	    ///	CreateEncountReplayBattleRequest
	    /// </summary>
	    public class CreateEncountReplayBattleRequest
	    {
	        /// <summary>
	        /// ExclusiveCharacterIds is a list of nullable ids, so it can be null, empty, or
	        /// contain null entries. MasterHoleSetCode is nullable here, whereas
	        /// CreateReplayBattleRequest takes it as a required Int32.
	        /// </summary>
	        public System.Int32 CharacterId;
	        public System.Collections.Generic.List<System.Int32?> ExclusiveCharacterIds;
	        public System.Int32? MasterHoleSetCode;
	        public Action<CreateEncountReplayBattleResponse> Success;
	        public RpcErrorHandler Error;
	    }
		#endregion



		#region ICreateGuildRequest

	    /// <summary>
	    ///	CreateGuildRequest
	    /// </summary>
        public class CreateGuildRequest
        {
	        /// <summary>
	        /// キャラクターID
	        /// </summary>
            public System.Int32 CharacterId;

	        /// <summary>
	        /// ギルド名
	        /// </summary>
            public System.String Name;

	        /// <summary>
	        /// ギルド紹介文
	        /// </summary>
            public System.String Comment;

	        /// <summary>
	        /// 推薦フラグ
	        /// </summary>
            public System.Boolean? Recommended;

	        /// <summary>
	        /// 自動承認フラグ
	        /// </summary>
            public System.Boolean? AutoApproval;
            /// <summary>
            /// Recommended and AutoApproval above are Boolean?, so each has three states: true,
            /// false, and null for "not given". An omitted flag stays null and does not become
            /// false.
            /// </summary>
            public Action<CreateGuildResponse> Success;
            public RpcErrorHandler Error;
        }
		#endregion



		#region ICreateGuildMessageRequest

	    /// <summary>
	    ///	CreateGuildMessageRequest
	    /// </summary>
	    /// <param name='characterId'>
	    ///	キャラクターID
	    /// </param>
	    /// <param name='message'>
	    ///	メッセージ
	    /// </param>
	    public class CreateGuildMessageRequest
	    {
	        /// <summary>
	        /// GuildId and CharacterId are both carried, and Message is a free string with no
	        /// length or null check here.
	        /// </summary>
	        public System.Int32 GuildId;
	        public System.Int32 CharacterId;
	        public System.String Message;
	        public Action<CreateGuildMessageResponse> Success;
	        public RpcErrorHandler Error;
	    }
		#endregion



		#region ICreateGuildRequestApplyRequest

	    /// <summary>
	    ///	CreateGuildRequestApplyRequest
	    /// </summary>
	    public class CreateGuildRequestApplyRequest
	    {
	        /// <summary>
	        /// Only the two ids; an omitted GuildId becomes 0, which the class does not reject.
	        /// </summary>
	        public System.Int32 GuildId;
	        public System.Int32 CharacterId;
	        public Action<CreateGuildRequestApplyResponse> Success;
	        public RpcErrorHandler Error;
	    }
		#endregion



		#region ICreateGuildRequestInviteRequest

	    /// <summary>
	    ///	CreateGuildRequestInviteRequest
	    /// </summary>
	    public class CreateGuildRequestInviteRequest
	    {
	        /// <summary>
	        /// Three ids: the guild, the inviting character and InvitedCharacterId. Nothing here
	        /// stops the two character ids from being equal.
	        /// </summary>
	        public System.Int32 GuildId;
	        public System.Int32 CharacterId;
	        public System.Int32 InvitedCharacterId;
	        public Action<CreateGuildRequestInviteResponse> Success;
	        public RpcErrorHandler Error;
	    }
		#endregion



		#region ICreateReplayBattleRequest

	    /// <summary>
	    ///	CreateReplayBattleRequest
	    /// </summary>
	    public class CreateReplayBattleRequest
	    {
	        /// <summary>
	        /// MasterHoleSetCode is a plain Int32 here, so an omitted value gives 0, unlike the
	        /// nullable field in CreateEncountReplayBattleRequest.
	        /// </summary>
	        public System.Int32 CharacterId;
	        public System.Int32 MasterHoleSetCode;
	        public Action<CreateReplayBattleResponse> Success;
	        public RpcErrorHandler Error;
	    }
		#endregion



		#region IDebugRegisterUserRequest

	    /// <summary>
	    ///	DebugRegisterUserRequest
	    /// </summary>
	    /// <param name='loginId'>
	    ///	ログインID
	    /// </param>
	    /// <param name='nickname'>
	    ///	ニックネーム
	    /// </param>
	    public class DebugRegisterUserRequest
	    {
	        /// <summary>
	        /// Two plain strings, each null unless assigned.
	        /// </summary>
	        public System.String LoginId;
	        public System.String Nickname;
	        public Action<DebugRegisterUserResponse> Success;
	        public RpcErrorHandler Error;
	    }
		#endregion



		#region IDebugRemoveUserRequest

	    /// <summary>
	    ///	DebugRemoveUserRequest
	    /// </summary>
	    /// <param name='loginId'>
	    ///	ログインID
	    /// </param>
	    public class DebugRemoveUserRequest
	    {
	        /// <summary>
	        /// Only LoginId; null or empty values are held as given.
	        /// </summary>
	        public System.String LoginId;
	        public Action<DebugRemoveUserResponse> Success;
	        public RpcErrorHandler Error;
	    }
		#endregion



		#region IDecideReplayBattleHoleRequest

	    /// <summary>
	    ///	DecideReplayBattleHoleRequest
	    /// </summary>
	    /// <param name='characterId'>
	    ///	キャラクターID
	    /// </param>
	    /// <param name='replayBattleId'>
	    ///	リプレイ対戦ID
	    /// </param>
	    /// <param name='masterHoleCode'>
	    ///	ホール
	    /// </param>
	    public class DecideReplayBattleHoleRequest
	    {
	        /// <summary>
	        /// Three plain ids, each becoming 0 when omitted.
	        /// </summary>
	        public System.Int32 CharacterId;
	        public System.Int32 ReplayBattleId;
	        public System.Int32 MasterHoleCode;
	        public Action<DecideReplayBattleHoleResponse> Success;
	        public RpcErrorHandler Error;
	    }
		#endregion



		#region IEditCharacterItemRequest

	    /// <summary>
	    ///	EditCharacterItemRequest
	    /// </summary>
	    /// <param name='characterId'>
	    ///	キャラクターID
	    /// </param>
	    /// <param name='characterItemId'>
	    ///	アイテムID
	    /// </param>
	    /// <param name='level'>
	    ///	レベル
	    /// </param>
	    /// <param name='skillLevel'>
	    ///	スキルレベル
	    /// </param>
	    public class EditCharacterItemRequest
	    {
	        /// <summary>
	        /// Level and SkillLevel are unbounded Int32 values; no range is enforced in this class.
	        /// </summary>
	        public System.Int32 CharacterId;
	        public System.Int32 CharacterItemId;
	        public System.Int32 Level;
	        public System.Int32 SkillLevel;
	        public Action<EditCharacterItemResponse> Success;
	        public RpcErrorHandler Error;
	    }
		#endregion



		#region IEditGuildRequest

	    /// <summary>
	    ///	EditGuildRequest
	    /// </summary>
        public class EditGuildRequest
        {
	        /// <summary>
	        /// ギルドID
	        /// </summary>
            public System.Int32 GuildId;

	        /// <summary>
	        /// キャラクターID
	        /// </summary>
            public System.Int32 CharacterId;

	        /// <summary>
	        /// ギルド名
	        /// </summary>
            public System.String Name;

	        /// <summary>
	        /// ギルド紹介文
	        /// </summary>
            public System.String Comment;

	        /// <summary>
	        /// 自動承認フラグ
	        /// </summary>
            public System.Boolean? AutoApproval;

	        /// <summary>
	        /// 自動追放フラグ
	        /// </summary>
            public System.Boolean? AutoKick;

	        /// <summary>
	        /// 推薦フラグ
	        /// </summary>
            public System.Boolean? Recommended;
            /// <summary>
            /// EditGuildRequest's flags above are all Boolean?, so any one of them can be left
            /// null, which is a different state from false. It also has AutoKick, which
            /// CreateGuildRequest does not.
            /// </summary>
            public Action<EditGuildResponse> Success;
            public RpcErrorHandler Error;
        }
		#endregion



		#region IEnchantEquipmentRequest

	    /// <summary>
	    ///	EnchantEquipmentRequest
	    /// </summary>
	    public class EnchantEquipmentRequest
	    {
	        /// <summary>
	        /// Takes a single MergeCharacterItemId where CombineEquipmentRequest takes a list, so
	        /// one enchant request carries exactly one merged item.
	        /// </summary>
	        public System.Int32 CharacterId;
	        public System.Int32 BaseCharacterItemId;
	        public System.Int32 MergeCharacterItemId;
	        public Action<EnchantEquipmentResponse> Success;
	        public RpcErrorHandler Error;
	    }
		#endregion



		#region IErrorReportRequest

	    /// <summary>
	    ///	ErrorReportRequest
	    /// </summary>
	    /// <param name='message'>
	    ///	メッセージ
	    /// </param>
	    /// <param name='version'>
	    ///	バージョン
	    /// </param>
	    /// <param name='characterId'>
	    ///	キャラクターID
	    /// </param>
	    /// <param name='clientTime'>
	    ///	クライアント時間
	    /// </param>
	    /// <param name='errorType'>
	    ///	エラータイプ
	    /// </param>
	    public class ErrorReportRequest
	    {
	        /// <summary>
	        /// CharacterId is nullable, so a report can carry no character. ClientTime is a Double
	        /// with no unit fixed by this class, and ErrorType is a free string.
	        /// </summary>
	        public System.String Message;
	        public System.String Version;
	        public System.Int32? CharacterId;
	        public System.Double ClientTime;
	        public System.String ErrorType;
	        public Action<ErrorReportResponse> Success;
	        public RpcErrorHandler Error;
	    }
		#endregion



		#region IFinishHoleRequest

	    /// <summary>
	    ///	FinishHoleRequest
	    /// </summary>
	    /// <param name='characterId'>
	    ///	キャラクターID
	    /// </param>
	    /// <param name='sessionKey'>
	    ///	セッションキー
	    /// </param>
	    /// <param name='strokeCount'>
	    ///	ストローク数
	    /// </param>
	    /// <param name='playPoints'>
	    ///	最終スコア
	    /// </param>
	    public class FinishHoleRequest
	    {
	        /// <summary>
	        /// SessionKey is a string held verbatim; StrokeCount and PlayPoints are unchecked Int32
	        /// values. Note the plural PlayPoints here against PlayPoint in the nightmare and trial
	        /// classes.
	        /// </summary>
	        public System.Int32 CharacterId;
	        public System.String SessionKey;
	        public System.Int32 StrokeCount;
	        public System.Int32 PlayPoints;
	        public Action<FinishHoleResponse> Success;
	        public RpcErrorHandler Error;
	    }
		#endregion



		#region IFinishNightmareStageRequest

	    /// <summary>
	    ///	FinishNightmareStageRequest
	    /// </summary>
	    public class FinishNightmareStageRequest
	    {
	        /// <summary>
	        /// HoleRecords is one string, not a list, so any per-hole structure has to be encoded
	        /// in that text by whoever fills it.
	        /// </summary>
	        public System.Int32 CharacterId;
	        public System.String SessionKey;
	        public System.Int32 StrokeCount;
	        public System.Int32 PlayPoint;
	        public System.String HoleRecords;
	        public Action<FinishNightmareStageResponse> Success;
	        public RpcErrorHandler Error;
	    }
		#endregion



		#region IFinishTrialEventStageRequest

	    /// <summary>
	    ///	FinishTrialEventStageRequest
	    /// </summary>
	    public class FinishTrialEventStageRequest
	    {
	        /// <summary>
	        /// Result is a plain Boolean, so leaving it out of an initializer gives false, which is
	        /// indistinguishable from an explicit false.
	        /// </summary>
	        public System.Int32 CharacterId;
	        public System.Int32 TrialEventCode;
	        public System.String SessionKey;
	        public System.Boolean Result;
	        public System.Int32 TrophyCount;
	        public System.Int32 PlayPoint;
	        public System.Int32 ClearTime;
	        public Action<FinishTrialEventStageResponse> Success;
	        public RpcErrorHandler Error;
	    }
		#endregion



		#region IFinishTrialStageRequest

	    /// <summary>
	    ///	FinishTrialStageRequest
	    /// </summary>
	    public class FinishTrialStageRequest
	    {
	        /// <summary>
	        /// Same fields as the event variant without TrialEventCode; ClearTime and TrophyCount
	        /// are unchecked Int32 values.
	        /// </summary>
	        public System.Int32 CharacterId;
	        public System.String SessionKey;
	        public System.Boolean Result;
	        public System.Int32 TrophyCount;
	        public System.Int32 PlayPoint;
	        public System.Int32 ClearTime;
	        public Action<FinishTrialStageResponse> Success;
	        public RpcErrorHandler Error;
	    }
		#endregion



		#region IGachaExecuteRequest

	    /// <summary>
	    ///	GachaExecuteRequest
	    /// </summary>
	    /// <param name='characterId'>
	    ///	キャラクターID
	    /// </param>
	    /// <param name='gachaCode'>
	    ///	ガチャ
	    /// </param>
	    /// <param name='gachaDrawTypeCode'>
	    ///	ガチャを引く回数
	    /// </param>
	    public class GachaExecuteRequest
	    {
	        /// <summary>
	        /// GachaDrawTypeCode is a plain code kept apart from GachaCode; omitting it gives 0.
	        /// </summary>
	        public System.Int32 CharacterId;
	        public System.Int32 GachaCode;
	        public System.Int32 GachaDrawTypeCode;
	        public Action<GachaExecuteResponse> Success;
	        public RpcErrorHandler Error;
	    }
		#endregion



		#region IGameLoginRequest

	    /// <summary>
	    ///	GameLoginRequest
	    /// </summary>
	    /// <param name='deviceUniqueId'>
	    ///	デバイスID
	    /// </param>
	    public class GameLoginRequest
	    {
	        /// <summary>
	        /// Two strings, DeviceUniqueId and SnsId; either may be null, and this class does not
	        /// require both.
	        /// </summary>
	        public System.String DeviceUniqueId;
	        public System.String SnsId;
	        public Action<GameLoginResponse> Success;
	        public RpcErrorHandler Error;
	    }
		#endregion



		#region IGetAchievementRequest

	    /// <summary>
	    ///	GetAchievementRequest
	    /// </summary>
	    /// <param name='userId'>
	    ///	ユーザーID
	    /// </param>
	    /// <param name='characterId'>
	    ///	キャラクターID
	    /// </param>
	    public class GetAchievementRequest
	    {
	        /// <summary>
	        /// Takes both UserId and CharacterId, unlike the requests keyed by character alone.
	        /// </summary>
	        public System.Int32 UserId;
	        public System.Int32 CharacterId;
	        public Action<GetAchievementResponse> Success;
	        public RpcErrorHandler Error;
	    }
		#endregion



		#region IGetAllItemsRequest

	    /// <summary>
	    ///	GetAllItemsRequest
	    /// </summary>
	    /// <param name='characterId'>
	    ///	キャラクターID
	    /// </param>
	    public class GetAllItemsRequest
	    {
	        /// <summary>
	        /// Single CharacterId; 0 if omitted.
	        /// </summary>
	        public System.Int32 CharacterId;
	        public Action<GetAllItemsResponse> Success;
	        public RpcErrorHandler Error;
	    }
		#endregion



		#region IGetCharacterInfoRequest

	    /// <summary>
	    ///	GetCharacterInfoRequest
	    /// </summary>
	    /// <param name='characterId'>
	    ///	キャラクターID
	    /// </param>
	    public class GetCharacterInfoRequest
	    {
	        /// <summary>
	        /// Same single-field shape as GetAllItemsRequest; only the response type differs.
	        /// </summary>
	        public System.Int32 CharacterId;
	        public Action<GetCharacterInfoResponse> Success;
	        public RpcErrorHandler Error;
	    }
		#endregion



		#region IGetCharacterTrialProgressRequest

	    /// <summary>
	    ///	GetCharacterTrialProgressRequest
	    /// </summary>
	    /// <param name='characterId'>
	    ///	キャラクターID
	    /// </param>
	    public class GetCharacterTrialProgressRequest
	    {
	        /// <summary>
	        /// Same field as GetTrialProgressRequest further down; the two are separate only so
	        /// that each Success has its own response type.
	        /// </summary>
	        public System.Int32 CharacterId;
	        public Action<GetCharacterTrialProgressResponse> Success;
	        public RpcErrorHandler Error;
	    }
		#endregion



		#region IGetDistributionSerialCodeRequest

	    /// <summary>
	    ///	GetDistributionSerialCodeRequest
	    /// </summary>
	    /// <param name='characterId'>
	    ///	キャラクターID
	    /// </param>
	    /// <param name='distributionCode'>
	    ///	配布コード
	    /// </param>
	    public class GetDistributionSerialCodeRequest
	    {
	        /// <summary>
	        /// DistributionCode sits next to CharacterId; both are plain Int32 values.
	        /// </summary>
	        public System.Int32 CharacterId;
	        public System.Int32 DistributionCode;
	        public Action<GetDistributionSerialCodeResponse> Success;
	        public RpcErrorHandler Error;
	    }
		#endregion



		#region IGetEventLogsRequest

	    /// <summary>
	    ///	GetEventLogsRequest
	    /// </summary>
	    /// <param name='characterId'>
	    ///	キャラクターID
	    /// </param>
	    public class GetEventLogsRequest
	    {
	        /// <summary>
	        /// Only a CharacterId, with callbacks.
	        /// </summary>
	        public System.Int32 CharacterId;
	        public Action<GetEventLogsResponse> Success;
	        public RpcErrorHandler Error;
	    }
		#endregion



		#region IGetGuildInfoRequest

	    /// <summary>
	    ///	GetGuildInfoRequest
	    /// </summary>
	    /// <param name='guildId'>
	    ///	ギルドID
	    /// </param>
	    public class GetGuildInfoRequest
	    {
	        /// <summary>
	        /// Keyed by GuildId alone; no acting character is carried.
	        /// </summary>
	        public System.Int32 GuildId;
	        public Action<GetGuildInfoResponse> Success;
	        public RpcErrorHandler Error;
	    }
		#endregion



		#region IGetMembersTrialEventProgressRequest

	    /// <summary>
	    ///	GetMembersTrialEventProgressRequest
	    /// </summary>
	    public class GetMembersTrialEventProgressRequest
	    {
	        /// <summary>
	        /// GetMembersTrialEventProgressRequest and GetMembersTrialEventStageLogsRequest share
	        /// this GuildId and TrialEventCode pair exactly.
	        /// </summary>
	        public System.Int32 GuildId;
	        public System.Int32 TrialEventCode;
	        public Action<GetMembersTrialEventProgressResponse> Success;
	        public RpcErrorHandler Error;
	    }
		#endregion



		#region IGetMembersTrialEventStageLogsRequest

	    /// <summary>
	    ///	GetMembersTrialEventStageLogsRequest
	    /// </summary>
	    public class GetMembersTrialEventStageLogsRequest
	    {
	        /// <summary>
	        /// Same pair as the progress request; its Success takes the stage-log response.
	        /// </summary>
	        public System.Int32 GuildId;
	        public System.Int32 TrialEventCode;
	        public Action<GetMembersTrialEventStageLogsResponse> Success;
	        public RpcErrorHandler Error;
	    }
		#endregion



		#region IGetMembersTrialProgressRequest

	    /// <summary>
	    ///	GetMembersTrialProgressRequest
	    /// </summary>
	    public class GetMembersTrialProgressRequest
	    {
	        /// <summary>
	        /// GuildId only, with no trial code, unlike the event variants above.
	        /// </summary>
	        public System.Int32 GuildId;
	        public Action<GetMembersTrialProgressResponse> Success;
	        public RpcErrorHandler Error;
	    }
		#endregion



		#region IGetMembersTrialStageLogsRequest

	    /// <summary>
	    ///	GetMembersTrialStageLogsRequest
	    /// </summary>
	    public class GetMembersTrialStageLogsRequest
	    {
	        /// <summary>
	        /// Adds TrialStageNumber to GuildId; an omitted stage number becomes 0.
	        /// </summary>
	        public System.Int32 GuildId;
	        public System.Int32 TrialStageNumber;
	        public Action<GetMembersTrialStageLogsResponse> Success;
	        public RpcErrorHandler Error;
	    }
		#endregion



		#region IGetNightmareRewardLogsRequest

	    /// <summary>
	    ///	GetNightmareRewardLogsRequest
	    /// </summary>
	    public class GetNightmareRewardLogsRequest
	    {
	        /// <summary>
	        /// CharacterId only.
	        /// </summary>
	        public System.Int32 CharacterId;
	        public Action<GetNightmareRewardLogsResponse> Success;
	        public RpcErrorHandler Error;
	    }
		#endregion



		#region IGetNightmareStageRecordRequest

	    /// <summary>
	    ///	GetNightmareStageRecordRequest
	    /// </summary>
	    public class GetNightmareStageRecordRequest
	    {
	        /// <summary>
	        /// NightmareStageCode is a plain Int32 that becomes 0 when left out.
	        /// </summary>
	        public System.Int32 CharacterId;
	        public System.Int32 NightmareStageCode;
	        public Action<GetNightmareStageRecordResponse> Success;
	        public RpcErrorHandler Error;
	    }
		#endregion



		#region IGetReplayBattleRequest

	    /// <summary>
	    ///	GetReplayBattleRequest
	    /// </summary>
	    /// <param name='characterId'>
	    ///	キャラクターID
	    /// </param>
	    /// <param name='replayBattleId'>
	    ///	リプレイ対戦ID
	    /// </param>
	    public class GetReplayBattleRequest
	    {
	        /// <summary>
	        /// Two plain ids: the character and ReplayBattleId.
	        /// </summary>
	        public System.Int32 CharacterId;
	        public System.Int32 ReplayBattleId;
	        public Action<GetReplayBattleResponse> Success;
	        public RpcErrorHandler Error;
	    }
		#endregion



		#region IGetReplayBattleRankLogRequest

	    /// <summary>
	    ///	GetReplayBattleRankLogRequest
	    /// </summary>
	    /// <param name='characterId'>
	    ///	キャラクターID
	    /// </param>
	    public class GetReplayBattleRankLogRequest
	    {
	        /// <summary>
	        /// CharacterId only.
	        /// </summary>
	        public System.Int32 CharacterId;
	        public Action<GetReplayBattleRankLogResponse> Success;
	        public RpcErrorHandler Error;
	    }
		#endregion



		#region IGetScoreRequest

	    /// <summary>
	    ///	GetScoreRequest
	    /// </summary>
	    /// <param name='userId'>
	    ///	ユーザーID
	    /// </param>
	    /// <param name='characterId'>
	    ///	キャラクターID
	    /// </param>
	    public class GetScoreRequest
	    {
	        /// <summary>
	        /// Like GetAchievementRequest, it carries both UserId and CharacterId.
	        /// </summary>
	        public System.Int32 UserId;
	        public System.Int32 CharacterId;
	        public Action<GetScoreResponse> Success;
	        public RpcErrorHandler Error;
	    }
		#endregion



		#region IGetTeamEventInfoRequest

	    /// <summary>
	    ///	GetTeamEventInfoRequest
	    /// </summary>
	    public class GetTeamEventInfoRequest
	    {
	        /// <summary>
	        /// GetTeamEventInfoRequest and GetTeamEventProgressRequest have identical fields,
	        /// CharacterId and TeamEventCode.
	        /// </summary>
	        public System.Int32 CharacterId;
	        public System.Int32 TeamEventCode;
	        public Action<GetTeamEventInfoResponse> Success;
	        public RpcErrorHandler Error;
	    }
		#endregion



		#region IGetTeamEventProgressRequest

	    /// <summary>
	    ///	GetTeamEventProgressRequest
	    /// </summary>
	    /// <param name='characterId'>
	    ///	キャラクターID
	    /// </param>
	    public class GetTeamEventProgressRequest
	    {
	        /// <summary>
	        /// Same pair as the info request; only the Success response type differs.
	        /// </summary>
	        public System.Int32 CharacterId;
	        public System.Int32 TeamEventCode;
	        public Action<GetTeamEventProgressResponse> Success;
	        public RpcErrorHandler Error;
	    }
		#endregion



		#region IGetTokenRequest

	    /// <summary>
	    ///	GetTokenRequest
	    /// </summary>
	    /// <param name='identifier'>
	    ///	識別子
	    /// </param>
	    public class GetTokenRequest
	    {
	        /// <summary>
	        /// Identifier is an unchecked string.
	        /// </summary>
	        public System.String Identifier;
	        public Action<GetTokenResponse> Success;
	        public RpcErrorHandler Error;
	    }
		#endregion



		#region IGetTournamentScoreRequest

	    /// <summary>
	    ///	GetTournamentScoreRequest
	    /// </summary>
	    /// <param name='characterId'>
	    ///	キャラクターID
	    /// </param>
	    public class GetTournamentScoreRequest
	    {
	        /// <summary>
	        /// EventCode is a plain Int32; an omitted code becomes 0.
	        /// </summary>
	        public System.Int32 CharacterId;
	        public System.Int32 EventCode;
	        public Action<GetTournamentScoreResponse> Success;
	        public RpcErrorHandler Error;
	    }
		#endregion



		#region IGetTrialEventProgressRequest

	    /// <summary>
	    ///	GetTrialEventProgressRequest
	    /// </summary>
	    public class GetTrialEventProgressRequest
	    {
	        /// <summary>
	        /// CharacterId with TrialEventCode, both required Int32 values.
	        /// </summary>
	        public System.Int32 CharacterId;
	        public System.Int32 TrialEventCode;
	        public Action<GetTrialEventProgressResponse> Success;
	        public RpcErrorHandler Error;
	    }
		#endregion



		#region IGetTrialProgressRequest

	    /// <summary>
	    ///	GetTrialProgressRequest
	    /// </summary>
	    /// <param name='characterId'>
	    ///	キャラクターID
	    /// </param>
	    public class GetTrialProgressRequest
	    {
	        /// <summary>
	        /// CharacterId only.
	        /// </summary>
	        public System.Int32 CharacterId;
	        public Action<GetTrialProgressResponse> Success;
	        public RpcErrorHandler Error;
	    }
		#endregion



		#region IGetUserFlagsRequest

	    /// <summary>
	    ///	GetUserFlagsRequest
	    /// </summary>
	    public class GetUserFlagsRequest
	    {
	        /// <summary>
	        /// No argument fields; GetUserInfoRequest and GetUserTotalPayCpRequest below have the
	        /// same shape.
	        /// </summary>
	        public Action<GetUserFlagsResponse> Success;
	        public RpcErrorHandler Error;
	    }
		#endregion



		#region IGetUserInfoRequest

	    /// <summary>
	    ///	GetUserInfoRequest
	    /// </summary>
	    public class GetUserInfoRequest
	    {
	        /// <summary>
	        /// Callbacks only.
	        /// </summary>
	        public Action<GetUserInfoResponse> Success;
	        public RpcErrorHandler Error;
	    }
		#endregion



		#region IGetUserTotalPayCpRequest

	    /// <summary>
	    ///	GetUserTotalPayCpRequest
	    /// </summary>
	    public class GetUserTotalPayCpRequest
	    {
	        /// <summary>
	        /// Callbacks only.
	        /// </summary>
	        public Action<GetUserTotalPayCpResponse> Success;
	        public RpcErrorHandler Error;
	    }
		#endregion



		#region IGiveupNightmareStageRequest

	    /// <summary>
	    ///	GiveupNightmareStageRequest
	    /// </summary>
	    public class GiveupNightmareStageRequest
	    {
	        /// <summary>
	        /// SessionKey is held verbatim next to CharacterId.
	        /// </summary>
	        public System.Int32 CharacterId;
	        public System.String SessionKey;
	        public Action<GiveupNightmareStageResponse> Success;
	        public RpcErrorHandler Error;
	    }
		#endregion



		#region IGiveupReplayBattleRequest

	    /// <summary>
	    ///	GiveupReplayBattleRequest
	    /// </summary>
	    /// <param name='characterId'>
	    ///	キャラクターID
	    /// </param>
	    /// <param name='replayBattleId'>
	    ///	リプレイ対戦ID
	    /// </param>
	    public class GiveupReplayBattleRequest
	    {
	        /// <summary>
	        /// Same pair as GetReplayBattleRequest, typed for the give-up response.
	        /// </summary>
	        public System.Int32 CharacterId;
	        public System.Int32 ReplayBattleId;
	        public Action<GiveupReplayBattleResponse> Success;
	        public RpcErrorHandler Error;
	    }
		#endregion



		#region IInsertAchievementRequest

	    /// <summary>
	    ///	InsertAchievementRequest
	    /// </summary>
	    /// <param name='userId'>
	    ///	ユーザーID
	    /// </param>
	    /// <param name='characterId'>
	    ///	キャラクターID
	    /// </param>
	    /// <param name='googleAchievementKey'>
	    ///	アチーブメントキー
	    /// </param>
	    /// <param name='googleAchievementId'>
	    ///	アチーブメントID
	    /// </param>
	    public class InsertAchievementRequest
	    {
	        /// <summary>
	        /// GoogleAchievementKey and GoogleAchievementId are separate strings; either may be
	        /// null unless assigned.
	        /// </summary>
	        public System.Int32 UserId;
	        public System.Int32 CharacterId;
	        public System.String GoogleAchievementKey;
	        public System.String GoogleAchievementId;
	        public Action<InsertAchievementResponse> Success;
	        public RpcErrorHandler Error;
	    }
		#endregion



		#region IJoinGuildRequest

	    /// <summary>
	    ///	JoinGuildRequest
	    /// </summary>
	    public class JoinGuildRequest
	    {
	        /// <summary>
	        /// Field order here is CharacterId then GuildId, the reverse of
	        /// CreateGuildRequestApplyRequest. This does not matter in object initializers, which
	        /// set fields by name, but any positional copying would swap them.
	        /// </summary>
	        public System.Int32 CharacterId;
	        public System.Int32 GuildId;
	        public Action<JoinGuildResponse> Success;
	        public RpcErrorHandler Error;
	    }
		#endregion



		#region IKickMemberRequest

	    /// <summary>
	    ///	KickMemberRequest
	    /// </summary>
	    public class KickMemberRequest
	    {
	        /// <summary>
	        /// Three ids: the guild, the acting character and KickedCharacterId. Nothing here stops
	        /// the acting and kicked ids from being equal.
	        /// </summary>
	        public System.Int32 GuildId;
	        public System.Int32 CharacterId;
	        public System.Int32 KickedCharacterId;
	        public Action<KickMemberResponse> Success;
	        public RpcErrorHandler Error;
	    }
		#endregion



		#region ILastEnabledCourseRequest

	    /// <summary>
	    ///	LastEnabledCourseRequest
	    /// </summary>
	    /// <param name='characterId'>
	    ///	キャラクターID
	    /// </param>
	    public class LastEnabledCourseRequest
	    {
	        /// <summary>
	        /// CharacterId only.
	        /// </summary>
	        public System.Int32 CharacterId;
	        public Action<LastEnabledCourseResponse> Success;
	        public RpcErrorHandler Error;
	    }
		#endregion



		#region ILastGuildMessageRequest

	    /// <summary>
	    ///	LastGuildMessageRequest
	    /// </summary>
	    public class LastGuildMessageRequest
	    {
	        /// <summary>
	        /// GuildId plus CharacterId, whereas LastOwnGuildMessageRequest below carries only the
	        /// character.
	        /// </summary>
	        public System.Int32 GuildId;
	        public System.Int32 CharacterId;
	        public Action<LastGuildMessageResponse> Success;
	        public RpcErrorHandler Error;
	    }
		#endregion



		#region ILastOwnGuildMessageRequest

	    /// <summary>
	    ///	LastOwnGuildMessageRequest
	    /// </summary>
	    /// <param name='characterId'>
	    ///	キャラクターID
	    /// </param>
	    public class LastOwnGuildMessageRequest
	    {
	        /// <summary>
	        /// Carries no GuildId; the request holds only the character.
	        /// </summary>
	        public System.Int32 CharacterId;
	        public Action<LastOwnGuildMessageResponse> Success;
	        public RpcErrorHandler Error;
	    }
		#endregion



		#region IListAvatarCustomizeByAttachPointRequest

	    /// <summary>
	    ///	ListAvatarCustomizeByAttachPointRequest
	    /// </summary>
	    /// <param name='characterId'>
	    ///	キャラクターID
	    /// </param>
	    /// <param name='attachPoint'>
	    ///	装着部位
	    /// </param>
	    public class ListAvatarCustomizeByAttachPointRequest
	    {
	        /// <summary>
	        /// AttachPoint is a plain Int32 that becomes 0 when omitted;
	        /// ListEquipmentByAttachPointRequest has the same pair.
	        /// </summary>
	        public System.Int32 CharacterId;
	        public System.Int32 AttachPoint;
	        public Action<ListAvatarCustomizeByAttachPointResponse> Success;
	        public RpcErrorHandler Error;
	    }
		#endregion



		#region IListBillingsRequest

	    /// <summary>
	    ///	ListBillingsRequest
	    /// </summary>
	    public class ListBillingsRequest
	    {
	        /// <summary>
	        /// StoreType is a plain code with no range check.
	        /// </summary>
	        public System.Int32 CharacterId;
	        public System.Int32 StoreType;
	        public Action<ListBillingsResponse> Success;
	        public RpcErrorHandler Error;
	    }
		#endregion



		#region IListCharacterEquipmentRequest

	    /// <summary>
	    ///	ListCharacterEquipmentRequest
	    /// </summary>
	    public class ListCharacterEquipmentRequest
	    {
	        /// <summary>
	        /// CharacterId only.
	        /// </summary>
	        public System.Int32 CharacterId;
	        public Action<ListCharacterEquipmentResponse> Success;
	        public RpcErrorHandler Error;
	    }
		#endregion



		#region IListCharacterItemsRequest

	    /// <summary>
	    ///	ListCharacterItemsRequest
	    /// </summary>
	    /// <param name='characterId'>
	    ///	キャラクターID
	    /// </param>
	    public class ListCharacterItemsRequest
	    {
	        /// <summary>
	        /// CharacterId only.
	        /// </summary>
	        public System.Int32 CharacterId;
	        public Action<ListCharacterItemsResponse> Success;
	        public RpcErrorHandler Error;
	    }
		#endregion



		#region IListEnabledFeaturesRequest

	    /// <summary>
	    ///	ListEnabledFeaturesRequest
	    /// </summary>
	    public class ListEnabledFeaturesRequest
	    {
	        /// <summary>
	        /// Callbacks only, with no argument fields.
	        /// </summary>
	        public Action<ListEnabledFeaturesResponse> Success;
	        public RpcErrorHandler Error;
	    }
		#endregion



		#region IListEquipmentByAttachPointRequest

	    /// <summary>
	    ///	ListEquipmentByAttachPointRequest
	    /// </summary>
	    /// <param name='characterId'>
	    ///	キャラクターID
	    /// </param>
	    /// <param name='attachPoint'>
	    ///	装着部位
	    /// </param>
	    public class ListEquipmentByAttachPointRequest
	    {
	        /// <summary>
	        /// Same CharacterId and AttachPoint pair as the avatar customize listing.
	        /// </summary>
	        public System.Int32 CharacterId;
	        public System.Int32 AttachPoint;
	        public Action<ListEquipmentByAttachPointResponse> Success;
	        public RpcErrorHandler Error;
	    }
		#endregion



		#region IListGachaLogRequest

	    /// <summary>
	    ///	ListGachaLogRequest
	    /// </summary>
	    /// <param name='characterId'>
	    ///	キャラクターID
	    /// </param>
	    public class ListGachaLogRequest
	    {
	        /// <summary>
	        /// Page is a required Int32 here, so leaving it out gives page 0, unlike the nullable
	        /// Page in the guild message and present listings.
	        /// </summary>
	        public System.Int32 CharacterId;
	        public System.Int32 Page;
	        public Action<ListGachaLogResponse> Success;
	        public RpcErrorHandler Error;
	    }
		#endregion



		#region IListGuildInvitationsRequest

	    /// <summary>
	    ///	ListGuildInvitationsRequest
	    /// </summary>
	    public class ListGuildInvitationsRequest
	    {
	        /// <summary>
	        /// CharacterId only.
	        /// </summary>
	        public System.Int32 CharacterId;
	        public Action<ListGuildInvitationsResponse> Success;
	        public RpcErrorHandler Error;
	    }
		#endregion



		#region IListGuildMembersRequest

	    /// <summary>
	    ///	ListGuildMembersRequest
	    /// </summary>
	    /// <param name='guildId'>
	    ///	ギルドID
	    /// </param>
	    public class ListGuildMembersRequest
	    {
	        /// <summary>
	        /// GuildId only.
	        /// </summary>
	        public System.Int32 GuildId;
	        public Action<ListGuildMembersResponse> Success;
	        public RpcErrorHandler Error;
	    }
		#endregion



		#region IListGuildMessagesRequest

	    /// <summary>
	    ///	ListGuildMessagesRequest
	    /// </summary>
	    public class ListGuildMessagesRequest
	    {
	        public System.Int32 GuildId;
	        public System.Int32 CharacterId;
	        /// <summary>
	        /// Page is nullable, so a request can omit the page entirely (null) rather than asking
	        /// for page 0.
	        /// </summary>
	        public System.Int32? Page;
	        public Action<ListGuildMessagesResponse> Success;
	        public RpcErrorHandler Error;
	    }
		#endregion



		#region IListGuildRequestsRequest

	    /// <summary>
	    ///	ListGuildRequestsRequest
	    /// </summary>
	    public class ListGuildRequestsRequest
	    {
	        /// <summary>
	        /// GuildId and CharacterId, both required.
	        /// </summary>
	        public System.Int32 GuildId;
	        public System.Int32 CharacterId;
	        public Action<ListGuildRequestsResponse> Success;
	        public RpcErrorHandler Error;
	    }
		#endregion



		#region IListInvitableCharactersRequest

	    /// <summary>
	    ///	ListInvitableCharactersRequest
	    /// </summary>
	    public class ListInvitableCharactersRequest
	    {
	        /// <summary>
	        /// CharacterId only.
	        /// </summary>
	        public System.Int32 CharacterId;
	        public Action<ListInvitableCharactersResponse> Success;
	        public RpcErrorHandler Error;
	    }
		#endregion



		#region IListNightmareStageRankingRequest

	    /// <summary>
	    ///	ListNightmareStageRankingRequest
	    /// </summary>
	    public class ListNightmareStageRankingRequest
	    {
	        public System.Int32 CharacterId;
	        public System.Int32 NightmareStageCode;
	        /// <summary>
	        /// StartingRank is an unchecked Int32 that becomes 0 when left out.
	        /// </summary>
	        public System.Int32 StartingRank;
	        public Action<ListNightmareStageRankingResponse> Success;
	        public RpcErrorHandler Error;
	    }
		#endregion



		#region IListOwnGuildMessagesRequest

	    /// <summary>
	    ///	ListOwnGuildMessagesRequest
	    /// </summary>
	    public class ListOwnGuildMessagesRequest
	    {
	        public System.Int32 CharacterId;
	        /// <summary>
	        /// Nullable Page, same rule as in ListGuildMessagesRequest: null means no page given.
	        /// </summary>
	        public System.Int32? Page;
	        public Action<ListOwnGuildMessagesResponse> Success;
	        public RpcErrorHandler Error;
	    }
		#endregion



		#region IListPresentItemsRequest

	    /// <summary>
	    ///	ListPresentItemsRequest
	    /// </summary>
	    public class ListPresentItemsRequest
	    {
	        public System.Int32 CharacterId;
	        /// <summary>
	        /// Nullable Page again; null and 0 are different values here.
	        /// </summary>
	        public System.Int32? Page;
	        public Action<ListPresentItemsResponse> Success;
	        public RpcErrorHandler Error;
	    }
		#endregion



		#region IListRankingRequest

	    /// <summary>
	    ///	ListRankingRequest
	    /// </summary>
	    /// <param name='characterId'>
	    ///	キャラクターID
	    /// </param>
	    /// <param name='rankingType'>
	    ///	ランキングの対象者
	    /// </param>
	    /// <param name='rankingGroupType'>
	    ///	ランキングの分類
	    /// </param>
	    /// <param name='startingRank'>
	    ///	取得開始のランク
	    /// </param>
	    public class ListRankingRequest
	    {
	        /// <summary>
	        /// Four plain Int32 fields; RankingType, RankingGroupType and StartingRank are
	        /// independent codes with no cross-checks.
	        /// </summary>
	        public System.Int32 CharacterId;
	        public System.Int32 RankingType;
	        public System.Int32 RankingGroupType;
	        public System.Int32 StartingRank;
	        public Action<ListRankingResponse> Success;
	        public RpcErrorHandler Error;
	    }
		#endregion



		#region IListRankingHistoryRequest

	    /// <summary>
	    ///	ListRankingHistoryRequest
	    /// </summary>
	    /// <param name='characterId'>
	    ///	キャラクターID
	    /// </param>
	    public class ListRankingHistoryRequest
	    {
	        /// <summary>
	        /// CharacterId only.
	        /// </summary>
	        public System.Int32 CharacterId;
	        public Action<ListRankingHistoryResponse> Success;
	        public RpcErrorHandler Error;
	    }
		#endregion



		#region IListReplayBattleRankingRequest

	    /// <summary>
	    ///	ListReplayBattleRankingRequest
	    /// </summary>
	    /// <param name='characterId'>
	    ///	キャラクターID
	    /// </param>
	    /// <param name='startingRank'>
	    ///	取得開始のランク
	    /// </param>
	    public class ListReplayBattleRankingRequest
	    {
	        public System.Int32 CharacterId;
	        /// <summary>
	        /// StartingRank is required here, so an omitted value becomes 0.
	        /// </summary>
	        public System.Int32 StartingRank;
	        public Action<ListReplayBattleRankingResponse> Success;
	        public RpcErrorHandler Error;
	    }
		#endregion



		#region IListTournamentRankingsRequest

	    /// <summary>
	    ///	ListTournamentRankingsRequest
	    /// </summary>
	    public class ListTournamentRankingsRequest
	    {
	        public System.Int32 CharacterId;
	        public System.Int32 EventCode;
	        /// <summary>
	        /// PointType is a plain code alongside EventCode; both are required Int32 values.
	        /// </summary>
	        public System.Int32 PointType;
	        public Action<ListTournamentRankingsResponse> Success;
	        public RpcErrorHandler Error;
	    }
		#endregion



		#region IListTradeShopLogRequest

	    /// <summary>
	    ///	ListTradeShopLogRequest
	    /// </summary>
	    public class ListTradeShopLogRequest
	    {
	        /// <summary>
	        /// CharacterId only.
	        /// </summary>
	        public System.Int32 CharacterId;
	        public Action<ListTradeShopLogResponse> Success;
	        public RpcErrorHandler Error;
	    }
		#endregion



		#region IListTransferableGuildsRequest

	    /// <summary>
	    ///	ListTransferableGuildsRequest
	    /// </summary>
	    public class ListTransferableGuildsRequest
	    {
	        /// <summary>
	        /// CharacterId only.
	        /// </summary>
	        public System.Int32 CharacterId;
	        public Action<ListTransferableGuildsResponse> Success;
	        public RpcErrorHandler Error;
	    }
		#endregion



		#region ILockHoleRequest

	    /// <summary>
	    ///	LockHoleRequest
	    /// </summary>
	    /// <param name='characterId'>
	    ///	キャラクターID
	    /// </param>
	    /// <param name='masterHoleCode'>
	    ///	ホール
	    /// </param>
	    public class LockHoleRequest
	    {
	        /// <summary>
	        /// Same CharacterId and MasterHoleCode pair as ConfirmHoleRequest, typed for the lock
	        /// response.
	        /// </summary>
	        public System.Int32 CharacterId;
	        public System.Int32 MasterHoleCode;
	        public Action<LockHoleResponse> Success;
	        public RpcErrorHandler Error;
	    }
		#endregion



		#region ILoginBonusRequest

	    /// <summary>
	    ///	LoginBonusRequest
	    /// </summary>
	    /// <param name='characterId'>
	    ///	キャラクターID
	    /// </param>
	    public class LoginBonusRequest
	    {
	        /// <summary>
	        /// CharacterId only.
	        /// </summary>
	        public System.Int32 CharacterId;
	        public Action<LoginBonusResponse> Success;
	        public RpcErrorHandler Error;
	    }
		#endregion



		#region ILoginLoginRequest

	    /// <summary>
	    ///	LoginLoginRequest
	    /// </summary>
	    /// <param name='loginId'>
	    ///	ログインIDまたは連携コード
	    /// </param>
	    /// <param name='version'>
	    ///	クライアントバージョン(レガシ)
	    /// </param>
	    /// <param name='baseLogin'>
	    ///	引継ぎコード
	    /// </param>
	    /// <param name='deviceInfo'>
	    ///	デバイス情報
	    /// </param>
	    public class LoginLoginRequest
	    {
	        /// <summary>
	        /// Four strings (LoginId, Version, BaseLogin, DeviceInfo); any of them may be null, and
	        /// nothing here requires one over another.
	        /// </summary>
	        public System.String LoginId;
	        public System.String Version;
	        public System.String BaseLogin;
	        public System.String DeviceInfo;
	        public Action<LoginLoginResponse> Success;
	        public RpcErrorHandler Error;
	    }
		#endregion



		#region IMatchingReplayBattleSecondSeasonRequest

	    /// <summary>
	    ///	MatchingReplayBattleSecondSeasonRequest
	    /// </summary>
	    public class MatchingReplayBattleSecondSeasonRequest
	    {
	        /// <summary>
	        /// CharacterId only.
	        /// </summary>
	        public System.Int32 CharacterId;
	        public Action<MatchingReplayBattleSecondSeasonResponse> Success;
	        public RpcErrorHandler Error;
	    }
		#endregion





        #region IMonitoridRequest
	    /// <summary>
	    ///	MonitoridRequest
	    /// </summary>
	    /// <param name='userId'>
	    ///	ユーザーID
	    /// </param>
	    public class MonitoridRequest
	    {
	        /// <summary>
	        /// UserId only; an omitted id becomes 0.
	        /// </summary>
	        public System.Int32 UserId;
	        public Action<MonitoridResponse> Success;
	        public RpcErrorHandler Error;
	    }
		#endregion



		#region IRankingTopRequest

	    /// <summary>
	    ///	RankingTopRequest
	    /// </summary>
	    /// <param name='characterId'>
	    ///	キャラクターID
	    /// </param>
	    public class RankingTopRequest
	    {
	        /// <summary>
	        /// CharacterId only.
	        /// </summary>
	        public System.Int32 CharacterId;
	        public Action<RankingTopResponse> Success;
	        public RpcErrorHandler Error;
	    }
		#endregion



		#region IReceiveAllPresentItemRequest

	    /// <summary>
	    ///	ReceiveAllPresentItemRequest
	    /// </summary>
	    public class ReceiveAllPresentItemRequest
	    {
	        public System.Int32 CharacterId;
	        /// <summary>
	        /// ReceiveTypeCode is a plain Int32 that becomes 0 when omitted.
	        /// </summary>
	        public System.Int32 ReceiveTypeCode;
	        public Action<ReceiveAllPresentItemResponse> Success;
	        public RpcErrorHandler Error;
	    }
		#endregion



		#region IReceivePresentItemRequest

	    /// <summary>
	    ///	ReceivePresentItemRequest
	    /// </summary>
	    /// <param name='characterId'>
	    ///	キャラクターID
	    /// </param>
	    /// <param name='presentIds'>
	    ///	配布物ID
	    /// </param>
	    public class ReceivePresentItemRequest
	    {
	        public System.Int32 CharacterId;
	        /// <summary>
	        /// PresentIds holds plain Int32 values, so entries cannot be null, but the list can be
	        /// null or empty, and duplicates are not removed here.
	        /// </summary>
	        public System.Collections.Generic.List<System.Int32> PresentIds;
	        public Action<ReceivePresentItemResponse> Success;
	        public RpcErrorHandler Error;
	    }
		#endregion



		#region IRecommendedGuildsRequest

	    /// <summary>
	    ///	RecommendedGuildsRequest
	    /// </summary>
	    public class RecommendedGuildsRequest
	    {
	        /// <summary>
	        /// CharacterId only.
	        /// </summary>
	        public System.Int32 CharacterId;
	        public Action<RecommendedGuildsResponse> Success;
	        public RpcErrorHandler Error;
	    }
		#endregion



		#region IRejectGuildRequestRequest

	    /// <summary>
	    ///	RejectGuildRequestRequest
	    /// </summary>
	    /// <param name='characterId'>
	    ///	キャラクターID
	    /// </param>
	    /// <param name='guildRequestId'>
	    ///	ギルド加入依頼ID
	    /// </param>
	    public partial class RejectGuildRequestRequest
	    {
	        /// <summary>
	        /// RejectGuildRequestRequest is declared partial, so more members may be added to it in
	        /// another declaration with the same name. Its fields follow the other guild request
	        /// classes, with a nullable GuildRequestId.
	        /// </summary>
	        public System.Int32 CharacterId;
	        public System.Int32? GuildRequestId;
	        public Action<RejectGuildRequestResponse> Success;
	        public RpcErrorHandler Error;
	    }
		#endregion
	}
}
