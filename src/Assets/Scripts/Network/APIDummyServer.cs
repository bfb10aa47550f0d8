/*
 * Declares the data shapes for an RPC-style API. Inside the partial APIDummyServer class, each
 * request type holds a call's arguments, a Success callback typed to the matching response class,
 * and an Error field of type RpcErrorHandler. Outside that class, at namespace level, each
 * response is a plain class of public fields with no logic. For every request with a Success
 * field, the response type has the request's name with Request replaced by Response, as with
 * StartHoleRequest and StartHoleResponse. A caller fills in the arguments and both callbacks, then
 * reads the result from the object passed to Success.
 */
using Solleren.Eagle.Network;
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Security.Cryptography;
using Solleren.Eagle;

namespace Solleren.Eagle.Network {
	public partial class APIDummyServer : APIInterface
	{

		public partial class RejectGuildRequestRequest
		{
		}

		/// <summary>
		/// Names the item by MasterItemCode plus an Amount, whereas SellCharacterItemRequest and
		/// UseCharacterItemRequest name it by CharacterItemId.
		/// </summary>
		public class RemoveCharacterItemRequest
		{
			public int CharacterId;
			public int MasterItemCode;
			public int Amount;
			/// <summary>
			/// Success receives a RemoveCharacterItemResponse, whose Item field is a single
			/// CharacterItemInfo rather than a list.
			/// </summary>
			public System.Action<RemoveCharacterItemResponse> Success;
			/// <summary>
			/// Error is a separate field from Success, so a failed call can be routed to different
			/// code from its result.
			/// </summary>
			public RpcErrorHandler Error;
		}

		public class ResetCharacterRequest
		{
			public int CharacterId;
			public System.Action<ResetCharacterResponse> Success;
			public RpcErrorHandler Error;
		}

		/// <summary>
		/// Carries nothing besides the two callbacks, so the request itself names no user or
		/// character.
		/// </summary>
		public class ResetUserRequest
		{
			public System.Action<ResetUserResponse> Success;
			public RpcErrorHandler Error;
		}

		public class RetireAllUnfinishedReplayBattleRequest
		{
			public int CharacterId;
			public System.Action<RetireAllUnfinishedReplayBattleResponse> Success;
			public RpcErrorHandler Error;
		}

		/// <summary>
		/// Keys the record by both ReplayBattleId and MasterHoleCode. PlayRecord is a string, so
		/// any structured record must be turned into text before it is set.
		/// </summary>
		public class SaveHolePlayRecordRequest
		{
			public int ReplayBattleId;
			public int MasterHoleCode;
			public int CharacterId;
			public string PlayRecord;
			public System.Action<SaveHolePlayRecordResponse> Success;
			public RpcErrorHandler Error;
		}

		public class SaveTutorialProgressRequest
		{
			/// <summary>
			/// SaveTutorialProgressResponse returns a TutorialStep field of the same int type.
			/// </summary>
			public int TutorialStep;
			public System.Action<SaveTutorialProgressResponse> Success;
			public RpcErrorHandler Error;
		}

		public class SearchGuildRequest
		{
			public int CharacterId;
			public string Name;
			public System.Action<SearchGuildResponse> Success;
			public RpcErrorHandler Error;
		}

		public class SelectCharacterRequest
		{
			public int CharacterId;
			public System.Action<SelectCharacterResponse> Success;
			public RpcErrorHandler Error;
		}

		/// <summary>
		/// Sells several items in one request, named by a list of ints. SellCharacterItemRequest
		/// instead names one item with an Amount.
		/// </summary>
		public class SellCharacterEquipmentRequest
		{
			public int CharacterId;
			public List<int> CharacterItemList;
			public System.Action<SellCharacterEquipmentResponse> Success;
			public RpcErrorHandler Error;
		}

		public class SellCharacterItemRequest
		{
			public int CharacterId;
			public int CharacterItemId;
			public int Amount;
			public System.Action<SellCharacterItemResponse> Success;
			public RpcErrorHandler Error;
		}

		/// <summary>
		/// Key and Value are both strings. The matching response returns the whole UserFlags list,
		/// not just the flag that was set.
		/// </summary>
		public class SetUserFlagRequest
		{
			public string Key;
			public string Value;
			public System.Action<SetUserFlagResponse> Success;
			public RpcErrorHandler Error;
		}

