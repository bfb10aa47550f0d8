/*
 * Stands in for the networked RPC client behind APIInterface and answers requests from values
 * prepared ahead of time; nothing is sent anywhere. A test or tool registers an ArrayList of
 * response values per function name with SetDummySuccess, or sets one shared RpcError with
 * SetDummyError. Each API call comes as a pair: a short overload that passes nulls for the error
 * handler, cancellation and progress callbacks, and a long iterator overload that does the work.
 * When the iterator is first advanced, it asks HandleError whether an error is set. If so, the
 * error goes to a handler; if not, the registered values are cast by position into the response
 * object and handed to the success callback. It then yields null once and ends, and the request
 * arguments have no effect on the result.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
	
namespace Solleren.Eagle.Network {
	/// <summary>
	/// Holds two pieces of state that all calls share: the pending error and the canned values
	/// keyed by function name. Both stay as they are until changed. One SetDummyError therefore
	/// makes every later call take the error path until SetDummyError(null) switches back to
	/// success mode.
	/// </summary>
	public class APIDummy : APIInterface {
	    /// <summary>
	    /// When non-null, the long overloads skip the success callback and this object's ErrorType,
	    /// Code, Message and TargetScene go to a handler instead. It is read when an enumerator is
	    /// advanced, not when the call that created it is made. An error set between those two
	    /// moments still applies.
	    /// </summary>
	    private RpcError error;
	    /// <summary>
	    /// Maps a function name such as "Login" to its response values in field order. Keys use the
	    /// default string comparer, so they are case-sensitive and "login" would not match. No
	    /// member of this class removes or replaces an entry, so a name can be registered only once
	    /// per instance.
	    /// </summary>
	    private Dictionary<string, ArrayList> dummySuccess = new Dictionary<string, ArrayList>();
        
	    /// <summary>
	    /// Starts in success mode with an empty map. Any call whose long overload looks up dummy
	    /// data throws KeyNotFoundException until its name is registered. Calls that build empty
	    /// responses work at once.
	    /// </summary>
	    public APIDummy() {
	    }
	  
	    /// <summary>
	    /// Fallback handler used by HandleError when a call supplies none, which is the case for
	    /// every short overload. It must be assigned before such a call meets a pending error,
	    /// because invoking a null delegate throws NullReferenceException.
	    /// </summary>
	    public RpcErrorHandler ErrorHandler {
	        get;set;
	    }
	  
	    /// <summary>
	    /// Only stored and returned; no request is built from it here, so changing it has no effect
	    /// on any canned response.
	    /// </summary>
	    public string BaseUrl {
	        get;set;
	    }
	  
	    /// <summary>
	    /// Nothing in this class writes through it; it is only held for code that reads the
	    /// property back.
	    /// </summary>
	    public RpcLogger Logger {
	        get;set;
	    }
	  
	    /// <summary>
	    /// Accepts and discards the pair, so parameters that would be attached to every request are
	    /// neither recorded nor checked here.
	    /// </summary>
	    public void AddCommonParameter(string key, string value) {
	    }
	  
	    /// <summary>
	    /// Returns string.Empty for any key, null included, since AddCommonParameter keeps nothing
	    /// to look up or remove.
	    /// </summary>
	    public string RemoveCommonParameter(string key) {
	        return string.Empty;
	    }
	  
	    /// <summary>
	    /// Never invoked in this class because no response headers exist; a delegate assigned here
	    /// stays unused.
	    /// </summary>
	    public ResponseHeadersReceived OnResponseHeadersReceived {
	        get;set;
	    }

        /// <summary>
        /// Registers the values a later call named functionName unpacks by index. Dictionary.Add
        /// throws ArgumentException if the name is already present and ArgumentNullException for a
        /// null name. The ArrayList is stored by reference, so editing it after registration
        /// changes what later calls of that name return.
        /// </summary>
        public void SetDummySuccess(string functionName, ArrayList success) {
            this.dummySuccess.Add(functionName, success);
        }

        /// <summary>
        /// Uses the dictionary indexer, so an unregistered name throws KeyNotFoundException. The
        /// exception comes out of the calling iterator when it is first advanced, not out of the
        /// method call that created the enumerator.
        /// </summary>
        private ArrayList GetDummySuccess(string functionName) {
            return this.dummySuccess[functionName];
        }
        
        /// <summary>
        /// Only one error is held, so a second call replaces the first. Passing null clears error
        /// mode, and later calls then go back to reading registered values.
        /// </summary>
        public void SetDummyError(RpcError error) {
            this.error = error;
        }

		/// <summary>
		/// True exactly when an error object is held; HandleError relies on it to choose between
		/// the error and success outcomes.
		/// </summary>
		private bool IsError {
		    get {
		        return !(this.error == null);
		    }
		}

        /// <summary>
        /// Not an iterator itself: it returns the long overload's enumerator right away with a null
        /// handler, so a failure goes to the ErrorHandler property. Nothing is checked or called
        /// until that enumerator is advanced.
        /// </summary>
        public IEnumerator CheckVersion(int? os,int version,Action<CheckVersionResponse> success) {
            return CheckVersion(os, version, success, (RpcErrorHandler)null, (Action)null, (Action<float>)null);
        }
        
        /// <summary>
        /// All the work happens on the first advance: the error check, then unpacking and the
        /// success callback, then one yield of null. The second advance ends the iteration.
        /// throwIfCancelRequested and reportProgress are accepted but never invoked, so
        /// cancellation and progress reporting do nothing here.
        /// </summary>
        public IEnumerator CheckVersion(int? os,int version,Action<CheckVersionResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            // On an error the branch is empty and no response is built, so an error test needs no
            // SetDummySuccess entry for this name.
            if (HandleError(error)) {

            } else {
		        // Index 0 is the ApiUrl string and index 1 the AssetUrl string. String casts
		        // accept null, but a list with fewer than two items throws
		        // ArgumentOutOfRangeException. For example, registering { "a", "b" } gives ApiUrl
		        // "a" and AssetUrl "b", whatever os and version were passed.
		        ArrayList arguments = GetDummySuccess("CheckVersion");
                success((CheckVersionResponse)(new CheckVersionResponse {
                    ApiUrl = (string)arguments[0],
                    AssetUrl = (string)arguments[1],
                }));
            }
            // Under a Unity coroutine runner, yielding null resumes on the next frame. The
            // callback has therefore already fired one frame before the coroutine counts as
            // finished.
            yield return null;
        }

        public IEnumerator Login(string token,Action<LoginResponse> success) {
            // Returns the long overload's enumerator without running it; the token is carried
            // along but never inspected.
            return Login(token, success, (RpcErrorHandler)null, (Action)null, (Action<float>)null);
        }
        
        /// <summary>
        /// Follows the same error-then-success sequence as every long overload; the success
        /// delegate must be non-null on the success path, or invoking it throws
        /// NullReferenceException.
        /// </summary>
        public IEnumerator Login(string token,Action<LoginResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (HandleError(error)) {

            } else {
		        // Only index 0 is read and must be a UserInfo or null; an object of another type
		        // throws InvalidCastException when the enumerator is advanced.
		        ArrayList arguments = GetDummySuccess("Login");
                success((LoginResponse)(new LoginResponse {
                    UserInfo = (UserInfo)arguments[0],
                }));
            }
            yield return null;
        }

        /// <summary>
        /// A call with no request arguments at all; it still returns an unstarted enumerator rather
        /// than finishing immediately.
        /// </summary>
        public IEnumerator Logout(Action<LogoutResponse> success) {
            return Logout(success, (RpcErrorHandler)null, (Action)null, (Action<float>)null);
        }
        
        public IEnumerator Logout(Action<LogoutResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (HandleError(error)) {

            } else {
                // No dummy values are read, so Logout succeeds with an empty response even if
                // nothing was registered under its name. Only the shared error can change the
                // outcome.
                success((LogoutResponse)(new LogoutResponse {

                }));
            }
            yield return null;
        }

        /// <summary>
        /// The name is forwarded unchanged, including null, since the long overload never reads it.
        /// </summary>
        public IEnumerator SanitizeCharacterName(string name,Action<SanitizeCharacterNameResponse> success) {
            return SanitizeCharacterName(name, success, (RpcErrorHandler)null, (Action)null, (Action<float>)null);
        }
        
        public IEnumerator SanitizeCharacterName(string name,Action<SanitizeCharacterNameResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (HandleError(error)) {

            } else {
		        // Index 0 becomes SanitizedName as registered. The name argument is neither read
		        // nor altered, so the callback sees exactly the registered string, including null.
		        ArrayList arguments = GetDummySuccess("SanitizeCharacterName");
                success((SanitizeCharacterNameResponse)(new SanitizeCharacterNameResponse {
                    SanitizedName = (string)arguments[0],
                }));
            }
            yield return null;
        }

        public IEnumerator TapGameStart(Action<TapGameStartResponse> success) {
            return TapGameStart(success, (RpcErrorHandler)null, (Action)null, (Action<float>)null);
        }
        
        public IEnumerator TapGameStart(Action<TapGameStartResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (HandleError(error)) {

            } else {
                // Like Logout, this builds an empty response without consulting the map, so it
                // needs no registration.
                success((TapGameStartResponse)(new TapGameStartResponse {

                }));
            }
            yield return null;
        }

        public IEnumerator AcceptGuildRequest(int characterId,int? guildRequestId,Action<AcceptGuildRequestResponse> success) {
            return AcceptGuildRequest(characterId, guildRequestId, success, (RpcErrorHandler)null, (Action)null, (Action<float>)null);
        }
        
        public IEnumerator AcceptGuildRequest(int characterId,int? guildRequestId,Action<AcceptGuildRequestResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (HandleError(error)) {

            } else {
		        // Index 0 is unboxed to bool, so it must be a boxed bool. A null entry throws
		        // NullReferenceException and a string such as "true" throws InvalidCastException.
		        ArrayList arguments = GetDummySuccess("AcceptGuildRequest");
                success((AcceptGuildRequestResponse)(new AcceptGuildRequestResponse {
                    Success = (bool)arguments[0],
                }));
            }
            yield return null;
        }

        /// <summary>
        /// Forwards characterId, masterItemCode and amount in order with nulls for the three
        /// trailing callbacks.
        /// </summary>
        public IEnumerator AddCharacterItem(int characterId,int masterItemCode,int amount,Action<AddCharacterItemResponse> success) {
            return AddCharacterItem(characterId, masterItemCode, amount, success, (RpcErrorHandler)null, (Action)null, (Action<float>)null);
        }
        
        public IEnumerator AddCharacterItem(int characterId,int masterItemCode,int amount,Action<AddCharacterItemResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (HandleError(error)) {

            } else {
		        // Index 0 must be exactly a List<CharacterItemInfo>; an ArrayList or an array
		        // fails the cast. amount and masterItemCode do not shape it, so the registered
		        // list comes back even for an amount of zero or less.
		        ArrayList arguments = GetDummySuccess("AddCharacterItem");
                success((AddCharacterItemResponse)(new AddCharacterItemResponse {
                    Items = (List<CharacterItemInfo>)arguments[0],
                }));
            }
            yield return null;
        }

        public IEnumerator ApplyUserAppReward(int appRewardCode,Action<ApplyUserAppRewardResponse> success) {
            return ApplyUserAppReward(appRewardCode, success, (RpcErrorHandler)null, (Action)null, (Action<float>)null);
        }
        
        public IEnumerator ApplyUserAppReward(int appRewardCode,Action<ApplyUserAppRewardResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (HandleError(error)) {

            } else {
		        // Index 0 is cast to int?, which accepts a boxed int or null; null gives an
		        // AppRewardCode with no value. A boxed long such as 5L throws
		        // InvalidCastException, because unboxing needs the exact stored type.
		        ArrayList arguments = GetDummySuccess("ApplyUserAppReward");
                success((ApplyUserAppRewardResponse)(new ApplyUserAppRewardResponse {
                    AppRewardCode = (int?)arguments[0],
                }));
            }
            yield return null;
        }

        public IEnumerator ApproveGuildRequest(int characterId,int? guildRequestId,Action<ApproveGuildRequestResponse> success) {
            return ApproveGuildRequest(characterId, guildRequestId, success, (RpcErrorHandler)null, (Action)null, (Action<float>)null);
        }
        
        public IEnumerator ApproveGuildRequest(int characterId,int? guildRequestId,Action<ApproveGuildRequestResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (HandleError(error)) {

            } else {
		        // Same single-bool layout as AcceptGuildRequest but under its own key. Approving
		        // and accepting therefore need separate registrations and can return different
		        // Success values.
		        ArrayList arguments = GetDummySuccess("ApproveGuildRequest");
                success((ApproveGuildRequestResponse)(new ApproveGuildRequestResponse {
                    Success = (bool)arguments[0],
                }));
            }
            yield return null;
        }

        public IEnumerator BoxGachaContents(int characterId,int gachaCode,Action<BoxGachaContentsResponse> success) {
            return BoxGachaContents(characterId, gachaCode, success, (RpcErrorHandler)null, (Action)null, (Action<float>)null);
        }
        
        public IEnumerator BoxGachaContents(int characterId,int gachaCode,Action<BoxGachaContentsResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (HandleError(error)) {

            } else {
		        // Index 0 must be a List<int?>. A List<int> has a different runtime type and fails
		        // the cast even though its values look alike.
		        ArrayList arguments = GetDummySuccess("BoxGachaContents");
                success((BoxGachaContentsResponse)(new BoxGachaContentsResponse {
                    BoxContents = (List<int?>)arguments[0],
                }));
            }
            yield return null;
        }

        public IEnumerator BoxGachaReset(int characterId,int gachaCode,Action<BoxGachaResetResponse> success) {
            return BoxGachaReset(characterId, gachaCode, success, (RpcErrorHandler)null, (Action)null, (Action<float>)null);
        }
        
        public IEnumerator BoxGachaReset(int characterId,int gachaCode,Action<BoxGachaResetResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (HandleError(error)) {

            } else {
		        // Index 0 is unboxed into Reset. gachaCode is ignored, so each gacha code gets the
		        // same outcome from one registration.
		        ArrayList arguments = GetDummySuccess("BoxGachaReset");
                success((BoxGachaResetResponse)(new BoxGachaResetResponse {
                    Reset = (bool)arguments[0],
                }));
            }
            yield return null;
        }

        public IEnumerator BoxGachaStatus(int characterId,int gachaCode,Action<BoxGachaStatusResponse> success) {
            return BoxGachaStatus(characterId, gachaCode, success, (RpcErrorHandler)null, (Action)null, (Action<float>)null);
        }
        
        public IEnumerator BoxGachaStatus(int characterId,int gachaCode,Action<BoxGachaStatusResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (HandleError(error)) {

            } else {
		        // Two entries, both List<int?>: index 0 goes to BoxTotal and index 1 to
		        // BoxContents. A swap is not detected since the types match; registering { totals,
		        // remaining } puts totals into BoxTotal.
		        ArrayList arguments = GetDummySuccess("BoxGachaStatus");
                success((BoxGachaStatusResponse)(new BoxGachaStatusResponse {
                    BoxTotal = (List<int?>)arguments[0],
                    BoxContents = (List<int?>)arguments[1],
                }));
            }
            yield return null;
        }

        public IEnumerator BuyShopItem(int characterId,int lineupCode,int priceCp,Action<BuyShopItemResponse> success) {
            return BuyShopItem(characterId, lineupCode, priceCp, success, (RpcErrorHandler)null, (Action)null, (Action<float>)null);
        }
        
        public IEnumerator BuyShopItem(int characterId,int lineupCode,int priceCp,Action<BuyShopItemResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (HandleError(error)) {

            } else {
		        // Three entries in order: List<CharacterItemInfo> at 0, UserInfo at 1,
		        // CharacterInfo at 2. priceCp is not deducted from anything, so the returned
		        // UserInfo is whatever object was registered.
		        ArrayList arguments = GetDummySuccess("BuyShopItem");
                success((BuyShopItemResponse)(new BuyShopItemResponse {
                    CharacterItems = (List<CharacterItemInfo>)arguments[0],
                    UserInfo = (UserInfo)arguments[1],
                    CharacterInfo = (CharacterInfo)arguments[2],
                }));
            }
            yield return null;
        }

        public IEnumerator BuyTradeShop(int characterId,int lineupCode,Action<BuyTradeShopResponse> success) {
            return BuyTradeShop(characterId, lineupCode, success, (RpcErrorHandler)null, (Action)null, (Action<float>)null);
        }
        
        public IEnumerator BuyTradeShop(int characterId,int lineupCode,Action<BuyTradeShopResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (HandleError(error)) {

            } else {
		        // Index 0 here is a single CharacterItemInfo, not a list as in BuyShopItem, even
		        // though it fills CharacterItems; registering a List<CharacterItemInfo> throws
		        // InvalidCastException. Index 1 is the UserInfo.
		        ArrayList arguments = GetDummySuccess("BuyTradeShop");
                success((BuyTradeShopResponse)(new BuyTradeShopResponse {
                    CharacterItems = (CharacterItemInfo)arguments[0],
                    UserInfo = (UserInfo)arguments[1],
                }));
            }
            yield return null;
        }

        public IEnumerator CancelGuildRequest(int characterId,int? guildRequestId,Action<CancelGuildRequestResponse> success) {
            return CancelGuildRequest(characterId, guildRequestId, success, (RpcErrorHandler)null, (Action)null, (Action<float>)null);
        }
        
        public IEnumerator CancelGuildRequest(int characterId,int? guildRequestId,Action<CancelGuildRequestResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (HandleError(error)) {

            } else {
		        // One boxed bool at index 0. guildRequestId may be null, because no request
		        // argument is inspected.
		        ArrayList arguments = GetDummySuccess("CancelGuildRequest");
                success((CancelGuildRequestResponse)(new CancelGuildRequestResponse {
                    Success = (bool)arguments[0],
                }));
            }
            yield return null;
        }

        public IEnumerator ChangeAvatarCustomize(int characterId,int? hairMainCharacterItemId,int? faceMainCharacterItemId,Action<ChangeAvatarCustomizeResponse> success) {
            return ChangeAvatarCustomize(characterId, hairMainCharacterItemId, faceMainCharacterItemId, success, (RpcErrorHandler)null, (Action)null, (Action<float>)null);
        }
        
        public IEnumerator ChangeAvatarCustomize(int characterId,int? hairMainCharacterItemId,int? faceMainCharacterItemId,Action<ChangeAvatarCustomizeResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (HandleError(error)) {

            } else {
		        // Index 0 is the CharacterEquipmentInfo reported back; the hair and face ids, null
		        // or not, do not alter it.
		        ArrayList arguments = GetDummySuccess("ChangeAvatarCustomize");
                success((ChangeAvatarCustomizeResponse)(new ChangeAvatarCustomizeResponse {
                    CharacterEquipmentInfo = (CharacterEquipmentInfo)arguments[0],
                }));
            }
            yield return null;
        }

        public IEnumerator ChangeCharacterEquipment(int characterId,int? headMainCharacterItemId,List<int?> headSubCharacterItemIdList,int? upperBodyMainCharacterItemId,List<int?> upperBodySubCharacterItemIdList,int? lowerBodyMainCharacterItemId,List<int?> lowerBodySubCharacterItemIdList,int? handsMainCharacterItemId,List<int?> handsSubCharacterItemIdList,int? feetMainCharacterItemId,List<int?> feetSubCharacterItemIdList,int? clubMainCharacterItemId,List<int?> clubSubCharacterItemIdList,int? accessoryMainCharacterItemId,List<int?> accessorySubCharacterItemIdList,Action<ChangeCharacterEquipmentResponse> success) {
            // Forwards characterId and the seven main-id and sub-list pairs in the declared order,
            // then nulls for the error handler, cancellation and progress.
            return ChangeCharacterEquipment(characterId, headMainCharacterItemId, headSubCharacterItemIdList, upperBodyMainCharacterItemId, upperBodySubCharacterItemIdList, lowerBodyMainCharacterItemId, lowerBodySubCharacterItemIdList, handsMainCharacterItemId, handsSubCharacterItemIdList, feetMainCharacterItemId, feetSubCharacterItemIdList, clubMainCharacterItemId, clubSubCharacterItemIdList, accessoryMainCharacterItemId, accessorySubCharacterItemIdList, success, (RpcErrorHandler)null, (Action)null, (Action<float>)null);
        }
        
        public IEnumerator ChangeCharacterEquipment(int characterId,int? headMainCharacterItemId,List<int?> headSubCharacterItemIdList,int? upperBodyMainCharacterItemId,List<int?> upperBodySubCharacterItemIdList,int? lowerBodyMainCharacterItemId,List<int?> lowerBodySubCharacterItemIdList,int? handsMainCharacterItemId,List<int?> handsSubCharacterItemIdList,int? feetMainCharacterItemId,List<int?> feetSubCharacterItemIdList,int? clubMainCharacterItemId,List<int?> clubSubCharacterItemIdList,int? accessoryMainCharacterItemId,List<int?> accessorySubCharacterItemIdList,Action<ChangeCharacterEquipmentResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (HandleError(error)) {

            } else {
		        // Although seven main ids and seven sub lists arrive, the response depends only on
		        // the CharacterEquipmentInfo at index 0. A test of slot handling must register the
		        // equipment it expects to see.
		        ArrayList arguments = GetDummySuccess("ChangeCharacterEquipment");
                success((ChangeCharacterEquipmentResponse)(new ChangeCharacterEquipmentResponse {
                    CharacterEquipmentInfo = (CharacterEquipmentInfo)arguments[0],
                }));
            }
            yield return null;
        }

        public IEnumerator ChangeCharacterName(int characterId,string name,Action<ChangeCharacterNameResponse> success) {
            return ChangeCharacterName(characterId, name, success, (RpcErrorHandler)null, (Action)null, (Action<float>)null);
        }
        
        public IEnumerator ChangeCharacterName(int characterId,string name,Action<ChangeCharacterNameResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (HandleError(error)) {

            } else {
		        // Index 0 is the CharacterInfo returned; the new name is not written into it, so
		        // the callback shows whatever name the registered object carries.
		        ArrayList arguments = GetDummySuccess("ChangeCharacterName");
                success((ChangeCharacterNameResponse)(new ChangeCharacterNameResponse {
                    CharacterInfo = (CharacterInfo)arguments[0],
                }));
            }
            yield return null;
        }

        public IEnumerator ChangeMembershipType(int guildId,int characterId,int promotedCharacterId,int membershipType,Action<ChangeMembershipTypeResponse> success) {
            return ChangeMembershipType(guildId, characterId, promotedCharacterId, membershipType, success, (RpcErrorHandler)null, (Action)null, (Action<float>)null);
        }
        
        public IEnumerator ChangeMembershipType(int guildId,int characterId,int promotedCharacterId,int membershipType,Action<ChangeMembershipTypeResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (HandleError(error)) {

            } else {
		        // A boxed bool at index 0 decides Success. membershipType and promotedCharacterId
		        // are never checked, so any values, negative ones included, get the registered
		        // result.
		        ArrayList arguments = GetDummySuccess("ChangeMembershipType");
                success((ChangeMembershipTypeResponse)(new ChangeMembershipTypeResponse {
                    Success = (bool)arguments[0],
                }));
            }
            yield return null;
        }

        public IEnumerator ChangeReplayBattleComment(int characterId,string comment,Action<ChangeReplayBattleCommentResponse> success) {
            return ChangeReplayBattleComment(characterId, comment, success, (RpcErrorHandler)null, (Action)null, (Action<float>)null);
        }
        
        public IEnumerator ChangeReplayBattleComment(int characterId,string comment,Action<ChangeReplayBattleCommentResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (HandleError(error)) {

            } else {
		        // CharacterInfo at index 0 and a bool? at index 1. IsReplaced can be registered as
		        // null to leave it without a value, unlike the non-nullable Success flags
		        // elsewhere, which would throw on null.
		        ArrayList arguments = GetDummySuccess("ChangeReplayBattleComment");
                success((ChangeReplayBattleCommentResponse)(new ChangeReplayBattleCommentResponse {
                    CharacterInfo = (CharacterInfo)arguments[0],
                    IsReplaced = (bool?)arguments[1],
                }));
            }
            yield return null;
        }

        public IEnumerator CharacterUnlockedHoleList(int characterId,Action<CharacterUnlockedHoleListResponse> success) {
            return CharacterUnlockedHoleList(characterId, success, (RpcErrorHandler)null, (Action)null, (Action<float>)null);
        }
        
        public IEnumerator CharacterUnlockedHoleList(int characterId,Action<CharacterUnlockedHoleListResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (HandleError(error)) {

            } else {
		        // Index 0 must be a List<CharacterHoleInfo>. UnlockedHoleList uses the same type,
		        // but each name needs its own entry.
		        ArrayList arguments = GetDummySuccess("CharacterUnlockedHoleList");
                success((CharacterUnlockedHoleListResponse)(new CharacterUnlockedHoleListResponse {
                    UnlockedHoles = (List<CharacterHoleInfo>)arguments[0],
                }));
            }
            yield return null;
        }

        public IEnumerator ClearTrialEventStage(int characterId,int masterTrialEventCode,int stageNumber,Action<ClearTrialEventStageResponse> success) {
            return ClearTrialEventStage(characterId, masterTrialEventCode, stageNumber, success, (RpcErrorHandler)null, (Action)null, (Action<float>)null);
        }
        
        public IEnumerator ClearTrialEventStage(int characterId,int masterTrialEventCode,int stageNumber,Action<ClearTrialEventStageResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (HandleError(error)) {

            } else {
		        // Boxed bool at index 0. Stage number and event code are not validated, so
		        // clearing a stage that does not exist still reports the registered value.
		        ArrayList arguments = GetDummySuccess("ClearTrialEventStage");
                success((ClearTrialEventStageResponse)(new ClearTrialEventStageResponse {
                    Success = (bool)arguments[0],
                }));
            }
            yield return null;
        }

        public IEnumerator ClearTrialStage(int characterId,int stageNumber,Action<ClearTrialStageResponse> success) {
            return ClearTrialStage(characterId, stageNumber, success, (RpcErrorHandler)null, (Action)null, (Action<float>)null);
        }
        
        public IEnumerator ClearTrialStage(int characterId,int stageNumber,Action<ClearTrialStageResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (HandleError(error)) {

            } else {
		        // Same one-bool shape as ClearTrialEventStage under a different key, so the event
		        // and plain trial paths can be made to differ in one test.
		        ArrayList arguments = GetDummySuccess("ClearTrialStage");
                success((ClearTrialStageResponse)(new ClearTrialStageResponse {
                    Success = (bool)arguments[0],
                }));
            }
            yield return null;
        }

        /// <summary>
        /// Passes the merge list reference straight through; the long overload never enumerates it.
        /// </summary>
        public IEnumerator CombineEquipment(int characterId,int baseCharacterItemId,List<int> mergeCharacterItemIdList,Action<CombineEquipmentResponse> success) {
            return CombineEquipment(characterId, baseCharacterItemId, mergeCharacterItemIdList, success, (RpcErrorHandler)null, (Action)null, (Action<float>)null);
        }
        
        public IEnumerator CombineEquipment(int characterId,int baseCharacterItemId,List<int> mergeCharacterItemIdList,Action<CombineEquipmentResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (HandleError(error)) {

            } else {
		        // CharacterItemInfo at index 0 and CharacterEquipmentInfo at index 1.
		        // mergeCharacterItemIdList is never read, so an empty or null list produces the
		        // same response.
		        ArrayList arguments = GetDummySuccess("CombineEquipment");
                success((CombineEquipmentResponse)(new CombineEquipmentResponse {
                    CharacterItemInfo = (CharacterItemInfo)arguments[0],
                    CharacterEquipmentInfo = (CharacterEquipmentInfo)arguments[1],
                }));
            }
            yield return null;
        }

        public IEnumerator ConfirmHole(int characterId,int masterHoleCode,Action<ConfirmHoleResponse> success) {
            return ConfirmHole(characterId, masterHoleCode, success, (RpcErrorHandler)null, (Action)null, (Action<float>)null);
        }
        
        public IEnumerator ConfirmHole(int characterId,int masterHoleCode,Action<ConfirmHoleResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (HandleError(error)) {

            } else {
		        // Index 0 is the CharacterHoleInfo. masterHoleCode does not select among
		        // registered holes, so one registration serves every hole code.
		        ArrayList arguments = GetDummySuccess("ConfirmHole");
                success((ConfirmHoleResponse)(new ConfirmHoleResponse {
                    CharacterHoleInfo = (CharacterHoleInfo)arguments[0],
                }));
            }
            yield return null;
        }

        public IEnumerator ConfirmTrialEventStage(int characterId,int trialEventCode,int trialEventStageNumber,Action<ConfirmTrialEventStageResponse> success) {
            return ConfirmTrialEventStage(characterId, trialEventCode, trialEventStageNumber, success, (RpcErrorHandler)null, (Action)null, (Action<float>)null);
        }
        
        public IEnumerator ConfirmTrialEventStage(int characterId,int trialEventCode,int trialEventStageNumber,Action<ConfirmTrialEventStageResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (HandleError(error)) {

            } else {
		        // Allowed comes from a boxed bool at index 0. Registering false gives Allowed
		        // false on the success path, which differs from setting an error, where the
		        // success callback is never called.
		        ArrayList arguments = GetDummySuccess("ConfirmTrialEventStage");
                success((ConfirmTrialEventStageResponse)(new ConfirmTrialEventStageResponse {
                    Allowed = (bool)arguments[0],
                }));
            }
            yield return null;
        }

        public IEnumerator ConfirmTrialStage(int characterId,int trialStageNumber,Action<ConfirmTrialStageResponse> success) {
            return ConfirmTrialStage(characterId, trialStageNumber, success, (RpcErrorHandler)null, (Action)null, (Action<float>)null);
        }
        
        public IEnumerator ConfirmTrialStage(int characterId,int trialStageNumber,Action<ConfirmTrialStageResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (HandleError(error)) {

            } else {
		        // Index 0 bool into Allowed; trialStageNumber has no bearing on it.
		        ArrayList arguments = GetDummySuccess("ConfirmTrialStage");
                success((ConfirmTrialStageResponse)(new ConfirmTrialStageResponse {
                    Allowed = (bool)arguments[0],
                }));
            }
            yield return null;
        }

        public IEnumerator ConfirmUserAppReward(Action<ConfirmUserAppRewardResponse> success) {
            return ConfirmUserAppReward(success, (RpcErrorHandler)null, (Action)null, (Action<float>)null);
        }
        
        public IEnumerator ConfirmUserAppReward(Action<ConfirmUserAppRewardResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (HandleError(error)) {

            } else {
		        // Index 0 is cast to int?. A null entry gives AppRewardCode with no value, while a
		        // boxed 3 gives 3.
		        ArrayList arguments = GetDummySuccess("ConfirmUserAppReward");
                success((ConfirmUserAppRewardResponse)(new ConfirmUserAppRewardResponse {
                    AppRewardCode = (int?)arguments[0],
                }));
            }
            yield return null;
        }

        public IEnumerator ConsumeAndroidReceipt(int characterId,string purchaseData,string signature,Action<ConsumeAndroidReceiptResponse> success) {
            return ConsumeAndroidReceipt(characterId, purchaseData, signature, success, (RpcErrorHandler)null, (Action)null, (Action<float>)null);
        }
        
        public IEnumerator ConsumeAndroidReceipt(int characterId,string purchaseData,string signature,Action<ConsumeAndroidReceiptResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (HandleError(error)) {

            } else {
		        // Status is a boxed int at 0, ProductId a string at 1 and UserInfo at 2.
		        // purchaseData and signature are never examined, so any receipt strings produce
		        // the registered response.
		        ArrayList arguments = GetDummySuccess("ConsumeAndroidReceipt");
                success((ConsumeAndroidReceiptResponse)(new ConsumeAndroidReceiptResponse {
                    Status = (int)arguments[0],
                    ProductId = (string)arguments[1],
                    UserInfo = (UserInfo)arguments[2],
                }));
            }
            yield return null;
        }

        public IEnumerator ConsumeIosReceipt(int characterId,string receipt,Action<ConsumeIosReceiptResponse> success) {
            return ConsumeIosReceipt(characterId, receipt, success, (RpcErrorHandler)null, (Action)null, (Action<float>)null);
        }
        
        public IEnumerator ConsumeIosReceipt(int characterId,string receipt,Action<ConsumeIosReceiptResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (HandleError(error)) {

            } else {
		        // Status at index 0 is a non-nullable int, so a null entry throws
		        // NullReferenceException on unboxing. TransactionId as a string at 1 and UserInfo
		        // at 2 follow.
		        ArrayList arguments = GetDummySuccess("ConsumeIosReceipt");
                success((ConsumeIosReceiptResponse)(new ConsumeIosReceiptResponse {
                    Status = (int)arguments[0],
                    TransactionId = (string)arguments[1],
                    UserInfo = (UserInfo)arguments[2],
                }));
            }
            yield return null;
        }

        public IEnumerator CreateCharacter(string name,int masterCharacterCode,Action<CreateCharacterResponse> success) {
            return CreateCharacter(name, masterCharacterCode, success, (RpcErrorHandler)null, (Action)null, (Action<float>)null);
        }
        
        public IEnumerator CreateCharacter(string name,int masterCharacterCode,Action<CreateCharacterResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (HandleError(error)) {

            } else {
		        // Index 0 is unboxed to int for CharacterId. No id is generated, so two
		        // CreateCharacter calls on one instance return the same id.
		        ArrayList arguments = GetDummySuccess("CreateCharacter");
                success((CreateCharacterResponse)(new CreateCharacterResponse {
                    CharacterId = (int)arguments[0],
                }));
            }
            yield return null;
        }

        public IEnumerator CreateEncountReplayBattle(int characterId,List<int?> exclusiveCharacterIds,int? masterHoleSetCode,Action<CreateEncountReplayBattleResponse> success) {
            return CreateEncountReplayBattle(characterId, exclusiveCharacterIds, masterHoleSetCode, success, (RpcErrorHandler)null, (Action)null, (Action<float>)null);
        }
        
        public IEnumerator CreateEncountReplayBattle(int characterId,List<int?> exclusiveCharacterIds,int? masterHoleSetCode,Action<CreateEncountReplayBattleResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (HandleError(error)) {

            } else {
		        // Both entries are ReplayBattleInfo: index 0 becomes ReplayBattleInfo and index 1
		        // OpponentBattleInfo. Only the registration order decides which side is which.
		        ArrayList arguments = GetDummySuccess("CreateEncountReplayBattle");
                success((CreateEncountReplayBattleResponse)(new CreateEncountReplayBattleResponse {
                    ReplayBattleInfo = (ReplayBattleInfo)arguments[0],
                    OpponentBattleInfo = (ReplayBattleInfo)arguments[1],
                }));
            }
            yield return null;
        }

        public IEnumerator CreateGuild(int characterId,string name,string comment,bool? recommended,bool? autoApproval,Action<CreateGuildResponse> success) {
            return CreateGuild(characterId, name, comment, recommended, autoApproval, success, (RpcErrorHandler)null, (Action)null, (Action<float>)null);
        }
        
        public IEnumerator CreateGuild(int characterId,string name,string comment,bool? recommended,bool? autoApproval,Action<CreateGuildResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (HandleError(error)) {

            } else {
		        // Index 0 GuildInfo is returned as registered; name, comment and the two bool?
		        // flags are not copied into it.
		        ArrayList arguments = GetDummySuccess("CreateGuild");
                success((CreateGuildResponse)(new CreateGuildResponse {
                    GuildInfo = (GuildInfo)arguments[0],
                }));
            }
            yield return null;
        }

        public IEnumerator CreateGuildMessage(int guildId,int characterId,string message,Action<CreateGuildMessageResponse> success) {
            return CreateGuildMessage(guildId, characterId, message, success, (RpcErrorHandler)null, (Action)null, (Action<float>)null);
        }
        
        public IEnumerator CreateGuildMessage(int guildId,int characterId,string message,Action<CreateGuildMessageResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (HandleError(error)) {

            } else {
		        // Index 0 must be a GuildMessageInfo. The message text is not kept, so
		        // ListGuildMessages does not return it unless it is registered there as well.
		        ArrayList arguments = GetDummySuccess("CreateGuildMessage");
                success((CreateGuildMessageResponse)(new CreateGuildMessageResponse {
                    GuildMessageInfo = (GuildMessageInfo)arguments[0],
                }));
            }
            yield return null;
        }

        public IEnumerator CreateGuildRequestApply(int guildId,int characterId,Action<CreateGuildRequestApplyResponse> success) {
            return CreateGuildRequestApply(guildId, characterId, success, (RpcErrorHandler)null, (Action)null, (Action<float>)null);
        }
        
        public IEnumerator CreateGuildRequestApply(int guildId,int characterId,Action<CreateGuildRequestApplyResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (HandleError(error)) {

            } else {
		        // Boxed bool at index 0; neither guildId nor characterId changes it.
		        ArrayList arguments = GetDummySuccess("CreateGuildRequestApply");
                success((CreateGuildRequestApplyResponse)(new CreateGuildRequestApplyResponse {
                    Success = (bool)arguments[0],
                }));
            }
            yield return null;
        }

        public IEnumerator CreateGuildRequestInvite(int guildId,int characterId,int invitedCharacterId,Action<CreateGuildRequestInviteResponse> success) {
            return CreateGuildRequestInvite(guildId, characterId, invitedCharacterId, success, (RpcErrorHandler)null, (Action)null, (Action<float>)null);
        }
        
        public IEnumerator CreateGuildRequestInvite(int guildId,int characterId,int invitedCharacterId,Action<CreateGuildRequestInviteResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (HandleError(error)) {

            } else {
		        // Boxed bool at index 0. No invitation state is kept, so inviting the same
		        // character twice gives the same result.
		        ArrayList arguments = GetDummySuccess("CreateGuildRequestInvite");
                success((CreateGuildRequestInviteResponse)(new CreateGuildRequestInviteResponse {
                    Success = (bool)arguments[0],
                }));
            }
            yield return null;
        }

        public IEnumerator CreateReplayBattle(int characterId,int masterHoleSetCode,Action<CreateReplayBattleResponse> success) {
            return CreateReplayBattle(characterId, masterHoleSetCode, success, (RpcErrorHandler)null, (Action)null, (Action<float>)null);
        }
        
        public IEnumerator CreateReplayBattle(int characterId,int masterHoleSetCode,Action<CreateReplayBattleResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (HandleError(error)) {

            } else {
		        // A boxed int at 0 for ReplayBattleId and an int? at 1 for ParentBattleId.
		        // Registering { 7, null } gives ReplayBattleId 7 and a ParentBattleId with no
		        // value.
		        ArrayList arguments = GetDummySuccess("CreateReplayBattle");
                success((CreateReplayBattleResponse)(new CreateReplayBattleResponse {
                    ReplayBattleId = (int)arguments[0],
                    ParentBattleId = (int?)arguments[1],
                }));
            }
            yield return null;
        }

        public IEnumerator DebugRegisterUser(string loginId,string nickname,Action<DebugRegisterUserResponse> success) {
            return DebugRegisterUser(loginId, nickname, success, (RpcErrorHandler)null, (Action)null, (Action<float>)null);
        }
        
        public IEnumerator DebugRegisterUser(string loginId,string nickname,Action<DebugRegisterUserResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (HandleError(error)) {

            } else {
		        // Index 0 string becomes LoginId. The loginId argument is not echoed, so the
		        // response carries the registered id even when it differs.
		        ArrayList arguments = GetDummySuccess("DebugRegisterUser");
                success((DebugRegisterUserResponse)(new DebugRegisterUserResponse {
                    LoginId = (string)arguments[0],
                }));
            }
            yield return null;
        }

        public IEnumerator DebugRemoveUser(string loginId,Action<DebugRemoveUserResponse> success) {
            return DebugRemoveUser(loginId, success, (RpcErrorHandler)null, (Action)null, (Action<float>)null);
        }
        
        public IEnumerator DebugRemoveUser(string loginId,Action<DebugRemoveUserResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (HandleError(error)) {

            } else {
		        // Index 0 string into LoginId. Nothing is removed from the map, so later calls
		        // still see the same registered data.
		        ArrayList arguments = GetDummySuccess("DebugRemoveUser");
                success((DebugRemoveUserResponse)(new DebugRemoveUserResponse {
                    LoginId = (string)arguments[0],
                }));
            }
            yield return null;
        }

        public IEnumerator DecideReplayBattleHole(int characterId,int replayBattleId,int masterHoleCode,Action<DecideReplayBattleHoleResponse> success) {
            return DecideReplayBattleHole(characterId, replayBattleId, masterHoleCode, success, (RpcErrorHandler)null, (Action)null, (Action<float>)null);
        }
        
        public IEnumerator DecideReplayBattleHole(int characterId,int replayBattleId,int masterHoleCode,Action<DecideReplayBattleHoleResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (HandleError(error)) {

            } else {
                // No values are looked up, so this returns an empty response without any
                // registration. Only the shared error can make it fail.
                success((DecideReplayBattleHoleResponse)(new DecideReplayBattleHoleResponse {

                }));
            }
            yield return null;
        }

        public IEnumerator EditCharacterItem(int characterId,int characterItemId,int level,int skillLevel,Action<EditCharacterItemResponse> success) {
            return EditCharacterItem(characterId, characterItemId, level, skillLevel, success, (RpcErrorHandler)null, (Action)null, (Action<float>)null);
        }
        
        public IEnumerator EditCharacterItem(int characterId,int characterItemId,int level,int skillLevel,Action<EditCharacterItemResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (HandleError(error)) {

            } else {
		        // Index 0 CharacterItemInfo. level and skillLevel are not applied, so the callback
		        // sees the values already on the registered item.
		        ArrayList arguments = GetDummySuccess("EditCharacterItem");
                success((EditCharacterItemResponse)(new EditCharacterItemResponse {
                    Item = (CharacterItemInfo)arguments[0],
                }));
            }
            yield return null;
        }

        public IEnumerator EditGuild(int guildId,int characterId,string name,string comment,bool? autoApproval,bool? autoKick,bool? recommended,Action<EditGuildResponse> success) {
            return EditGuild(guildId, characterId, name, comment, autoApproval, autoKick, recommended, success, (RpcErrorHandler)null, (Action)null, (Action<float>)null);
        }
        
        public IEnumerator EditGuild(int guildId,int characterId,string name,string comment,bool? autoApproval,bool? autoKick,bool? recommended,Action<EditGuildResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (HandleError(error)) {

            } else {
		        // Index 0 GuildInfo. The name, comment and three bool? settings are ignored,
		        // whether set or null.
		        ArrayList arguments = GetDummySuccess("EditGuild");
                success((EditGuildResponse)(new EditGuildResponse {
                    GuildInfo = (GuildInfo)arguments[0],
                }));
            }
            yield return null;
        }

        public IEnumerator EnchantEquipment(int characterId,int baseCharacterItemId,int mergeCharacterItemId,Action<EnchantEquipmentResponse> success) {
            return EnchantEquipment(characterId, baseCharacterItemId, mergeCharacterItemId, success, (RpcErrorHandler)null, (Action)null, (Action<float>)null);
        }
        
        public IEnumerator EnchantEquipment(int characterId,int baseCharacterItemId,int mergeCharacterItemId,Action<EnchantEquipmentResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (HandleError(error)) {

            } else {
		        // Same two-entry layout as CombineEquipment, CharacterItemInfo then
		        // CharacterEquipmentInfo, kept under its own key.
		        ArrayList arguments = GetDummySuccess("EnchantEquipment");
                success((EnchantEquipmentResponse)(new EnchantEquipmentResponse {
                    CharacterItemInfo = (CharacterItemInfo)arguments[0],
                    CharacterEquipmentInfo = (CharacterEquipmentInfo)arguments[1],
                }));
            }
            yield return null;
        }

        /// <summary>
        /// Forwards clientTime as a double alongside the strings; none of them is used by the long
        /// overload.
        /// </summary>
        public IEnumerator ErrorReport(string message,string version,int? characterId,double clientTime,string errorType,Action<ErrorReportResponse> success) {
            return ErrorReport(message, version, characterId, clientTime, errorType, success, (RpcErrorHandler)null, (Action)null, (Action<float>)null);
        }
        
        public IEnumerator ErrorReport(string message,string version,int? characterId,double clientTime,string errorType,Action<ErrorReportResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (HandleError(error)) {

            } else {
                // Builds an empty response without reading registered values. message, version,
                // clientTime and errorType are dropped, so no report is recorded anywhere.
                success((ErrorReportResponse)(new ErrorReportResponse {

                }));
            }
            yield return null;
        }

        public IEnumerator FinishHole(int characterId,string sessionKey,int strokeCount,int playPoints,Action<FinishHoleResponse> success) {
            return FinishHole(characterId, sessionKey, strokeCount, playPoints, success, (RpcErrorHandler)null, (Action)null, (Action<float>)null);
        }
        
        public IEnumerator FinishHole(int characterId,string sessionKey,int strokeCount,int playPoints,Action<FinishHoleResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (HandleError(error)) {

            } else {
		        // Twelve entries in a fixed order: 0 List<int?>, 1 CharacterHoleInfo, 2 to 4 boxed
		        // ints for gold, experience and gacha points, 5 CharacterItemInfo, 6 bool?, 7
		        // List<MedalBonus>, 8 CharacterInfo, 9 to 11 int?. Indices 2 to 4 cannot be null,
		        // while 9 to 11 can. A list of only eleven items throws
		        // ArgumentOutOfRangeException at index 11 after the earlier casts have run.
		        ArrayList arguments = GetDummySuccess("FinishHole");
                success((FinishHoleResponse)(new FinishHoleResponse {
                    UnlockedHoleIds = (List<int?>)arguments[0],
                    NextCharacterHoleInfo = (CharacterHoleInfo)arguments[1],
                    RewardGold = (int)arguments[2],
                    RewardExperience = (int)arguments[3],
                    RewardGachaPoints = (int)arguments[4],
                    RewardItem = (CharacterItemInfo)arguments[5],
                    RewardItemIsPresent = (bool?)arguments[6],
                    MedalBonuses = (List<MedalBonus>)arguments[7],
                    CharacterInfo = (CharacterInfo)arguments[8],
                    TeamEventPp = (int?)arguments[9],
                    TeamEventTep = (int?)arguments[10],
                    TeamEventPpCoefficient = (int?)arguments[11],
                }));
            }
            yield return null;
        }

        public IEnumerator FinishNightmareStage(int characterId,string sessionKey,int strokeCount,int playPoint,string holeRecords,Action<FinishNightmareStageResponse> success) {
            return FinishNightmareStage(characterId, sessionKey, strokeCount, playPoint, holeRecords, success, (RpcErrorHandler)null, (Action)null, (Action<float>)null);
        }
        
        public IEnumerator FinishNightmareStage(int characterId,string sessionKey,int strokeCount,int playPoint,string holeRecords,Action<FinishNightmareStageResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (HandleError(error)) {

            } else {
		        // Four entries: CharacterInfo at 0, UserInfo at 1, bool? InitialReward at 2, int?
		        // BestStrokeCount at 3. strokeCount is not compared with anything, so
		        // BestStrokeCount is exactly what was registered.
		        ArrayList arguments = GetDummySuccess("FinishNightmareStage");
                success((FinishNightmareStageResponse)(new FinishNightmareStageResponse {
                    CharacterInfo = (CharacterInfo)arguments[0],
                    UserInfo = (UserInfo)arguments[1],
                    InitialReward = (bool?)arguments[2],
                    BestStrokeCount = (int?)arguments[3],
                }));
            }
            yield return null;
        }

        public IEnumerator FinishTrialEventStage(int characterId,int trialEventCode,string sessionKey,bool result,int trophyCount,int playPoint,int clearTime,Action<FinishTrialEventStageResponse> success) {
            return FinishTrialEventStage(characterId, trialEventCode, sessionKey, result, trophyCount, playPoint, clearTime, success, (RpcErrorHandler)null, (Action)null, (Action<float>)null);
        }
        
        public IEnumerator FinishTrialEventStage(int characterId,int trialEventCode,string sessionKey,bool result,int trophyCount,int playPoint,int clearTime,Action<FinishTrialEventStageResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (HandleError(error)) {

            } else {
		        // Six entries: boxed ints at 0 to 2 for gold, experience and gacha points,
		        // List<CharacterItemInfo> at 3, CharacterInfo at 4, UserInfo at 5. The result flag
		        // passed in does not change the rewards, so a call with result false still returns
		        // them.
		        ArrayList arguments = GetDummySuccess("FinishTrialEventStage");
                success((FinishTrialEventStageResponse)(new FinishTrialEventStageResponse {
                    RewardGold = (int)arguments[0],
                    RewardExperience = (int)arguments[1],
                    RewardGachaPoints = (int)arguments[2],
                    RewardItems = (List<CharacterItemInfo>)arguments[3],
                    CharacterInfo = (CharacterInfo)arguments[4],
                    UserInfo = (UserInfo)arguments[5],
                }));
            }
            yield return null;
        }

        public IEnumerator FinishTrialStage(int characterId,string sessionKey,bool result,int trophyCount,int playPoint,int clearTime,Action<FinishTrialStageResponse> success) {
            return FinishTrialStage(characterId, sessionKey, result, trophyCount, playPoint, clearTime, success, (RpcErrorHandler)null, (Action)null, (Action<float>)null);
        }
        
        public IEnumerator FinishTrialStage(int characterId,string sessionKey,bool result,int trophyCount,int playPoint,int clearTime,Action<FinishTrialStageResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (HandleError(error)) {

            } else {
		        // Seven entries: List<int?> unlocked hole ids at 0, then the same six fields as
		        // FinishTrialEventStage shifted up by one. Gold therefore sits at index 1 here but
		        // at index 0 there.
		        ArrayList arguments = GetDummySuccess("FinishTrialStage");
                success((FinishTrialStageResponse)(new FinishTrialStageResponse {
                    UnlockedHoleIds = (List<int?>)arguments[0],
                    RewardGold = (int)arguments[1],
                    RewardExperience = (int)arguments[2],
                    RewardGachaPoints = (int)arguments[3],
                    RewardItems = (List<CharacterItemInfo>)arguments[4],
                    CharacterInfo = (CharacterInfo)arguments[5],
                    UserInfo = (UserInfo)arguments[6],
                }));
            }
            yield return null;
        }

        public IEnumerator GachaExecute(int characterId,int gachaCode,int gachaDrawTypeCode,Action<GachaExecuteResponse> success) {
            // Qualifying the call with this makes no difference compared with the unqualified
            // forwarding used by the other short overloads.
            return this.GachaExecute(characterId, gachaCode, gachaDrawTypeCode, success, (RpcErrorHandler)null, (Action)null, (Action<float>)null);
        }
        
        public IEnumerator GachaExecute(int characterId,int gachaCode,int gachaDrawTypeCode,Action<GachaExecuteResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (HandleError(error)) {

            } else {
		        // Index 0 must be a List<CharacterItemInfo>. gachaDrawTypeCode does not change its
		        // length, so any draw type returns however many items were registered.
		        ArrayList arguments = GetDummySuccess("GachaExecute");
                success((GachaExecuteResponse)(new GachaExecuteResponse {
                    ItemList = (List<CharacterItemInfo>)arguments[0],
                }));
            }
            yield return null;
        }

        public IEnumerator GameLogin(string deviceUniqueId,string snsId,Action<GameLoginResponse> success) {
            return GameLogin(deviceUniqueId, snsId, success, (RpcErrorHandler)null, (Action)null, (Action<float>)null);
        }
        
        public IEnumerator GameLogin(string deviceUniqueId,string snsId,Action<GameLoginResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (HandleError(error)) {

            } else {
		        // Index 0 string becomes LoginId; deviceUniqueId and snsId are ignored.
		        ArrayList arguments = GetDummySuccess("GameLogin");
                success((GameLoginResponse)(new GameLoginResponse {
                    LoginId = (string)arguments[0],
                }));
            }
            yield return null;
        }

        public IEnumerator GetAchievement(int userId,int characterId,Action<GetAchievementResponse> success) {
            return GetAchievement(userId, characterId, success, (RpcErrorHandler)null, (Action)null, (Action<float>)null);
        }
        
        public IEnumerator GetAchievement(int userId,int characterId,Action<GetAchievementResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (HandleError(error)) {

            } else {
		        // Index 0 is a single string for UserAchievementKeys, not a list, so any set of
		        // keys has to be registered already combined into one string.
		        ArrayList arguments = GetDummySuccess("GetAchievement");
                success((GetAchievementResponse)(new GetAchievementResponse {
                    UserAchievementKeys = (string)arguments[0],
                }));
            }
            yield return null;
        }

        public IEnumerator GetAllItems(int characterId,Action<GetAllItemsResponse> success) {
            return GetAllItems(characterId, success, (RpcErrorHandler)null, (Action)null, (Action<float>)null);
        }
        
        public IEnumerator GetAllItems(int characterId,Action<GetAllItemsResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (HandleError(error)) {

            } else {
		        // Index 0 is unboxed to bool for Success; the response carries no items.
		        ArrayList arguments = GetDummySuccess("GetAllItems");
                success((GetAllItemsResponse)(new GetAllItemsResponse {
                    Success = (bool)arguments[0],
                }));
            }
            yield return null;
        }

        public IEnumerator GetCharacterInfo(int characterId,Action<GetCharacterInfoResponse> success) {
            return GetCharacterInfo(characterId, success, (RpcErrorHandler)null, (Action)null, (Action<float>)null);
        }
        
        public IEnumerator GetCharacterInfo(int characterId,Action<GetCharacterInfoResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (HandleError(error)) {

            } else {
		        // Index 0 CharacterInfo. characterId does not select among entries, so every id
		        // gets the same character.
		        ArrayList arguments = GetDummySuccess("GetCharacterInfo");
                success((GetCharacterInfoResponse)(new GetCharacterInfoResponse {
                    CharacterInfo = (CharacterInfo)arguments[0],
                }));
            }
            yield return null;
        }

        public IEnumerator GetCharacterTrialProgress(int characterId,Action<GetCharacterTrialProgressResponse> success) {
            return GetCharacterTrialProgress(characterId, success, (RpcErrorHandler)null, (Action)null, (Action<float>)null);
        }
        
        public IEnumerator GetCharacterTrialProgress(int characterId,Action<GetCharacterTrialProgressResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (HandleError(error)) {

            } else {
		        // Index 0 must be a List<CharacterTrialStageLogInfo>; an empty list passes through
		        // unchanged.
		        ArrayList arguments = GetDummySuccess("GetCharacterTrialProgress");
                success((GetCharacterTrialProgressResponse)(new GetCharacterTrialProgressResponse {
                    Stages = (List<CharacterTrialStageLogInfo>)arguments[0],
                }));
            }
            yield return null;
        }

        public IEnumerator GetDistributionSerialCode(int characterId,int distributionCode,Action<GetDistributionSerialCodeResponse> success) {
            return GetDistributionSerialCode(characterId, distributionCode, success, (RpcErrorHandler)null, (Action)null, (Action<float>)null);
        }
        
        public IEnumerator GetDistributionSerialCode(int characterId,int distributionCode,Action<GetDistributionSerialCodeResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (HandleError(error)) {

            } else {
		        // Index 0 string becomes SerialCode. Nothing is consumed, so repeated calls hand
		        // out the same code.
		        ArrayList arguments = GetDummySuccess("GetDistributionSerialCode");
                success((GetDistributionSerialCodeResponse)(new GetDistributionSerialCodeResponse {
                    SerialCode = (string)arguments[0],
                }));
            }
            yield return null;
        }

        public IEnumerator GetEventLogs(int characterId,Action<GetEventLogsResponse> success) {
            return GetEventLogs(characterId, success, (RpcErrorHandler)null, (Action)null, (Action<float>)null);
        }
        
        public IEnumerator GetEventLogs(int characterId,Action<GetEventLogsResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (HandleError(error)) {

            } else {
		        // Index 0 must be exactly a List<AllEventScoreLogInfo>. The logs are not filtered
		        // by characterId.
		        ArrayList arguments = GetDummySuccess("GetEventLogs");
                success((GetEventLogsResponse)(new GetEventLogsResponse {
                    Logs = (List<AllEventScoreLogInfo>)arguments[0],
                }));
            }
            yield return null;
        }

        public IEnumerator GetGuildInfo(int guildId,Action<GetGuildInfoResponse> success) {
            return GetGuildInfo(guildId, success, (RpcErrorHandler)null, (Action)null, (Action<float>)null);
        }
        
        public IEnumerator GetGuildInfo(int guildId,Action<GetGuildInfoResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (HandleError(error)) {

            } else {
		        // Index 0 GuildInfo, returned for any guildId including ones never created through
		        // CreateGuild.
		        ArrayList arguments = GetDummySuccess("GetGuildInfo");
                success((GetGuildInfoResponse)(new GetGuildInfoResponse {
                    GuildInfo = (GuildInfo)arguments[0],
                }));
            }
            yield return null;
        }

        public IEnumerator GetMembersTrialEventProgress(int guildId,int trialEventCode,Action<GetMembersTrialEventProgressResponse> success) {
            return GetMembersTrialEventProgress(guildId, trialEventCode, success, (RpcErrorHandler)null, (Action)null, (Action<float>)null);
        }
        
        public IEnumerator GetMembersTrialEventProgress(int guildId,int trialEventCode,Action<GetMembersTrialEventProgressResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (HandleError(error)) {

            } else {
		        // Members as a List<CharacterInfo> at 0 and stages as a
		        // List<CharacterTrialStageLogInfo> at 1. The two lists are not matched up or
		        // checked for equal length.
		        ArrayList arguments = GetDummySuccess("GetMembersTrialEventProgress");
                success((GetMembersTrialEventProgressResponse)(new GetMembersTrialEventProgressResponse {
                    Members = (List<CharacterInfo>)arguments[0],
                    Stages = (List<CharacterTrialStageLogInfo>)arguments[1],
                }));
            }
            yield return null;
        }

        public IEnumerator GetMembersTrialEventStageLogs(int guildId,int trialEventCode,Action<GetMembersTrialEventStageLogsResponse> success) {
            return GetMembersTrialEventStageLogs(guildId, trialEventCode, success, (RpcErrorHandler)null, (Action)null, (Action<float>)null);
        }
        
        public IEnumerator GetMembersTrialEventStageLogs(int guildId,int trialEventCode,Action<GetMembersTrialEventStageLogsResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (HandleError(error)) {

            } else {
		        // Same members-then-stages layout as GetMembersTrialEventProgress under a separate
		        // key, so the two calls can return different data.
		        ArrayList arguments = GetDummySuccess("GetMembersTrialEventStageLogs");
                success((GetMembersTrialEventStageLogsResponse)(new GetMembersTrialEventStageLogsResponse {
                    Members = (List<CharacterInfo>)arguments[0],
                    Stages = (List<CharacterTrialStageLogInfo>)arguments[1],
                }));
            }
            yield return null;
        }

        public IEnumerator GetMembersTrialProgress(int guildId,Action<GetMembersTrialProgressResponse> success) {
            return GetMembersTrialProgress(guildId, success, (RpcErrorHandler)null, (Action)null, (Action<float>)null);
        }
        
        public IEnumerator GetMembersTrialProgress(int guildId,Action<GetMembersTrialProgressResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (HandleError(error)) {

            } else {
		        // Members at 0 and stages at 1, with guildId unused. Registering the lists in
		        // reverse order throws InvalidCastException, since their element types differ.
		        ArrayList arguments = GetDummySuccess("GetMembersTrialProgress");
                success((GetMembersTrialProgressResponse)(new GetMembersTrialProgressResponse {
                    Members = (List<CharacterInfo>)arguments[0],
                    Stages = (List<CharacterTrialStageLogInfo>)arguments[1],
                }));
            }
            yield return null;
        }

        public IEnumerator GetMembersTrialStageLogs(int guildId,int trialStageNumber,Action<GetMembersTrialStageLogsResponse> success) {
            return GetMembersTrialStageLogs(guildId, trialStageNumber, success, (RpcErrorHandler)null, (Action)null, (Action<float>)null);
        }
        
        public IEnumerator GetMembersTrialStageLogs(int guildId,int trialStageNumber,Action<GetMembersTrialStageLogsResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (HandleError(error)) {

            } else {
		        // Members at 0 and stage logs at 1; trialStageNumber does not filter the stage
		        // list.
		        ArrayList arguments = GetDummySuccess("GetMembersTrialStageLogs");
                success((GetMembersTrialStageLogsResponse)(new GetMembersTrialStageLogsResponse {
                    Members = (List<CharacterInfo>)arguments[0],
                    Stages = (List<CharacterTrialStageLogInfo>)arguments[1],
                }));
            }
            yield return null;
        }

        public IEnumerator GetNightmareRewardLogs(int characterId,Action<GetNightmareRewardLogsResponse> success) {
            return GetNightmareRewardLogs(characterId, success, (RpcErrorHandler)null, (Action)null, (Action<float>)null);
        }
        
        public IEnumerator GetNightmareRewardLogs(int characterId,Action<GetNightmareRewardLogsResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (HandleError(error)) {

            } else {
		        // Index 0 must be a List<int?>; a List<int> of the same codes fails the cast.
		        ArrayList arguments = GetDummySuccess("GetNightmareRewardLogs");
                success((GetNightmareRewardLogsResponse)(new GetNightmareRewardLogsResponse {
                    RewardCodes = (List<int?>)arguments[0],
                }));
            }
            yield return null;
        }

        public IEnumerator GetNightmareStageRecord(int characterId,int nightmareStageCode,Action<GetNightmareStageRecordResponse> success) {
            return GetNightmareStageRecord(characterId, nightmareStageCode, success, (RpcErrorHandler)null, (Action)null, (Action<float>)null);
        }
        
        public IEnumerator GetNightmareStageRecord(int characterId,int nightmareStageCode,Action<GetNightmareStageRecordResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (HandleError(error)) {

            } else {
		        // Index 0 NightmareStageRecordInfo. The reference cast lets a null entry through,
		        // giving a response with no record.
		        ArrayList arguments = GetDummySuccess("GetNightmareStageRecord");
                success((GetNightmareStageRecordResponse)(new GetNightmareStageRecordResponse {
                    StageRecord = (NightmareStageRecordInfo)arguments[0],
                }));
            }
            yield return null;
        }

        public IEnumerator GetReplayBattle(int characterId,int replayBattleId,Action<GetReplayBattleResponse> success) {
            return GetReplayBattle(characterId, replayBattleId, success, (RpcErrorHandler)null, (Action)null, (Action<float>)null);
        }
        
        public IEnumerator GetReplayBattle(int characterId,int replayBattleId,Action<GetReplayBattleResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (HandleError(error)) {

            } else {
		        // Index 0 ReplayBattleInfo; replayBattleId is not matched against it.
		        ArrayList arguments = GetDummySuccess("GetReplayBattle");
                success((GetReplayBattleResponse)(new GetReplayBattleResponse {
                    ReplayBattleInfo = (ReplayBattleInfo)arguments[0],
                }));
            }
            yield return null;
        }

        public IEnumerator GetReplayBattleRankLog(int characterId,Action<GetReplayBattleRankLogResponse> success) {
            return GetReplayBattleRankLog(characterId, success, (RpcErrorHandler)null, (Action)null, (Action<float>)null);
        }
        
        public IEnumerator GetReplayBattleRankLog(int characterId,Action<GetReplayBattleRankLogResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (HandleError(error)) {

            } else {
		        // Index 0 must be a List<ReplayBattleRankLogInfo>; characterId does not filter it.
		        ArrayList arguments = GetDummySuccess("GetReplayBattleRankLog");
                success((GetReplayBattleRankLogResponse)(new GetReplayBattleRankLogResponse {
                    Logs = (List<ReplayBattleRankLogInfo>)arguments[0],
                }));
            }
            yield return null;
        }

        public IEnumerator GetScore(int userId,int characterId,Action<GetScoreResponse> success) {
            return GetScore(userId, characterId, success, (RpcErrorHandler)null, (Action)null, (Action<float>)null);
        }
        
        public IEnumerator GetScore(int userId,int characterId,Action<GetScoreResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (HandleError(error)) {

            } else {
		        // Index 0 string into UserShotScore, passed on as text without parsing.
		        ArrayList arguments = GetDummySuccess("GetScore");
                success((GetScoreResponse)(new GetScoreResponse {
                    UserShotScore = (string)arguments[0],
                }));
            }
            yield return null;
        }

        public IEnumerator GetTeamEventInfo(int characterId,int teamEventCode,Action<GetTeamEventInfoResponse> success) {
            return GetTeamEventInfo(characterId, teamEventCode, success, (RpcErrorHandler)null, (Action)null, (Action<float>)null);
        }
        
        public IEnumerator GetTeamEventInfo(int characterId,int teamEventCode,Action<GetTeamEventInfoResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (HandleError(error)) {

            } else {
		        // Three entries: TeamEventIndividualScoreInfo at 0, TeamEventTeamScoreInfo at 1,
		        // RankingEntityInfo at 2. All three are reference casts, so any of them may be
		        // registered as null.
		        ArrayList arguments = GetDummySuccess("GetTeamEventInfo");
                success((GetTeamEventInfoResponse)(new GetTeamEventInfoResponse {
                    IndividualScore = (TeamEventIndividualScoreInfo)arguments[0],
                    TeamScore = (TeamEventTeamScoreInfo)arguments[1],
                    TeamRank = (RankingEntityInfo)arguments[2],
                }));
            }
            yield return null;
        }

        public IEnumerator GetTeamEventProgress(int characterId,int teamEventCode,Action<GetTeamEventProgressResponse> success) {
            return GetTeamEventProgress(characterId, teamEventCode, success, (RpcErrorHandler)null, (Action)null, (Action<float>)null);
        }
        
        public IEnumerator GetTeamEventProgress(int characterId,int teamEventCode,Action<GetTeamEventProgressResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (HandleError(error)) {

            } else {
		        // List<CharacterInfo> at 0 and List<TeamEventIndividualScoreInfo> at 1;
		        // teamEventCode does not choose between registrations.
		        ArrayList arguments = GetDummySuccess("GetTeamEventProgress");
                success((GetTeamEventProgressResponse)(new GetTeamEventProgressResponse {
                    Members = (List<CharacterInfo>)arguments[0],
                    Progress = (List<TeamEventIndividualScoreInfo>)arguments[1],
                }));
            }
            yield return null;
        }

        public IEnumerator GetToken(string identifier,Action<GetTokenResponse> success) {
            return GetToken(identifier, success, (RpcErrorHandler)null, (Action)null, (Action<float>)null);
        }
        
        public IEnumerator GetToken(string identifier,Action<GetTokenResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (HandleError(error)) {

            } else {
		        // Index 0 string becomes Token. identifier is ignored, and the token is not kept
		        // for later calls or common parameters.
		        ArrayList arguments = GetDummySuccess("GetToken");
                success((GetTokenResponse)(new GetTokenResponse {
                    Token = (string)arguments[0],
                }));
            }
            yield return null;
        }

        public IEnumerator GetTournamentScore(int characterId,int eventCode,Action<GetTournamentScoreResponse> success) {
            return GetTournamentScore(characterId, eventCode, success, (RpcErrorHandler)null, (Action)null, (Action<float>)null);
        }
        
        public IEnumerator GetTournamentScore(int characterId,int eventCode,Action<GetTournamentScoreResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (HandleError(error)) {

            } else {
		        // Index 0 must be a List<EventScoreInfo>; eventCode does not filter it.
		        ArrayList arguments = GetDummySuccess("GetTournamentScore");
                success((GetTournamentScoreResponse)(new GetTournamentScoreResponse {
                    MyRecords = (List<EventScoreInfo>)arguments[0],
                }));
            }
            yield return null;
        }

        public IEnumerator GetTrialEventProgress(int characterId,int trialEventCode,Action<GetTrialEventProgressResponse> success) {
            return GetTrialEventProgress(characterId, trialEventCode, success, (RpcErrorHandler)null, (Action)null, (Action<float>)null);
        }
        
        public IEnumerator GetTrialEventProgress(int characterId,int trialEventCode,Action<GetTrialEventProgressResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (HandleError(error)) {

            } else {
		        // Index 0 List<CharacterTrialStageLogInfo> under its own key, separate from
		        // GetTrialProgress and GetCharacterTrialProgress.
		        ArrayList arguments = GetDummySuccess("GetTrialEventProgress");
                success((GetTrialEventProgressResponse)(new GetTrialEventProgressResponse {
                    Stages = (List<CharacterTrialStageLogInfo>)arguments[0],
                }));
            }
            yield return null;
        }

        public IEnumerator GetTrialProgress(int characterId,Action<GetTrialProgressResponse> success) {
            return GetTrialProgress(characterId, success, (RpcErrorHandler)null, (Action)null, (Action<float>)null);
        }
        
        public IEnumerator GetTrialProgress(int characterId,Action<GetTrialProgressResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (HandleError(error)) {

            } else {
		        // Index 0 List<CharacterTrialStageLogInfo>. It is independent of ClearTrialStage
		        // results, since no stage state is kept.
		        ArrayList arguments = GetDummySuccess("GetTrialProgress");
                success((GetTrialProgressResponse)(new GetTrialProgressResponse {
                    Stages = (List<CharacterTrialStageLogInfo>)arguments[0],
                }));
            }
            yield return null;
        }

        /// <summary>
        /// Takes only the callback, so the forwarded call is the callback plus three nulls.
        /// </summary>
        public IEnumerator GetUserFlags(Action<GetUserFlagsResponse> success) {
            return GetUserFlags(success, (RpcErrorHandler)null, (Action)null, (Action<float>)null);
        }
        
        public IEnumerator GetUserFlags(Action<GetUserFlagsResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (HandleError(error)) {

            } else {
		        // Index 0 List<UserFlagInfo>. Flags sent through SetUserFlag are not reflected,
		        // because neither call keeps state.
		        ArrayList arguments = GetDummySuccess("GetUserFlags");
                success((GetUserFlagsResponse)(new GetUserFlagsResponse {
                    UserFlags = (List<UserFlagInfo>)arguments[0],
                }));
            }
            yield return null;
        }

        public IEnumerator GetUserInfo(Action<GetUserInfoResponse> success) {
            return GetUserInfo(success, (RpcErrorHandler)null, (Action)null, (Action<float>)null);
        }
        
        public IEnumerator GetUserInfo(Action<GetUserInfoResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (HandleError(error)) {

            } else {
		        // Index 0 UserInfo. Purchases and rewards from other calls do not update it.
		        ArrayList arguments = GetDummySuccess("GetUserInfo");
                success((GetUserInfoResponse)(new GetUserInfoResponse {
                    UserInfo = (UserInfo)arguments[0],
                }));
            }
            yield return null;
        }

        public IEnumerator GetUserTotalPayCp(Action<GetUserTotalPayCpResponse> success) {
            return GetUserTotalPayCp(success, (RpcErrorHandler)null, (Action)null, (Action<float>)null);
        }
        
        public IEnumerator GetUserTotalPayCp(Action<GetUserTotalPayCpResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (HandleError(error)) {

            } else {
		        // Index 0 is unboxed to int. A boxed 0 is valid and gives TotalPayCp 0, but a null
		        // entry throws NullReferenceException.
		        ArrayList arguments = GetDummySuccess("GetUserTotalPayCp");
                success((GetUserTotalPayCpResponse)(new GetUserTotalPayCpResponse {
                    TotalPayCp = (int)arguments[0],
                }));
            }
            yield return null;
        }

        public IEnumerator GiveupNightmareStage(int characterId,string sessionKey,Action<GiveupNightmareStageResponse> success) {
            return GiveupNightmareStage(characterId, sessionKey, success, (RpcErrorHandler)null, (Action)null, (Action<float>)null);
        }
        
        public IEnumerator GiveupNightmareStage(int characterId,string sessionKey,Action<GiveupNightmareStageResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (HandleError(error)) {

            } else {
		        // Index 0 UserInfo. sessionKey is not checked against any StartNightmareStage
		        // session.
		        ArrayList arguments = GetDummySuccess("GiveupNightmareStage");
                success((GiveupNightmareStageResponse)(new GiveupNightmareStageResponse {
                    UserInfo = (UserInfo)arguments[0],
                }));
            }
            yield return null;
        }

        public IEnumerator GiveupReplayBattle(int characterId,int replayBattleId,Action<GiveupReplayBattleResponse> success) {
            return GiveupReplayBattle(characterId, replayBattleId, success, (RpcErrorHandler)null, (Action)null, (Action<float>)null);
        }
        
        public IEnumerator GiveupReplayBattle(int characterId,int replayBattleId,Action<GiveupReplayBattleResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (HandleError(error)) {

            } else {
		        // Index 0 CharacterInfo; replayBattleId is not looked up.
		        ArrayList arguments = GetDummySuccess("GiveupReplayBattle");
                success((GiveupReplayBattleResponse)(new GiveupReplayBattleResponse {
                    CharacterInfo = (CharacterInfo)arguments[0],
                }));
            }
            yield return null;
        }

        public IEnumerator InsertAchievement(int userId,int characterId,string googleAchievementKey,string googleAchievementId,Action<InsertAchievementResponse> success) {
            return InsertAchievement(userId, characterId, googleAchievementKey, googleAchievementId, success, (RpcErrorHandler)null, (Action)null, (Action<float>)null);
        }
        
        public IEnumerator InsertAchievement(int userId,int characterId,string googleAchievementKey,string googleAchievementId,Action<InsertAchievementResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (HandleError(error)) {

            } else {
		        // Index 0 string becomes Status. The two achievement strings are not stored, so
		        // GetAchievement does not see them.
		        ArrayList arguments = GetDummySuccess("InsertAchievement");
                success((InsertAchievementResponse)(new InsertAchievementResponse {
                    Status = (string)arguments[0],
                }));
            }
            yield return null;
        }

        public IEnumerator JoinGuild(int characterId,int guildId,Action<JoinGuildResponse> success) {
            return JoinGuild(characterId, guildId, success, (RpcErrorHandler)null, (Action)null, (Action<float>)null);
        }
        
        public IEnumerator JoinGuild(int characterId,int guildId,Action<JoinGuildResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (HandleError(error)) {

            } else {
		        // Index 0 bool into IsSuccess. The name differs from the Success flags of other
		        // guild calls, but it is unpacked the same way and rejects null.
		        ArrayList arguments = GetDummySuccess("JoinGuild");
                success((JoinGuildResponse)(new JoinGuildResponse {
                    IsSuccess = (bool)arguments[0],
                }));
            }
            yield return null;
        }

        public IEnumerator KickMember(int guildId,int characterId,int kickedCharacterId,Action<KickMemberResponse> success) {
            return KickMember(guildId, characterId, kickedCharacterId, success, (RpcErrorHandler)null, (Action)null, (Action<float>)null);
        }
        
        public IEnumerator KickMember(int guildId,int characterId,int kickedCharacterId,Action<KickMemberResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (HandleError(error)) {

            } else {
		        // Boxed bool at 0. kickedCharacterId is not removed from any registered member
		        // list.
		        ArrayList arguments = GetDummySuccess("KickMember");
                success((KickMemberResponse)(new KickMemberResponse {
                    Success = (bool)arguments[0],
                }));
            }
            yield return null;
        }

        public IEnumerator LastEnabledCourse(int characterId,Action<LastEnabledCourseResponse> success) {
            return LastEnabledCourse(characterId, success, (RpcErrorHandler)null, (Action)null, (Action<float>)null);
        }
        
        public IEnumerator LastEnabledCourse(int characterId,Action<LastEnabledCourseResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (HandleError(error)) {

            } else {
		        // Index 0 boxed int. LoginLogin carries its own LastEnabledCourse at index 5 of
		        // its entry, so the two can disagree.
		        ArrayList arguments = GetDummySuccess("LastEnabledCourse");
                success((LastEnabledCourseResponse)(new LastEnabledCourseResponse {
                    LastEnabledCourseCode = (int)arguments[0],
                }));
            }
            yield return null;
        }

        public IEnumerator LastGuildMessage(int guildId,int characterId,Action<LastGuildMessageResponse> success) {
            return LastGuildMessage(guildId, characterId, success, (RpcErrorHandler)null, (Action)null, (Action<float>)null);
        }
        
        public IEnumerator LastGuildMessage(int guildId,int characterId,Action<LastGuildMessageResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (HandleError(error)) {

            } else {
		        // LastMessageTime as a string at 0 and GuildMessageInfo at 1. The time is not
		        // parsed or compared with the message.
		        ArrayList arguments = GetDummySuccess("LastGuildMessage");
                success((LastGuildMessageResponse)(new LastGuildMessageResponse {
                    LastMessageTime = (string)arguments[0],
                    LastMessage = (GuildMessageInfo)arguments[1],
                }));
            }
            yield return null;
        }

        public IEnumerator LastOwnGuildMessage(int characterId,Action<LastOwnGuildMessageResponse> success) {
            return LastOwnGuildMessage(characterId, success, (RpcErrorHandler)null, (Action)null, (Action<float>)null);
        }
        
        public IEnumerator LastOwnGuildMessage(int characterId,Action<LastOwnGuildMessageResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (HandleError(error)) {

            } else {
		        // Three entries: int? GuildId at 0, where null is allowed, string LastMessageTime
		        // at 1 and GuildMessageInfo at 2.
		        ArrayList arguments = GetDummySuccess("LastOwnGuildMessage");
                success((LastOwnGuildMessageResponse)(new LastOwnGuildMessageResponse {
                    GuildId = (int?)arguments[0],
                    LastMessageTime = (string)arguments[1],
                    LastMessage = (GuildMessageInfo)arguments[2],
                }));
            }
            yield return null;
        }

        public IEnumerator ListAvatarCustomizeByAttachPoint(int characterId,int attachPoint,Action<ListAvatarCustomizeByAttachPointResponse> success) {
            return ListAvatarCustomizeByAttachPoint(characterId, attachPoint, success, (RpcErrorHandler)null, (Action)null, (Action<float>)null);
        }
        
        public IEnumerator ListAvatarCustomizeByAttachPoint(int characterId,int attachPoint,Action<ListAvatarCustomizeByAttachPointResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (HandleError(error)) {

            } else {
		        // Index 0 List<CharacterItemInfo>; attachPoint does not filter it.
		        ArrayList arguments = GetDummySuccess("ListAvatarCustomizeByAttachPoint");
                success((ListAvatarCustomizeByAttachPointResponse)(new ListAvatarCustomizeByAttachPointResponse {
                    CharacterItems = (List<CharacterItemInfo>)arguments[0],
                }));
            }
            yield return null;
        }

        public IEnumerator ListBillings(int characterId,int storeType,Action<ListBillingsResponse> success) {
            return ListBillings(characterId, storeType, success, (RpcErrorHandler)null, (Action)null, (Action<float>)null);
        }
        
        public IEnumerator ListBillings(int characterId,int storeType,Action<ListBillingsResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (HandleError(error)) {

            } else {
		        // Index 0 List<MasterBillingInfo>. storeType is not used to pick a list, so every
		        // store type gets the same billings.
		        ArrayList arguments = GetDummySuccess("ListBillings");
                success((ListBillingsResponse)(new ListBillingsResponse {
                    Billings = (List<MasterBillingInfo>)arguments[0],
                }));
            }
            yield return null;
        }

        public IEnumerator ListCharacterEquipment(int characterId,Action<ListCharacterEquipmentResponse> success) {
            return ListCharacterEquipment(characterId, success, (RpcErrorHandler)null, (Action)null, (Action<float>)null);
        }
        
        public IEnumerator ListCharacterEquipment(int characterId,Action<ListCharacterEquipmentResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (HandleError(error)) {

            } else {
		        // Index 0 CharacterEquipmentInfo. Changes made through ChangeCharacterEquipment
		        // are not carried over.
		        ArrayList arguments = GetDummySuccess("ListCharacterEquipment");
                success((ListCharacterEquipmentResponse)(new ListCharacterEquipmentResponse {
                    CharacterEquipmentInfo = (CharacterEquipmentInfo)arguments[0],
                }));
            }
            yield return null;
        }

        public IEnumerator ListCharacterItems(int characterId,Action<ListCharacterItemsResponse> success) {
            return ListCharacterItems(characterId, success, (RpcErrorHandler)null, (Action)null, (Action<float>)null);
        }
        
        public IEnumerator ListCharacterItems(int characterId,Action<ListCharacterItemsResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (HandleError(error)) {

            } else {
		        // Index 0 List<CharacterItemInfo>. AddCharacterItem and RemoveCharacterItem do not
		        // update it.
		        ArrayList arguments = GetDummySuccess("ListCharacterItems");
                success((ListCharacterItemsResponse)(new ListCharacterItemsResponse {
                    Items = (List<CharacterItemInfo>)arguments[0],
                }));
            }
            yield return null;
        }

        public IEnumerator ListEnabledFeatures(Action<ListEnabledFeaturesResponse> success) {
            return ListEnabledFeatures(success, (RpcErrorHandler)null, (Action)null, (Action<float>)null);
        }
        
        public IEnumerator ListEnabledFeatures(Action<ListEnabledFeaturesResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (HandleError(error)) {

            } else {
		        // Index 0 must be a List<FeatureFlagInfo>; no feature is switched on or off by
		        // this class.
		        ArrayList arguments = GetDummySuccess("ListEnabledFeatures");
                success((ListEnabledFeaturesResponse)(new ListEnabledFeaturesResponse {
                    Features = (List<FeatureFlagInfo>)arguments[0],
                }));
            }
            yield return null;
        }

        public IEnumerator ListEquipmentByAttachPoint(int characterId,int attachPoint,Action<ListEquipmentByAttachPointResponse> success) {
            return ListEquipmentByAttachPoint(characterId, attachPoint, success, (RpcErrorHandler)null, (Action)null, (Action<float>)null);
        }
        
        public IEnumerator ListEquipmentByAttachPoint(int characterId,int attachPoint,Action<ListEquipmentByAttachPointResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (HandleError(error)) {

            } else {
		        // Index 0 List<CharacterItemInfo>, kept apart from
		        // ListAvatarCustomizeByAttachPoint although both take an attachPoint.
		        ArrayList arguments = GetDummySuccess("ListEquipmentByAttachPoint");
                success((ListEquipmentByAttachPointResponse)(new ListEquipmentByAttachPointResponse {
                    CharacterItems = (List<CharacterItemInfo>)arguments[0],
                }));
            }
            yield return null;
        }

        public IEnumerator ListGachaLog(int characterId,int page,Action<ListGachaLogResponse> success) {
            return ListGachaLog(characterId, page, success, (RpcErrorHandler)null, (Action)null, (Action<float>)null);
        }
        
        public IEnumerator ListGachaLog(int characterId,int page,Action<ListGachaLogResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (HandleError(error)) {

            } else {
		        // List<GachaLogInfo> at 0 and boxed int Pages at 1. The page argument does not
		        // slice the list, so page 1 and page 2 return the same entries.
		        ArrayList arguments = GetDummySuccess("ListGachaLog");
                success((ListGachaLogResponse)(new ListGachaLogResponse {
                    GachaLog = (List<GachaLogInfo>)arguments[0],
                    Pages = (int)arguments[1],
                }));
            }
            yield return null;
        }

        public IEnumerator ListGuildInvitations(int characterId,Action<ListGuildInvitationsResponse> success) {
            return ListGuildInvitations(characterId, success, (RpcErrorHandler)null, (Action)null, (Action<float>)null);
        }
        
        public IEnumerator ListGuildInvitations(int characterId,Action<ListGuildInvitationsResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (HandleError(error)) {

            } else {
		        // Index 0 List<GuildRequestInfo> for InviteList; ListGuildRequests has its own
		        // InviteList under another key.
		        ArrayList arguments = GetDummySuccess("ListGuildInvitations");
                success((ListGuildInvitationsResponse)(new ListGuildInvitationsResponse {
                    InviteList = (List<GuildRequestInfo>)arguments[0],
                }));
            }
            yield return null;
        }

        public IEnumerator ListGuildMembers(int guildId,Action<ListGuildMembersResponse> success) {
            return ListGuildMembers(guildId, success, (RpcErrorHandler)null, (Action)null, (Action<float>)null);
        }
        
        public IEnumerator ListGuildMembers(int guildId,Action<ListGuildMembersResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (HandleError(error)) {

            } else {
		        // List<CharacterInfo> at 0 and boxed int SpecialInvitationsCount at 1. The count
		        // is not derived from the list.
		        ArrayList arguments = GetDummySuccess("ListGuildMembers");
                success((ListGuildMembersResponse)(new ListGuildMembersResponse {
                    GuildMembers = (List<CharacterInfo>)arguments[0],
                    SpecialInvitationsCount = (int)arguments[1],
                }));
            }
            yield return null;
        }

        public IEnumerator ListGuildMessages(int guildId,int characterId,int? page,Action<ListGuildMessagesResponse> success) {
            return ListGuildMessages(guildId, characterId, page, success, (RpcErrorHandler)null, (Action)null, (Action<float>)null);
        }
        
        public IEnumerator ListGuildMessages(int guildId,int characterId,int? page,Action<ListGuildMessagesResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (HandleError(error)) {

            } else {
		        // List<GuildMessageInfo> at 0 and boxed int Pages at 1. A null page argument gives
		        // the same result as any other.
		        ArrayList arguments = GetDummySuccess("ListGuildMessages");
                success((ListGuildMessagesResponse)(new ListGuildMessagesResponse {
                    GuildMessages = (List<GuildMessageInfo>)arguments[0],
                    Pages = (int)arguments[1],
                }));
            }
            yield return null;
        }

        public IEnumerator ListGuildRequests(int guildId,int characterId,Action<ListGuildRequestsResponse> success) {
            return ListGuildRequests(guildId, characterId, success, (RpcErrorHandler)null, (Action)null, (Action<float>)null);
        }
        
        public IEnumerator ListGuildRequests(int guildId,int characterId,Action<ListGuildRequestsResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (HandleError(error)) {

            } else {
		        // Two List<GuildRequestInfo> entries: index 0 is InviteList and index 1 is
		        // ApplyList. Their types match, so a swap goes unnoticed.
		        ArrayList arguments = GetDummySuccess("ListGuildRequests");
                success((ListGuildRequestsResponse)(new ListGuildRequestsResponse {
                    InviteList = (List<GuildRequestInfo>)arguments[0],
                    ApplyList = (List<GuildRequestInfo>)arguments[1],
                }));
            }
            yield return null;
        }

        public IEnumerator ListInvitableCharacters(int characterId,Action<ListInvitableCharactersResponse> success) {
            return ListInvitableCharacters(characterId, success, (RpcErrorHandler)null, (Action)null, (Action<float>)null);
        }
        
        public IEnumerator ListInvitableCharacters(int characterId,Action<ListInvitableCharactersResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (HandleError(error)) {

            } else {
		        // Index 0 List<CharacterInfo>. Invitations made through CreateGuildRequestInvite
		        // do not shrink it.
		        ArrayList arguments = GetDummySuccess("ListInvitableCharacters");
                success((ListInvitableCharactersResponse)(new ListInvitableCharactersResponse {
                    CharacterInfoList = (List<CharacterInfo>)arguments[0],
                }));
            }
            yield return null;
        }

        public IEnumerator ListNightmareStageRanking(int characterId,int nightmareStageCode,int startingRank,Action<ListNightmareStageRankingResponse> success) {
            return ListNightmareStageRanking(characterId, nightmareStageCode, startingRank, success, (RpcErrorHandler)null, (Action)null, (Action<float>)null);
        }
        
        public IEnumerator ListNightmareStageRanking(int characterId,int nightmareStageCode,int startingRank,Action<ListNightmareStageRankingResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (HandleError(error)) {

            } else {
		        // List<NightmareStageRecordInfo> at 0, int? MyRank at 1, which may be null, and
		        // int MaxRank at 2, which may not. startingRank does not offset the list.
		        ArrayList arguments = GetDummySuccess("ListNightmareStageRanking");
                success((ListNightmareStageRankingResponse)(new ListNightmareStageRankingResponse {
                    Rankings = (List<NightmareStageRecordInfo>)arguments[0],
                    MyRank = (int?)arguments[1],
                    MaxRank = (int)arguments[2],
                }));
            }
            yield return null;
        }

        public IEnumerator ListOwnGuildMessages(int characterId,int? page,Action<ListOwnGuildMessagesResponse> success) {
            return ListOwnGuildMessages(characterId, page, success, (RpcErrorHandler)null, (Action)null, (Action<float>)null);
        }
        
        public IEnumerator ListOwnGuildMessages(int characterId,int? page,Action<ListOwnGuildMessagesResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (HandleError(error)) {

            } else {
		        // int? GuildId at 0, List<GuildMessageInfo> at 1, boxed int Pages at 2. The
		        // message list sits at index 1 here but at index 0 in ListGuildMessages.
		        ArrayList arguments = GetDummySuccess("ListOwnGuildMessages");
                success((ListOwnGuildMessagesResponse)(new ListOwnGuildMessagesResponse {
                    GuildId = (int?)arguments[0],
                    GuildMessages = (List<GuildMessageInfo>)arguments[1],
                    Pages = (int)arguments[2],
                }));
            }
            yield return null;
        }

        public IEnumerator ListPresentItems(int characterId,int? page,Action<ListPresentItemsResponse> success) {
            return ListPresentItems(characterId, page, success, (RpcErrorHandler)null, (Action)null, (Action<float>)null);
        }
        
        public IEnumerator ListPresentItems(int characterId,int? page,Action<ListPresentItemsResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (HandleError(error)) {

            } else {
		        // List<PresentItemInfo> at 0, boxed ints AllPresentCount at 1 and Pages at 2. The
		        // counts are not computed from the list, so three items registered with 10 and 2
		        // report ten presents over two pages.
		        ArrayList arguments = GetDummySuccess("ListPresentItems");
                success((ListPresentItemsResponse)(new ListPresentItemsResponse {
                    Items = (List<PresentItemInfo>)arguments[0],
                    AllPresentCount = (int)arguments[1],
                    Pages = (int)arguments[2],
                }));
            }
            yield return null;
        }

        public IEnumerator ListRanking(int characterId,int rankingType,int rankingGroupType,int startingRank,Action<ListRankingResponse> success) {
            return ListRanking(characterId, rankingType, rankingGroupType, startingRank, success, (RpcErrorHandler)null, (Action)null, (Action<float>)null);
        }
        
        public IEnumerator ListRanking(int characterId,int rankingType,int rankingGroupType,int startingRank,Action<ListRankingResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (HandleError(error)) {

            } else {
		        // MyRank at 0 is a single RankingEntityInfo, not a number, followed by
		        // List<RankingEntityInfo> at 1 and boxed int MaxRank at 2.
		        ArrayList arguments = GetDummySuccess("ListRanking");
                success((ListRankingResponse)(new ListRankingResponse {
                    MyRank = (RankingEntityInfo)arguments[0],
                    Rankings = (List<RankingEntityInfo>)arguments[1],
                    MaxRank = (int)arguments[2],
                }));
            }
            yield return null;
        }

        public IEnumerator ListRankingHistory(int characterId,Action<ListRankingHistoryResponse> success) {
            return ListRankingHistory(characterId, success, (RpcErrorHandler)null, (Action)null, (Action<float>)null);
        }
        
        public IEnumerator ListRankingHistory(int characterId,Action<ListRankingHistoryResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (HandleError(error)) {

            } else {
		        // Two List<ChartPointInfo>: index 0 fills Week and index 1 fills Period, told
		        // apart only by position.
		        ArrayList arguments = GetDummySuccess("ListRankingHistory");
                success((ListRankingHistoryResponse)(new ListRankingHistoryResponse {
                    Week = (List<ChartPointInfo>)arguments[0],
                    Period = (List<ChartPointInfo>)arguments[1],
                }));
            }
            yield return null;
        }

        public IEnumerator ListReplayBattleRanking(int characterId,int startingRank,Action<ListReplayBattleRankingResponse> success) {
            return ListReplayBattleRanking(characterId, startingRank, success, (RpcErrorHandler)null, (Action)null, (Action<float>)null);
        }
        
        public IEnumerator ListReplayBattleRanking(int characterId,int startingRank,Action<ListReplayBattleRankingResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (HandleError(error)) {

            } else {
		        // Six entries: List<ReplayBattleRankingInfo> at 0, strings MyTodayRank and
		        // MyYesterdayRank at 1 and 2, List<int?> history at 3, boxed ints MaxPage and
		        // CurrentPage at 4 and 5. CurrentPage comes from the registration, not from
		        // startingRank.
		        ArrayList arguments = GetDummySuccess("ListReplayBattleRanking");
                success((ListReplayBattleRankingResponse)(new ListReplayBattleRankingResponse {
                    Rankings = (List<ReplayBattleRankingInfo>)arguments[0],
                    MyTodayRank = (string)arguments[1],
                    MyYesterdayRank = (string)arguments[2],
                    MyRankHistory = (List<int?>)arguments[3],
                    MaxPage = (int)arguments[4],
                    CurrentPage = (int)arguments[5],
                }));
            }
            yield return null;
        }

        public IEnumerator ListTournamentRankings(int characterId,int eventCode,int pointType,Action<ListTournamentRankingsResponse> success) {
            return ListTournamentRankings(characterId, eventCode, pointType, success, (RpcErrorHandler)null, (Action)null, (Action<float>)null);
        }
        
        public IEnumerator ListTournamentRankings(int characterId,int eventCode,int pointType,Action<ListTournamentRankingsResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (HandleError(error)) {

            } else {
		        // Boxed ints PointType at 0 and Points at 1, then two List<EventScoreInfo> for
		        // MyRecords and Rankings. The pointType argument is not echoed into PointType.
		        ArrayList arguments = GetDummySuccess("ListTournamentRankings");
                success((ListTournamentRankingsResponse)(new ListTournamentRankingsResponse {
                    PointType = (int)arguments[0],
                    Points = (int)arguments[1],
                    MyRecords = (List<EventScoreInfo>)arguments[2],
                    Rankings = (List<EventScoreInfo>)arguments[3],
                }));
            }
            yield return null;
        }

        public IEnumerator ListTradeShopLog(int characterId,Action<ListTradeShopLogResponse> success) {
            return ListTradeShopLog(characterId, success, (RpcErrorHandler)null, (Action)null, (Action<float>)null);
        }
        
        public IEnumerator ListTradeShopLog(int characterId,Action<ListTradeShopLogResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (HandleError(error)) {

            } else {
		        // Index 0 List<int?>; BuyTradeShop calls add nothing to it.
		        ArrayList arguments = GetDummySuccess("ListTradeShopLog");
                success((ListTradeShopLogResponse)(new ListTradeShopLogResponse {
                    TransactionLogs = (List<int?>)arguments[0],
                }));
            }
            yield return null;
        }

        public IEnumerator ListTransferableGuilds(int characterId,Action<ListTransferableGuildsResponse> success) {
            return ListTransferableGuilds(characterId, success, (RpcErrorHandler)null, (Action)null, (Action<float>)null);
        }
        
        public IEnumerator ListTransferableGuilds(int characterId,Action<ListTransferableGuildsResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (HandleError(error)) {

            } else {
		        // Applied at 0 is a single GuildRequestInfo, which may be null, and GuildList at 1
		        // is a List<GuildInfo>.
		        ArrayList arguments = GetDummySuccess("ListTransferableGuilds");
                success((ListTransferableGuildsResponse)(new ListTransferableGuildsResponse {
                    Applied = (GuildRequestInfo)arguments[0],
                    GuildList = (List<GuildInfo>)arguments[1],
                }));
            }
            yield return null;
        }

        public IEnumerator LockHole(int characterId,int masterHoleCode,Action<LockHoleResponse> success) {
            return LockHole(characterId, masterHoleCode, success, (RpcErrorHandler)null, (Action)null, (Action<float>)null);
        }
        
        public IEnumerator LockHole(int characterId,int masterHoleCode,Action<LockHoleResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (HandleError(error)) {

            } else {
		        // Boxed bool at 0 into Locked. UnlockHole and UnlockAllHoles do not undo it,
		        // because no hole state is kept.
		        ArrayList arguments = GetDummySuccess("LockHole");
                success((LockHoleResponse)(new LockHoleResponse {
                    Locked = (bool)arguments[0],
                }));
            }
            yield return null;
        }

        public IEnumerator LoginBonus(int characterId,Action<LoginBonusResponse> success) {
            return this.LoginBonus(characterId, success, (RpcErrorHandler)null, (Action)null, (Action<float>)null);
        }
        
        public IEnumerator LoginBonus(int characterId,Action<LoginBonusResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (HandleError(error)) {

            } else {
		        // ItemInfo at 0 and boxed int TotalLoginDays at 1. Repeated calls do not increase
		        // the day count.
		        ArrayList arguments = GetDummySuccess("LoginBonus");
                success((LoginBonusResponse)(new LoginBonusResponse {
                    ItemInfo = (ItemInfo)arguments[0],
                    TotalLoginDays = (int)arguments[1],
                }));
            }
            yield return null;
        }

        /// <summary>
        /// All four login strings are forwarded as given, null included; the long overload reads
        /// none of them.
        /// </summary>
        public IEnumerator LoginLogin(string loginId,string version,string baseLogin,string deviceInfo,Action<LoginLoginResponse> success) {
            return LoginLogin(loginId, version, baseLogin, deviceInfo, success, (RpcErrorHandler)null, (Action)null, (Action<float>)null);
        }
        
        public IEnumerator LoginLogin(string loginId,string version,string baseLogin,string deviceInfo,Action<LoginLoginResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (HandleError(error)) {

            } else {
		        // Six entries: string Token, UserInfo, CharacterInfo, CharacterEquipmentInfo, then
		        // boxed ints ReplayBattleDataCount and LastEnabledCourse at 4 and 5. The token is
		        // not kept, and version is not compared with anything.
		        ArrayList arguments = GetDummySuccess("LoginLogin");
                success((LoginLoginResponse)(new LoginLoginResponse {
                    Token = (string)arguments[0],
                    UserInfo = (UserInfo)arguments[1],
                    CharacterInfo = (CharacterInfo)arguments[2],
                    CharacterEquipmentInfo = (CharacterEquipmentInfo)arguments[3],
                    ReplayBattleDataCount = (int)arguments[4],
                    LastEnabledCourse = (int)arguments[5],
                }));
            }
            yield return null;
        }

        public IEnumerator MatchingReplayBattleSecondSeason(int characterId,Action<MatchingReplayBattleSecondSeasonResponse> success) {
            return MatchingReplayBattleSecondSeason(characterId, success, (RpcErrorHandler)null, (Action)null, (Action<float>)null);
        }
        
        public IEnumerator MatchingReplayBattleSecondSeason(int characterId,Action<MatchingReplayBattleSecondSeasonResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (HandleError(error)) {

            } else {
		        // Boxed int ReplayBattleId at 0, int? ParentBattleId at 1, boxed int
		        // MasterHoleSetCode at 2. The first two match the layout of CreateReplayBattle,
		        // with one extra field.
		        ArrayList arguments = GetDummySuccess("MatchingReplayBattleSecondSeason");
                success((MatchingReplayBattleSecondSeasonResponse)(new MatchingReplayBattleSecondSeasonResponse {
                    ReplayBattleId = (int)arguments[0],
                    ParentBattleId = (int?)arguments[1],
                    MasterHoleSetCode = (int)arguments[2],
                }));
            }
            yield return null;
        }

        public IEnumerator Monitorid(int userId,Action<MonitoridResponse> success) {
            return Monitorid(userId, success, (RpcErrorHandler)null, (Action)null, (Action<float>)null);
        }
        
        public IEnumerator Monitorid(int userId,Action<MonitoridResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (HandleError(error)) {

            } else {
		        // Index 0 string into CurrentDeviceId; userId is ignored.
		        ArrayList arguments = GetDummySuccess("Monitorid");
                success((MonitoridResponse)(new MonitoridResponse {
                    CurrentDeviceId = (string)arguments[0],
                }));
            }
            yield return null;
        }

        public IEnumerator RankingTop(int characterId,Action<RankingTopResponse> success) {
            return this.RankingTop(characterId, success, (RpcErrorHandler)null, (Action)null, (Action<float>)null);
        }
        
        public IEnumerator RankingTop(int characterId,Action<RankingTopResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (HandleError(error)) {

            } else {
		        // Four List<RankingEntityInfo> entries, in order: class points, medal count, win
		        // count, play points. They share a type, so only position tells them apart.
		        ArrayList arguments = GetDummySuccess("RankingTop");
                success((RankingTopResponse)(new RankingTopResponse {
                    ClassPointRankings = (List<RankingEntityInfo>)arguments[0],
                    MedalCountRankings = (List<RankingEntityInfo>)arguments[1],
                    WinCountRankings = (List<RankingEntityInfo>)arguments[2],
                    PlayPointRankings = (List<RankingEntityInfo>)arguments[3],
                }));
            }
            yield return null;
        }

        public IEnumerator ReceiveAllPresentItem(int characterId,int receiveTypeCode,Action<ReceiveAllPresentItemResponse> success) {
            return ReceiveAllPresentItem(characterId, receiveTypeCode, success, (RpcErrorHandler)null, (Action)null, (Action<float>)null);
        }
        
        public IEnumerator ReceiveAllPresentItem(int characterId,int receiveTypeCode,Action<ReceiveAllPresentItemResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (HandleError(error)) {

            } else {
		        // List<int?> ReceivedIds at 0, boxed ints Pages, UnreceivedCount and RestCount at
		        // 1 to 3, UserInfo at 4. receiveTypeCode does not filter anything.
		        ArrayList arguments = GetDummySuccess("ReceiveAllPresentItem");
                success((ReceiveAllPresentItemResponse)(new ReceiveAllPresentItemResponse {
                    ReceivedIds = (List<int?>)arguments[0],
                    Pages = (int)arguments[1],
                    UnreceivedCount = (int)arguments[2],
                    RestCount = (int)arguments[3],
                    UserInfo = (UserInfo)arguments[4],
                }));
            }
            yield return null;
        }

        public IEnumerator ReceivePresentItem(int characterId,List<int> presentIds,Action<ReceivePresentItemResponse> success) {
            return ReceivePresentItem(characterId, presentIds, success, (RpcErrorHandler)null, (Action)null, (Action<float>)null);
        }
        
        public IEnumerator ReceivePresentItem(int characterId,List<int> presentIds,Action<ReceivePresentItemResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (HandleError(error)) {

            } else {
		        // Same five-entry layout as ReceiveAllPresentItem. ReceivedIds is the registered
		        // list, not the presentIds passed in, and a List<int> would not pass the
		        // List<int?> cast.
		        ArrayList arguments = GetDummySuccess("ReceivePresentItem");
                success((ReceivePresentItemResponse)(new ReceivePresentItemResponse {
                    ReceivedIds = (List<int?>)arguments[0],
                    Pages = (int)arguments[1],
                    UnreceivedCount = (int)arguments[2],
                    RestCount = (int)arguments[3],
                    UserInfo = (UserInfo)arguments[4],
                }));
            }
            yield return null;
        }

        public IEnumerator RecommendedGuilds(int characterId,Action<RecommendedGuildsResponse> success) {
            return RecommendedGuilds(characterId, success, (RpcErrorHandler)null, (Action)null, (Action<float>)null);
        }
        
        public IEnumerator RecommendedGuilds(int characterId,Action<RecommendedGuildsResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (HandleError(error)) {

            } else {
		        // GuildInfo at 0, int? SendingRequestId at 1, List<GuildInfo> at 2. The first two
		        // may both be registered as null to model no pending request.
		        ArrayList arguments = GetDummySuccess("RecommendedGuilds");
                success((RecommendedGuildsResponse)(new RecommendedGuildsResponse {
                    SendingRequestGuild = (GuildInfo)arguments[0],
                    SendingRequestId = (int?)arguments[1],
                    Guilds = (List<GuildInfo>)arguments[2],
                }));
            }
            yield return null;
        }

        public IEnumerator RejectGuildRequest(int characterId,int? guildRequestId,Action<RejectGuildRequestResponse> success) {
            return RejectGuildRequest(characterId, guildRequestId, success, (RpcErrorHandler)null, (Action)null, (Action<float>)null);
        }
        
        public IEnumerator RejectGuildRequest(int characterId,int? guildRequestId,Action<RejectGuildRequestResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (HandleError(error)) {

            } else {
		        // Boxed bool at 0; guildRequestId may be null without effect.
		        ArrayList arguments = GetDummySuccess("RejectGuildRequest");
                success((RejectGuildRequestResponse)(new RejectGuildRequestResponse {
                    Success = (bool)arguments[0],
                }));
            }
            yield return null;
        }

        public IEnumerator RemoveCharacterItem(int characterId,int masterItemCode,int amount,Action<RemoveCharacterItemResponse> success) {
            return RemoveCharacterItem(characterId, masterItemCode, amount, success, (RpcErrorHandler)null, (Action)null, (Action<float>)null);
        }
        
        public IEnumerator RemoveCharacterItem(int characterId,int masterItemCode,int amount,Action<RemoveCharacterItemResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (HandleError(error)) {

            } else {
		        // Index 0 CharacterItemInfo; amount is not subtracted from it.
		        ArrayList arguments = GetDummySuccess("RemoveCharacterItem");
                success((RemoveCharacterItemResponse)(new RemoveCharacterItemResponse {
                    Item = (CharacterItemInfo)arguments[0],
                }));
            }
            yield return null;
        }

        public IEnumerator ResetCharacter(int characterId,Action<ResetCharacterResponse> success) {
            return ResetCharacter(characterId, success, (RpcErrorHandler)null, (Action)null, (Action<float>)null);
        }
        
        public IEnumerator ResetCharacter(int characterId,Action<ResetCharacterResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (HandleError(error)) {

            } else {
		        // Index 0 CharacterInfo. Registered data for other calls is not reset along with
		        // it.
		        ArrayList arguments = GetDummySuccess("ResetCharacter");
                success((ResetCharacterResponse)(new ResetCharacterResponse {
                    CharacterInfo = (CharacterInfo)arguments[0],
                }));
            }
            yield return null;
        }

        public IEnumerator ResetUser(Action<ResetUserResponse> success) {
            return ResetUser(success, (RpcErrorHandler)null, (Action)null, (Action<float>)null);
        }
        
        public IEnumerator ResetUser(Action<ResetUserResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (HandleError(error)) {

            } else {
		        // Index 0 UserInfo. Other names in the map are left as they were, so later calls
		        // still return their old values.
		        ArrayList arguments = GetDummySuccess("ResetUser");
                success((ResetUserResponse)(new ResetUserResponse {
                    UserInfo = (UserInfo)arguments[0],
                }));
            }
            yield return null;
        }

        public IEnumerator RetireAllUnfinishedReplayBattle(int characterId,Action<RetireAllUnfinishedReplayBattleResponse> success) {
            return RetireAllUnfinishedReplayBattle(characterId, success, (RpcErrorHandler)null, (Action)null, (Action<float>)null);
        }
        
        public IEnumerator RetireAllUnfinishedReplayBattle(int characterId,Action<RetireAllUnfinishedReplayBattleResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (HandleError(error)) {

            } else {
		        // Index 0 CharacterInfo. No replay battles are tracked, so nothing is actually
		        // retired.
		        ArrayList arguments = GetDummySuccess("RetireAllUnfinishedReplayBattle");
                success((RetireAllUnfinishedReplayBattleResponse)(new RetireAllUnfinishedReplayBattleResponse {
                    CharacterInfo = (CharacterInfo)arguments[0],
                }));
            }
            yield return null;
        }

        public IEnumerator SaveHolePlayRecord(int replayBattleId,int masterHoleCode,int characterId,string playRecord,Action<SaveHolePlayRecordResponse> success) {
            return SaveHolePlayRecord(replayBattleId, masterHoleCode, characterId, playRecord, success, (RpcErrorHandler)null, (Action)null, (Action<float>)null);
        }
        
        public IEnumerator SaveHolePlayRecord(int replayBattleId,int masterHoleCode,int characterId,string playRecord,Action<SaveHolePlayRecordResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (HandleError(error)) {

            } else {
		        // bool? IsSuccess at 0, ReplayBattleRewardInfo at 1, CharacterInfo at 2. The
		        // playRecord string is discarded.
		        ArrayList arguments = GetDummySuccess("SaveHolePlayRecord");
                success((SaveHolePlayRecordResponse)(new SaveHolePlayRecordResponse {
                    IsSuccess = (bool?)arguments[0],
                    RewardInfo = (ReplayBattleRewardInfo)arguments[1],
                    CharacterInfo = (CharacterInfo)arguments[2],
                }));
            }
            yield return null;
        }

        public IEnumerator SaveTutorialProgress(int tutorialStep,Action<SaveTutorialProgressResponse> success) {
            return SaveTutorialProgress(tutorialStep, success, (RpcErrorHandler)null, (Action)null, (Action<float>)null);
        }
        
        public IEnumerator SaveTutorialProgress(int tutorialStep,Action<SaveTutorialProgressResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (HandleError(error)) {

            } else {
		        // Index 0 boxed int. The tutorialStep passed in is not echoed, so registering 4
		        // returns 4 even when step 5 was sent.
		        ArrayList arguments = GetDummySuccess("SaveTutorialProgress");
                success((SaveTutorialProgressResponse)(new SaveTutorialProgressResponse {
                    TutorialStep = (int)arguments[0],
                }));
            }
            yield return null;
        }

        public IEnumerator SearchGuild(int characterId,string name,Action<SearchGuildResponse> success) {
            return SearchGuild(characterId, name, success, (RpcErrorHandler)null, (Action)null, (Action<float>)null);
        }
        
        public IEnumerator SearchGuild(int characterId,string name,Action<SearchGuildResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (HandleError(error)) {

            } else {
		        // Index 0 List<GuildInfo>. name does not filter it, so an empty name or null gives
		        // the same guilds.
		        ArrayList arguments = GetDummySuccess("SearchGuild");
                success((SearchGuildResponse)(new SearchGuildResponse {
                    Guilds = (List<GuildInfo>)arguments[0],
                }));
            }
            yield return null;
        }

        public IEnumerator SelectCharacter(int characterId,Action<SelectCharacterResponse> success) {
            return SelectCharacter(characterId, success, (RpcErrorHandler)null, (Action)null, (Action<float>)null);
        }
        
        public IEnumerator SelectCharacter(int characterId,Action<SelectCharacterResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (HandleError(error)) {

            } else {
		        // Boxed int at 0; the characterId argument is not copied into the response.
		        ArrayList arguments = GetDummySuccess("SelectCharacter");
                success((SelectCharacterResponse)(new SelectCharacterResponse {
                    CharacterId = (int)arguments[0],
                }));
            }
            yield return null;
        }

        public IEnumerator SellCharacterEquipment(int characterId,List<int> characterItemList,Action<SellCharacterEquipmentResponse> success) {
            return SellCharacterEquipment(characterId, characterItemList, success, (RpcErrorHandler)null, (Action)null, (Action<float>)null);
        }
        
        public IEnumerator SellCharacterEquipment(int characterId,List<int> characterItemList,Action<SellCharacterEquipmentResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (HandleError(error)) {

            } else {
		        // Price at 0 is a string here, whereas SellCharacterItem unboxes an int.
		        // CharacterEquipmentInfo sits at 1.
		        ArrayList arguments = GetDummySuccess("SellCharacterEquipment");
                success((SellCharacterEquipmentResponse)(new SellCharacterEquipmentResponse {
                    Price = (string)arguments[0],
                    CharacterEquipmentInfo = (CharacterEquipmentInfo)arguments[1],
                }));
            }
            yield return null;
        }

        public IEnumerator SellCharacterItem(int characterId,int characterItemId,int amount,Action<SellCharacterItemResponse> success) {
            return SellCharacterItem(characterId, characterItemId, amount, success, (RpcErrorHandler)null, (Action)null, (Action<float>)null);
        }
        
        public IEnumerator SellCharacterItem(int characterId,int characterItemId,int amount,Action<SellCharacterItemResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (HandleError(error)) {

            } else {
		        // Boxed int at 0 into Price. amount does not scale it, so selling one or ten gives
		        // the same price.
		        ArrayList arguments = GetDummySuccess("SellCharacterItem");
                success((SellCharacterItemResponse)(new SellCharacterItemResponse {
                    Price = (int)arguments[0],
                }));
            }
            yield return null;
        }

        public IEnumerator SetUserFlag(string key,string value,Action<SetUserFlagResponse> success) {
            return SetUserFlag(key, value, success, (RpcErrorHandler)null, (Action)null, (Action<float>)null);
        }
        
        public IEnumerator SetUserFlag(string key,string value,Action<SetUserFlagResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (HandleError(error)) {

            } else {
		        // Index 0 List<UserFlagInfo>. key and value are not added to it, so the flag just
		        // set appears only if it was registered.
		        ArrayList arguments = GetDummySuccess("SetUserFlag");
                success((SetUserFlagResponse)(new SetUserFlagResponse {
                    UserFlags = (List<UserFlagInfo>)arguments[0],
                }));
            }
            yield return null;
        }

        public IEnumerator SnsActivate(string deviceUniqueId,string snsId,Action<SnsActivateResponse> success) {
            return SnsActivate(deviceUniqueId, snsId, success, (RpcErrorHandler)null, (Action)null, (Action<float>)null);
        }
        
        public IEnumerator SnsActivate(string deviceUniqueId,string snsId,Action<SnsActivateResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (HandleError(error)) {

            } else {
		        // Index 0 string into Status; snsId is not linked to anything.
		        ArrayList arguments = GetDummySuccess("SnsActivate");
                success((SnsActivateResponse)(new SnsActivateResponse {
                    Status = (string)arguments[0],
                }));
            }
            yield return null;
        }

        public IEnumerator SnsLogin(string deviceUniqueId,string snsId,Action<SnsLoginResponse> success) {
            return SnsLogin(deviceUniqueId, snsId, success, (RpcErrorHandler)null, (Action)null, (Action<float>)null);
        }
        
        public IEnumerator SnsLogin(string deviceUniqueId,string snsId,Action<SnsLoginResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (HandleError(error)) {

            } else {
		        // Index 0 string into Status. It is separate from SnsActivate and GameLogin, which
		        // take the same two arguments.
		        ArrayList arguments = GetDummySuccess("SnsLogin");
                success((SnsLoginResponse)(new SnsLoginResponse {
                    Status = (string)arguments[0],
                }));
            }
            yield return null;
        }

        public IEnumerator StartHole(int characterId,int masterHoleCode,Action<StartHoleResponse> success) {
            return StartHole(characterId, masterHoleCode, success, (RpcErrorHandler)null, (Action)null, (Action<float>)null);
        }
        
        public IEnumerator StartHole(int characterId,int masterHoleCode,Action<StartHoleResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (HandleError(error)) {

            } else {
		        // bool Started at 0, string SessionKey at 1, CharacterHoleInfo at 2. The session
		        // key is not remembered for FinishHole.
		        ArrayList arguments = GetDummySuccess("StartHole");
                success((StartHoleResponse)(new StartHoleResponse {
                    Started = (bool)arguments[0],
                    SessionKey = (string)arguments[1],
                    CharacterHoleInfo = (CharacterHoleInfo)arguments[2],
                }));
            }
            yield return null;
        }

        public IEnumerator StartNightmareStage(int characterId,int nightmareStageCode,string sessionKey,Action<StartNightmareStageResponse> success) {
            return StartNightmareStage(characterId, nightmareStageCode, sessionKey, success, (RpcErrorHandler)null, (Action)null, (Action<float>)null);
        }
        
        public IEnumerator StartNightmareStage(int characterId,int nightmareStageCode,string sessionKey,Action<StartNightmareStageResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (HandleError(error)) {

            } else {
		        // bool Allowed at 0 and string SessionKey at 1. The sessionKey argument is not
		        // echoed, so the response carries the registered key.
		        ArrayList arguments = GetDummySuccess("StartNightmareStage");
                success((StartNightmareStageResponse)(new StartNightmareStageResponse {
                    Allowed = (bool)arguments[0],
                    SessionKey = (string)arguments[1],
                }));
            }
            yield return null;
        }

        public IEnumerator StartReplayBattleHole(int characterId,int replayBattleId,int masterHoleCode,Action<StartReplayBattleHoleResponse> success) {
            return StartReplayBattleHole(characterId, replayBattleId, masterHoleCode, success, (RpcErrorHandler)null, (Action)null, (Action<float>)null);
        }
        
        public IEnumerator StartReplayBattleHole(int characterId,int replayBattleId,int masterHoleCode,Action<StartReplayBattleHoleResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (HandleError(error)) {

            } else {
		        // Index 0 HolePlayRecordInfo. The replayBattleId and masterHoleCode pair does not
		        // select among records.
		        ArrayList arguments = GetDummySuccess("StartReplayBattleHole");
                success((StartReplayBattleHoleResponse)(new StartReplayBattleHoleResponse {
                    HolePlayRecordInfo = (HolePlayRecordInfo)arguments[0],
                }));
            }
            yield return null;
        }

        public IEnumerator StartTrialEventStage(int characterId,int trialEventCode,int trialEventStageNumber,Action<StartTrialEventStageResponse> success) {
            return StartTrialEventStage(characterId, trialEventCode, trialEventStageNumber, success, (RpcErrorHandler)null, (Action)null, (Action<float>)null);
        }
        
        public IEnumerator StartTrialEventStage(int characterId,int trialEventCode,int trialEventStageNumber,Action<StartTrialEventStageResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (HandleError(error)) {

            } else {
		        // bool Allowed at 0 and string SessionKey at 1, the same layout as
		        // StartNightmareStage and StartTrialStage under its own key.
		        ArrayList arguments = GetDummySuccess("StartTrialEventStage");
                success((StartTrialEventStageResponse)(new StartTrialEventStageResponse {
                    Allowed = (bool)arguments[0],
                    SessionKey = (string)arguments[1],
                }));
            }
            yield return null;
        }

        public IEnumerator StartTrialStage(int characterId,int trialStageNumber,Action<StartTrialStageResponse> success) {
            return StartTrialStage(characterId, trialStageNumber, success, (RpcErrorHandler)null, (Action)null, (Action<float>)null);
        }
        
        public IEnumerator StartTrialStage(int characterId,int trialStageNumber,Action<StartTrialStageResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (HandleError(error)) {

            } else {
		        // bool Allowed at 0 and string SessionKey at 1. Registering false with a null key
		        // models a refused start without using the error path.
		        ArrayList arguments = GetDummySuccess("StartTrialStage");
                success((StartTrialStageResponse)(new StartTrialStageResponse {
                    Allowed = (bool)arguments[0],
                    SessionKey = (string)arguments[1],
                }));
            }
            yield return null;
        }

        public IEnumerator SwitchLockCharacterEquipment(int characterId,int characterItemId,Action<SwitchLockCharacterEquipmentResponse> success) {
            return SwitchLockCharacterEquipment(characterId, characterItemId, success, (RpcErrorHandler)null, (Action)null, (Action<float>)null);
        }
        
        public IEnumerator SwitchLockCharacterEquipment(int characterId,int characterItemId,Action<SwitchLockCharacterEquipmentResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (HandleError(error)) {

            } else {
		        // Index 0 CharacterItemInfo. Calling twice does not toggle anything, since both
		        // calls return the same registered item.
		        ArrayList arguments = GetDummySuccess("SwitchLockCharacterEquipment");
                success((SwitchLockCharacterEquipmentResponse)(new SwitchLockCharacterEquipmentResponse {
                    CharacterItemInfo = (CharacterItemInfo)arguments[0],
                }));
            }
            yield return null;
        }

        public IEnumerator UnlockAllHoles(int characterId,Action<UnlockAllHolesResponse> success) {
            return UnlockAllHoles(characterId, success, (RpcErrorHandler)null, (Action)null, (Action<float>)null);
        }
        
        public IEnumerator UnlockAllHoles(int characterId,Action<UnlockAllHolesResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (HandleError(error)) {

            } else {
		        // Boxed bool at 0 into Unlocked. UnlockedHoleList is not updated by it.
		        ArrayList arguments = GetDummySuccess("UnlockAllHoles");
                success((UnlockAllHolesResponse)(new UnlockAllHolesResponse {
                    Unlocked = (bool)arguments[0],
                }));
            }
            yield return null;
        }

        public IEnumerator UnlockHole(int characterId,int masterHoleCode,Action<UnlockHoleResponse> success) {
            return UnlockHole(characterId, masterHoleCode, success, (RpcErrorHandler)null, (Action)null, (Action<float>)null);
        }
        
        public IEnumerator UnlockHole(int characterId,int masterHoleCode,Action<UnlockHoleResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (HandleError(error)) {

            } else {
		        // Boxed bool at 0 into Unlocked; masterHoleCode is ignored, and a later LockHole
		        // is unaffected.
		        ArrayList arguments = GetDummySuccess("UnlockHole");
                success((UnlockHoleResponse)(new UnlockHoleResponse {
                    Unlocked = (bool)arguments[0],
                }));
            }
            yield return null;
        }

        public IEnumerator UnlockedHoleList(int characterId,Action<UnlockedHoleListResponse> success) {
            return UnlockedHoleList(characterId, success, (RpcErrorHandler)null, (Action)null, (Action<float>)null);
        }
        
        public IEnumerator UnlockedHoleList(int characterId,Action<UnlockedHoleListResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (HandleError(error)) {

            } else {
		        // Index 0 List<CharacterHoleInfo>, independent of what UnlockHole or
		        // UnlockAllHoles reported.
		        ArrayList arguments = GetDummySuccess("UnlockedHoleList");
                success((UnlockedHoleListResponse)(new UnlockedHoleListResponse {
                    UnlockedHoles = (List<CharacterHoleInfo>)arguments[0],
                }));
            }
            yield return null;
        }

        public IEnumerator UseCharacterItem(int characterId,int characterItemId,Action<UseCharacterItemResponse> success) {
            return UseCharacterItem(characterId, characterItemId, success, (RpcErrorHandler)null, (Action)null, (Action<float>)null);
        }
        
        public IEnumerator UseCharacterItem(int characterId,int characterItemId,Action<UseCharacterItemResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (HandleError(error)) {

            } else {
		        // Index 0 CharacterInfo; the item is not consumed from any registered list.
		        ArrayList arguments = GetDummySuccess("UseCharacterItem");
                success((UseCharacterItemResponse)(new UseCharacterItemResponse {
                    CharacterInfo = (CharacterInfo)arguments[0],
                }));
            }
            yield return null;
        }

        public IEnumerator UseInviteCode(int characterId,string inviteCode,Action<UseInviteCodeResponse> success) {
            return UseInviteCode(characterId, inviteCode, success, (RpcErrorHandler)null, (Action)null, (Action<float>)null);
        }
        
        public IEnumerator UseInviteCode(int characterId,string inviteCode,Action<UseInviteCodeResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (HandleError(error)) {

            } else {
		        // bool Success at 0 and boxed int AllPresentCount at 1. The same code can be used
		        // again and again with the same result.
		        ArrayList arguments = GetDummySuccess("UseInviteCode");
                success((UseInviteCodeResponse)(new UseInviteCodeResponse {
                    Success = (bool)arguments[0],
                    AllPresentCount = (int)arguments[1],
                }));
            }
            yield return null;
        }

        public IEnumerator UsePassCode(int characterId,string passCode,Action<UsePassCodeResponse> success) {
            return UsePassCode(characterId, passCode, success, (RpcErrorHandler)null, (Action)null, (Action<float>)null);
        }
        
        public IEnumerator UsePassCode(int characterId,string passCode,Action<UsePassCodeResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (HandleError(error)) {

            } else {
		        // bool Success at 0 and boxed int AllPresentCount at 1; passCode is not checked,
		        // so an empty string behaves like any other.
		        ArrayList arguments = GetDummySuccess("UsePassCode");
                success((UsePassCodeResponse)(new UsePassCodeResponse {
                    Success = (bool)arguments[0],
                    AllPresentCount = (int)arguments[1],
                }));
            }
            yield return null;
        }

        public IEnumerator UseSerialCode(int characterId,string serialCode,Action<UseSerialCodeResponse> success) {
            return UseSerialCode(characterId, serialCode, success, (RpcErrorHandler)null, (Action)null, (Action<float>)null);
        }
        
        public IEnumerator UseSerialCode(int characterId,string serialCode,Action<UseSerialCodeResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (HandleError(error)) {

            } else {
		        // bool Success at 0 and boxed int AllPresentCount at 1. A serial code from
		        // GetDistributionSerialCode is not recognised specially.
		        ArrayList arguments = GetDummySuccess("UseSerialCode");
                success((UseSerialCodeResponse)(new UseSerialCodeResponse {
                    Success = (bool)arguments[0],
                    AllPresentCount = (int)arguments[1],
                }));
            }
            yield return null;
        }

        /// <summary>
        /// Chooses between the two outcomes for every long overload. With an error set, it sends
        /// the error's four fields to the per-call handler if one was given, otherwise to
        /// ErrorHandler, and returns true. With no error, it returns false and does nothing else.
        /// The error is not cleared after delivery, so it fires again on the next call.
        /// </summary>
        private bool HandleError(RpcErrorHandler errorHandler) {
            if (IsError) {
                // A per-call handler takes priority. The short overloads pass null, so their
                // errors always reach the property instead.
                if (errorHandler != null) {
		            errorHandler(error.ErrorType, error.Code, error.Message, error.TargetScene);
		        } else {
		            // ErrorHandler must be set before this point is reached, or invoking it throws
		            // NullReferenceException inside the caller's iterator.
		            ErrorHandler(error.ErrorType, error.Code, error.Message, error.TargetScene);
		        }
                // Returning true after the handler has run keeps the caller from building a
                // response, so a missing registration cannot throw during an error test.
                return true;
            }
            // False lets the caller look up its dummy values; any KeyNotFoundException or cast
            // failure surfaces only on this path.
            return false;
        }
	}
}