		/// <summary>
		/// SnsActivateRequest and SnsLoginRequest have the same two fields and differ only in their
		/// response type. Both responses report a string Status.
		/// </summary>
		public class SnsActivateRequest
		{
			public string DeviceUniqueId;
			public string SnsId;
			public System.Action<SnsActivateResponse> Success;
			public RpcErrorHandler Error;
		}

		public class SnsLoginRequest
		{
			public string DeviceUniqueId;
			public string SnsId;
			public System.Action<SnsLoginResponse> Success;
			public RpcErrorHandler Error;
		}

		public class StartHoleRequest
		{
			public int CharacterId;
			public int MasterHoleCode;
			public System.Action<StartHoleResponse> Success;
			public RpcErrorHandler Error;
		}

		public class StartNightmareStageRequest
		{
			public int CharacterId;
			public int NightmareStageCode;
			/// <summary>
			/// SessionKey is an input here. StartHoleResponse, StartTrialStageResponse,
			/// StartTrialEventStageResponse and StartNightmareStageResponse each return a
			/// SessionKey as output.
			/// </summary>
			public string SessionKey;
			public System.Action<StartNightmareStageResponse> Success;
			public RpcErrorHandler Error;
		}

		/// <summary>
		/// Needs both ReplayBattleId and MasterHoleCode, the same pair of keys that
		/// SaveHolePlayRecordRequest carries.
		/// </summary>
		public class StartReplayBattleHoleRequest
		{
			public int CharacterId;
			public int ReplayBattleId;
			public int MasterHoleCode;
			public System.Action<StartReplayBattleHoleResponse> Success;
			public RpcErrorHandler Error;
		}

		/// <summary>
		/// TrialEventCode selects the event and TrialEventStageNumber the stage within it.
		/// StartTrialStageRequest carries only a stage number.
		/// </summary>
		public class StartTrialEventStageRequest
		{
			public int CharacterId;
			public int TrialEventCode;
			public int TrialEventStageNumber;
			public System.Action<StartTrialEventStageResponse> Success;
			public RpcErrorHandler Error;
		}

		public class StartTrialStageRequest
		{
			public int CharacterId;
			public int TrialStageNumber;
			public System.Action<StartTrialStageResponse> Success;
			public RpcErrorHandler Error;
		}

		/// <summary>
		/// Names the item but gives no target state. The updated item comes back as the response's
		/// CharacterItemInfo.
		/// </summary>
		public class SwitchLockCharacterEquipmentRequest
		{
			public int CharacterId;
			public int CharacterItemId;
			public System.Action<SwitchLockCharacterEquipmentResponse> Success;
			public RpcErrorHandler Error;
		}

		/// <summary>
		/// Takes only a CharacterId, while UnlockHoleRequest also names one MasterHoleCode. Both
		/// responses report a single bool Unlocked.
		/// </summary>
		public class UnlockAllHolesRequest
		{
			public int CharacterId;
			public System.Action<UnlockAllHolesResponse> Success;
			public RpcErrorHandler Error;
		}

		public class UnlockHoleRequest
		{
			public int CharacterId;
			public int MasterHoleCode;
			public System.Action<UnlockHoleResponse> Success;
			public RpcErrorHandler Error;
		}

		/// <summary>
		/// Pairs with UnlockedHoleListResponse. CharacterUnlockedHoleListResponse has the same
		/// UnlockedHoles shape but no request here.
		/// </summary>
		public class UnlockedHoleListRequest
		{
			public int CharacterId;
			public System.Action<UnlockedHoleListResponse> Success;
			public RpcErrorHandler Error;
		}

		public class UseCharacterItemRequest
		{
			public int CharacterId;
			public int CharacterItemId;
			public System.Action<UseCharacterItemResponse> Success;
			public RpcErrorHandler Error;
		}

		/// <summary>
		/// UseInviteCodeRequest, UsePassCodeRequest and UseSerialCodeRequest share one shape: a
		/// CharacterId plus a code string. Their responses share Success plus AllPresentCount.
		/// </summary>
		public class UseInviteCodeRequest
		{
			public int CharacterId;
			public string InviteCode;
			public System.Action<UseInviteCodeResponse> Success;
			public RpcErrorHandler Error;
		}

		public class UsePassCodeRequest
		{
			public int CharacterId;
			public string PassCode;
			public System.Action<UsePassCodeResponse> Success;
			public RpcErrorHandler Error;
		}

		public class UseSerialCodeRequest
		{
			public int CharacterId;
			public string SerialCode;
			public System.Action<UseSerialCodeResponse> Success;
			public RpcErrorHandler Error;
		}

	}

	/// <summary>
	/// Both URLs arrive as plain strings with no parsing or validation in this type.
	/// </summary>
	public class CheckVersionResponse
	{
		public string ApiUrl;
		public string AssetUrl;
	}

	public class LoginResponse
	{
		public UserInfo UserInfo;
	}

	public class LogoutResponse
	{
	}

	public class SanitizeCharacterNameResponse
	{
		public string SanitizedName;
	}

	public class TapGameStartResponse
	{
	}

	public class AcceptGuildRequestResponse
	{
		public bool Success;
	}

	public class AddCharacterItemResponse
	{
		public List<CharacterItemInfo> Items;
	}

	public class ApplyUserAppRewardResponse
	{
		/// <summary>
		/// Nullable, so a response can report no reward code as null, distinct from any numeric
		/// code, including 0.
		/// </summary>
		public int? AppRewardCode;
	}

	public class ApproveGuildRequestResponse
	{
		public bool Success;
	}

	public class BoxGachaContentsResponse
	{
		/// <summary>
		/// Elements are int?, so any single entry in the list may be null, not just the list as a
		/// whole.
		/// </summary>
		public List<int?> BoxContents;
	}

	public class BoxGachaResetResponse
	{
		public bool Reset;
	}

	/// <summary>
	/// Carries both BoxTotal and BoxContents, while BoxGachaContentsResponse carries BoxContents
	/// alone.
	/// </summary>
	public class BoxGachaStatusResponse
	{
		public List<int?> BoxTotal;
		public List<int?> BoxContents;
	}

	public class BuyShopItemResponse
	{
		public List<CharacterItemInfo> CharacterItems;
		public UserInfo UserInfo;
		public CharacterInfo CharacterInfo;
	}

	public class BuyTradeShopResponse
	{
		/// <summary>
		/// Holds one CharacterItemInfo, not a list as in BuyShopItemResponse, so code reading it
		/// must not treat it as a collection.
		/// </summary>
		public CharacterItemInfo CharacterItems;
		public UserInfo UserInfo;
	}

	public class CancelGuildRequestResponse
	{
		public bool Success;
	}

	public class ChangeAvatarCustomizeResponse
	{
		public CharacterEquipmentInfo CharacterEquipmentInfo;
	}

	public class ChangeCharacterEquipmentResponse
	{
		public CharacterEquipmentInfo CharacterEquipmentInfo;
	}

	public class ChangeCharacterNameResponse
	{
		public CharacterInfo CharacterInfo;
	}

	public class ChangeMembershipTypeResponse
	{
		public bool Success;
	}

	public class ChangeReplayBattleCommentResponse
	{
		public CharacterInfo CharacterInfo;
		/// <summary>
		/// A bool? has three states: true, false, or null when the value is absent.
		/// </summary>
		public bool? IsReplaced;
	}

	public class CharacterUnlockedHoleListResponse
	{
		public List<CharacterHoleInfo> UnlockedHoles;
	}

	public class ClearTrialEventStageResponse
	{
		public bool Success;
	}

	public class ClearTrialStageResponse
	{
		public bool Success;
	}

	public class CombineEquipmentResponse
	{
		public CharacterItemInfo CharacterItemInfo;
		public CharacterEquipmentInfo CharacterEquipmentInfo;
	}

	public class ConfirmHoleResponse
	{
		public CharacterHoleInfo CharacterHoleInfo;
	}

	public class ConfirmTrialEventStageResponse
	{
		public bool Allowed;
	}

	public class ConfirmTrialStageResponse
	{
		public bool Allowed;
	}

	public class ConfirmUserAppRewardResponse
	{
		public int? AppRewardCode;
	}

	/// <summary>
	/// The Android and iOS receipt responses share Status and UserInfo but identify the purchase
	/// differently, by ProductId here and by TransactionId in ConsumeIosReceiptResponse.
	/// </summary>
	public class ConsumeAndroidReceiptResponse
	{
		public int Status;
		public string ProductId;
		public UserInfo UserInfo;
	}

	public class ConsumeIosReceiptResponse
	{
		public int Status;
		public string TransactionId;
		public UserInfo UserInfo;
	}

	public class CreateCharacterResponse
	{
		public int CharacterId;
	}

	/// <summary>
	/// Returns two ReplayBattleInfo values, the caller's own and OpponentBattleInfo, of the same
	/// type.
	/// </summary>
	public class CreateEncountReplayBattleResponse
	{
		public ReplayBattleInfo ReplayBattleInfo;
		public ReplayBattleInfo OpponentBattleInfo;
	}

	public class CreateGuildResponse
	{
		public GuildInfo GuildInfo;
	}

	public class CreateGuildMessageResponse
	{
		public GuildMessageInfo GuildMessageInfo;
	}

	public class CreateGuildRequestApplyResponse
	{
		public bool Success;
	}

	public class CreateGuildRequestInviteResponse
	{
		public bool Success;
	}

	public class CreateReplayBattleResponse
	{
		public int ReplayBattleId;
		/// <summary>
		/// ParentBattleId is int?, so it is null when no parent battle is given, while
		/// ReplayBattleId is always a plain int.
		/// </summary>
		public int? ParentBattleId;
	}

	public class DebugRegisterUserResponse
	{
		public string LoginId;
	}

	public class DebugRemoveUserResponse
	{
		public string LoginId;
	}

	public class DecideReplayBattleHoleResponse
	{
	}

	public class EditCharacterItemResponse
	{
		public CharacterItemInfo Item;
	}

	public class EditGuildResponse
	{
		public GuildInfo GuildInfo;
	}

	public class EnchantEquipmentResponse
	{
		public CharacterItemInfo CharacterItemInfo;
		public CharacterEquipmentInfo CharacterEquipmentInfo;
	}

	public class ErrorReportResponse
	{
	}

	/// <summary>
	/// Reward amounts are plain ints and read as 0 when not set. The TeamEvent fields are int? and
	/// stay null when no value is sent.
	/// </summary>
	public class FinishHoleResponse
	{
		public List<int?> UnlockedHoleIds;
		public CharacterHoleInfo NextCharacterHoleInfo;
		public int RewardGold;
		public int RewardExperience;
		public int RewardGachaPoints;
		public CharacterItemInfo RewardItem;
		/// <summary>
		/// RewardItemIsPresent is bool?, so null means the flag is absent, which is not the same as
		/// false.
		/// </summary>
		public bool? RewardItemIsPresent;
		public List<MedalBonus> MedalBonuses;
		public CharacterInfo CharacterInfo;
		public int? TeamEventPp;
		public int? TeamEventTep;
		public int? TeamEventPpCoefficient;
	}

	public class FinishNightmareStageResponse
	{
		public CharacterInfo CharacterInfo;
		public UserInfo UserInfo;
		/// <summary>
		/// InitialReward and BestStrokeCount are nullable, so null means no value, distinct from
		/// false or 0.
		/// </summary>
		public bool? InitialReward;
		public int? BestStrokeCount;
	}

	public class FinishTrialEventStageResponse
	{
		public int RewardGold;
		public int RewardExperience;
		public int RewardGachaPoints;
		public List<CharacterItemInfo> RewardItems;
		public CharacterInfo CharacterInfo;
		public UserInfo UserInfo;
	}

	public class FinishTrialStageResponse
	{
		/// <summary>
		/// Same UnlockedHoleIds shape as FinishHoleResponse, with nullable ints as elements.
		/// </summary>
		public List<int?> UnlockedHoleIds;
		public int RewardGold;
		public int RewardExperience;
		public int RewardGachaPoints;
		public List<CharacterItemInfo> RewardItems;
		public CharacterInfo CharacterInfo;
		public UserInfo UserInfo;
	}

	public class GachaExecuteResponse
	{
		public List<CharacterItemInfo> ItemList;
	}

	public class GameLoginResponse
	{
		public string LoginId;
	}

	public class GetAchievementResponse
	{
		public string UserAchievementKeys;
	}

	public class GetAllItemsResponse
	{
		public bool Success;
	}

	public class GetCharacterInfoResponse
	{
		public CharacterInfo CharacterInfo;
	}

	public class GetCharacterTrialProgressResponse
	{
		public List<CharacterTrialStageLogInfo> Stages;
	}

	public class GetDistributionSerialCodeResponse
	{
		public string SerialCode;
	}

	public class GetEventLogsResponse
	{
		public List<AllEventScoreLogInfo> Logs;
	}

	public class GetGuildInfoResponse
	{
		public GuildInfo GuildInfo;
	}

	/// <summary>
	/// This and the next three member-progress responses share one shape: a Members list beside a
	/// Stages list of CharacterTrialStageLogInfo.
	/// </summary>
	public class GetMembersTrialEventProgressResponse
	{
		public List<CharacterInfo> Members;
		public List<CharacterTrialStageLogInfo> Stages;
	}

	public class GetMembersTrialEventStageLogsResponse
	{
		public List<CharacterInfo> Members;
		public List<CharacterTrialStageLogInfo> Stages;
	}

	public class GetMembersTrialProgressResponse
	{
		public List<CharacterInfo> Members;
		public List<CharacterTrialStageLogInfo> Stages;
	}

	public class GetMembersTrialStageLogsResponse
	{
		public List<CharacterInfo> Members;
		public List<CharacterTrialStageLogInfo> Stages;
	}

	public class GetNightmareRewardLogsResponse
	{
		public List<int?> RewardCodes;
	}

	public class GetNightmareStageRecordResponse
	{
		public NightmareStageRecordInfo StageRecord;
	}

	public class GetReplayBattleResponse
	{
		public ReplayBattleInfo ReplayBattleInfo;
	}

	public class GetReplayBattleRankLogResponse
	{
		public List<ReplayBattleRankLogInfo> Logs;
	}

	public class GetScoreResponse
	{
		public string UserShotScore;
	}

	public class GetTeamEventInfoResponse
	{
		public TeamEventIndividualScoreInfo IndividualScore;
		public TeamEventTeamScoreInfo TeamScore;
		public RankingEntityInfo TeamRank;
	}

	public class GetTeamEventProgressResponse
	{
		public List<CharacterInfo> Members;
		public List<TeamEventIndividualScoreInfo> Progress;
	}

	public class GetTokenResponse
	{
		public string Token;
	}

	public class GetTournamentScoreResponse
	{
		public List<EventScoreInfo> MyRecords;
	}

	public class GetTrialEventProgressResponse
	{
		public List<CharacterTrialStageLogInfo> Stages;
	}

	public class GetTrialProgressResponse
	{
		public List<CharacterTrialStageLogInfo> Stages;
	}

	public class GetUserFlagsResponse
	{
		public List<UserFlagInfo> UserFlags;
	}

	public class GetUserInfoResponse
	{
		public UserInfo UserInfo;
	}

	public class GetUserTotalPayCpResponse
	{
		public int TotalPayCp;
	}

	public class GiveupNightmareStageResponse
	{
		public UserInfo UserInfo;
	}

	public class GiveupReplayBattleResponse
	{
		public CharacterInfo CharacterInfo;
	}

	public class InsertAchievementResponse
	{
		public string Status;
	}

	public class JoinGuildResponse
	{
		public bool IsSuccess;
	}

	public class KickMemberResponse
	{
		public bool Success;
	}

	public class LastEnabledCourseResponse
	{
		public int LastEnabledCourseCode;
	}

	public class LastGuildMessageResponse
	{
		public string LastMessageTime;
		public GuildMessageInfo LastMessage;
	}

	public class LastOwnGuildMessageResponse
	{
		public int? GuildId;
		public string LastMessageTime;
		public GuildMessageInfo LastMessage;
	}

	public class ListAvatarCustomizeByAttachPointResponse
	{
		public List<CharacterItemInfo> CharacterItems;
	}

	public class ListBillingsResponse
	{
		public List<MasterBillingInfo> Billings;
	}

	public class ListCharacterEquipmentResponse
	{
		public CharacterEquipmentInfo CharacterEquipmentInfo;
	}

	public class ListCharacterItemsResponse
	{
		public List<CharacterItemInfo> Items;
	}

	public class ListEnabledFeaturesResponse
	{
		public List<FeatureFlagInfo> Features;
	}

	public class ListEquipmentByAttachPointResponse
	{
		public List<CharacterItemInfo> CharacterItems;
	}

	/// <summary>
	/// Pages is returned alongside the page of entries. ListGuildMessagesResponse,
	/// ListOwnGuildMessagesResponse and ListPresentItemsResponse carry the same Pages field.
	/// </summary>
	public class ListGachaLogResponse
	{
		public List<GachaLogInfo> GachaLog;
		public int Pages;
	}

	public class ListGuildInvitationsResponse
	{
		public List<GuildRequestInfo> InviteList;
	}

	public class ListGuildMembersResponse
	{
		public List<CharacterInfo> GuildMembers;
		public int SpecialInvitationsCount;
	}

	public class ListGuildMessagesResponse
	{
		public List<GuildMessageInfo> GuildMessages;
		public int Pages;
	}

	public class ListGuildRequestsResponse
	{
		public List<GuildRequestInfo> InviteList;
		public List<GuildRequestInfo> ApplyList;
	}

	public class ListInvitableCharactersResponse
	{
		public List<CharacterInfo> CharacterInfoList;
	}

	public class ListNightmareStageRankingResponse
	{
		public List<NightmareStageRecordInfo> Rankings;
		public int? MyRank;
		/// <summary>
		/// MyRank is int? and may be null, while MaxRank is always a plain int.
		/// </summary>
		public int MaxRank;
	}

	public class ListOwnGuildMessagesResponse
	{
		public int? GuildId;
		public List<GuildMessageInfo> GuildMessages;
		public int Pages;
	}

	public class ListPresentItemsResponse
	{
		public List<PresentItemInfo> Items;
		public int AllPresentCount;
		public int Pages;
	}

	public class ListRankingResponse
	{
		public RankingEntityInfo MyRank;
		public List<RankingEntityInfo> Rankings;
		public int MaxRank;
	}

	public class ListRankingHistoryResponse
	{
		public List<ChartPointInfo> Week;
		public List<ChartPointInfo> Period;
	}

	public class ListReplayBattleRankingResponse
	{
		public List<ReplayBattleRankingInfo> Rankings;
		/// <summary>
		/// Today's and yesterday's ranks are strings, while MyRankHistory is a list of int?.
		/// </summary>
		public string MyTodayRank;
		public string MyYesterdayRank;
		public List<int?> MyRankHistory;
		public int MaxPage;
		public int CurrentPage;
	}

	public class ListTournamentRankingsResponse
	{
		public int PointType;
		public int Points;
		public List<EventScoreInfo> MyRecords;
		public List<EventScoreInfo> Rankings;
	}

	public class ListTradeShopLogResponse
	{
		public List<int?> TransactionLogs;
	}

	public class ListTransferableGuildsResponse
	{
		public GuildRequestInfo Applied;
		public List<GuildInfo> GuildList;
	}

	public class LockHoleResponse
	{
		public bool Locked;
	}

	public class LoginBonusResponse
	{
		public ItemInfo ItemInfo;
		public int TotalLoginDays;
	}

	/// <summary>
	/// Carries a Token plus user, character and equipment state. LoginResponse carries only
	/// UserInfo.
	/// </summary>
	public class LoginLoginResponse
	{
		public string Token;
		public UserInfo UserInfo;
		public CharacterInfo CharacterInfo;
		public CharacterEquipmentInfo CharacterEquipmentInfo;
		public int ReplayBattleDataCount;
		public int LastEnabledCourse;
	}

	public class MatchingReplayBattleSecondSeasonResponse
	{
		public int ReplayBattleId;
		public int? ParentBattleId;
		public int MasterHoleSetCode;
	}

	public class MonitoridResponse
	{
		public string CurrentDeviceId;
	}

	public class RankingTopResponse
	{
		public List<RankingEntityInfo> ClassPointRankings;
		public List<RankingEntityInfo> MedalCountRankings;
		public List<RankingEntityInfo> WinCountRankings;
		public List<RankingEntityInfo> PlayPointRankings;
	}

	/// <summary>
	/// Same field set as ReceivePresentItemResponse, so code handling one shape can read the other.
	/// </summary>
	public class ReceiveAllPresentItemResponse
	{
		public List<int?> ReceivedIds;
		public int Pages;
		public int UnreceivedCount;
		public int RestCount;
		public UserInfo UserInfo;
	}

	public class ReceivePresentItemResponse
	{
		public List<int?> ReceivedIds;
		public int Pages;
		public int UnreceivedCount;
		public int RestCount;
		public UserInfo UserInfo;
	}

	public class RecommendedGuildsResponse
	{
		public GuildInfo SendingRequestGuild;
		public int? SendingRequestId;
		public List<GuildInfo> Guilds;
	}

	public class RejectGuildRequestResponse
	{
		public bool Success;
	}

	public class RemoveCharacterItemResponse
	{
		public CharacterItemInfo Item;
	}

	public class ResetCharacterResponse
	{
		public CharacterInfo CharacterInfo;
	}

	public class ResetUserResponse
	{
		public UserInfo UserInfo;
	}

	public class RetireAllUnfinishedReplayBattleResponse
	{
		public CharacterInfo CharacterInfo;
	}

	public class SaveHolePlayRecordResponse
	{
		public bool? IsSuccess;
		public ReplayBattleRewardInfo RewardInfo;
		public CharacterInfo CharacterInfo;
	}

	public class SaveTutorialProgressResponse
	{
		public int TutorialStep;
	}

	public class SearchGuildResponse
	{
		public List<GuildInfo> Guilds;
	}

	public class SelectCharacterResponse
	{
		public int CharacterId;
	}

	public class SellCharacterEquipmentResponse
	{
		/// <summary>
		/// Price is a string here but an int in SellCharacterItemResponse, so code combining the
		/// two must convert one side.
		/// </summary>
		public string Price;
		public CharacterEquipmentInfo CharacterEquipmentInfo;
	}

	public class SellCharacterItemResponse
	{
		public int Price;
	}

	public class SetUserFlagResponse
	{
		public List<UserFlagInfo> UserFlags;
	}

	public class SnsActivateResponse
	{
		public string Status;
	}

	public class SnsLoginResponse
	{
		public string Status;
	}

	/// <summary>
	/// Started and SessionKey come back together with the hole state, in a single response.
	/// </summary>
	public class StartHoleResponse
	{
		public bool Started;
		public string SessionKey;
		public CharacterHoleInfo CharacterHoleInfo;
	}

	/// <summary>
	/// StartNightmareStageResponse, StartTrialEventStageResponse and StartTrialStageResponse share
	/// the same Allowed plus SessionKey shape.
	/// </summary>
	public class StartNightmareStageResponse
	{
		public bool Allowed;
		public string SessionKey;
	}

	public class StartReplayBattleHoleResponse
	{
		public HolePlayRecordInfo HolePlayRecordInfo;
	}

	public class StartTrialEventStageResponse
	{
		public bool Allowed;
		public string SessionKey;
	}

	public class StartTrialStageResponse
	{
		public bool Allowed;
		public string SessionKey;
	}

	public class SwitchLockCharacterEquipmentResponse
	{
		public CharacterItemInfo CharacterItemInfo;
	}

	public class UnlockAllHolesResponse
	{
		public bool Unlocked;
	}

	public class UnlockHoleResponse
	{
		public bool Unlocked;
	}

	public class UnlockedHoleListResponse
	{
		public List<CharacterHoleInfo> UnlockedHoles;
	}

	public class UseCharacterItemResponse
	{
		public CharacterInfo CharacterInfo;
	}

	/// <summary>
	/// Same two fields as UsePassCodeResponse and UseSerialCodeResponse.
	/// </summary>
	public class UseInviteCodeResponse
	{
		public bool Success;
		public int AllPresentCount;
	}

	public class UsePassCodeResponse
	{
		public bool Success;
		public int AllPresentCount;
	}

	public class UseSerialCodeResponse
	{
		public bool Success;
		public int AllPresentCount;
	}
}
