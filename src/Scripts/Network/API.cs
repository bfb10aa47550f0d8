/*
 * Client-side wrappers for server calls covering the present box, guilds, inventory and equipment
 * sales, characters, users, replay battles, tutorial progress and SNS login. Each call posts JSON
 * to BaseUrl plus a fixed path. Each full overload builds a JsonData argument object, enumerates
 * PostTextFromWww and yields every item it produces, so whoever drives the returned iterator, such
 * as StartCoroutine, advances the request. The response body or error text is collected through
 * two captured callbacks. After enumeration a null error handler becomes ErrorHandler; an error is
 * reported through it with RESTART, while a body goes to ParseResponse with a lambda mapping JSON
 * fields onto the typed response.
 */
using UnityEngine;
using LitJson;
using System;
using System.Collections.Generic;

namespace Solleren.Eagle.Network
{
    public partial class API : APIInterface
    {
        #region methods
        /// <summary>
        /// Posts characterId and receiveTypeCode to the all-receive present-box endpoint and
        /// reports the outcome through success or error. Nothing is sent until the returned
        /// iterator is enumerated. With characterId 42 and receiveTypeCode 3, the body built below
        /// is {"characterId":42,"receiveTypeCode":3}. Callers pass error, throwIfCancelRequested
        /// and reportProgress directly, because this method is called without a forwarding
        /// overload.
        /// </summary>
        public System.Collections.IEnumerator ReceiveAllPresentItem(int characterId, int receiveTypeCode, Action<ReceiveAllPresentItemResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            // Appended to BaseUrl both for the request and for the debug error message, so the two
            // name the same endpoint.
            const string path = "/present_box/all_receive";

            // Int arguments go in through LitJson's explicit JsonData conversion, so they
            // serialize as JSON numbers rather than strings.
            JsonData args = new JsonData();
            args["characterId"] = (JsonData)characterId;
            args["receiveTypeCode"] = (JsonData)receiveTypeCode;

            // Both locals are filled by the callbacks handed to PostTextFromWww while it is
            // enumerated. They can only be read meaningfully after the loop below finishes, which
            // is why all result handling sits after it.
            string text = null;
            string errorText = null;
            // Each item PostTextFromWww yields is passed straight up to whoever drives this
            // iterator, so the request advances one step per resumption. This method stays
            // suspended inside the loop until the sequence ends.
            foreach (var www in PostTextFromWww(
                BaseUrl + path, true, args,
                throwIfCancelRequested, reportProgress,
                x => text = x, x => errorText = x))
            {
                yield return www;
            }

            // The fallback is chosen after the request finishes, so a null error argument ends in
            // whatever ErrorHandler returns at completion time. It also lets both branches below
            // invoke error without a null check.
            if (error == null)
            {
                error = ErrorHandler;
            }

            // A non-null errorText takes precedence. In that case any body captured in text is
            // ignored and success is never called.
            if (errorText != null)
            {
                // Errors report the RESTART code with -1 and a null last argument. In a debug
                // build the message gets the full URL, the argument JSON and the raw error
                // appended on new lines: DefaultErrorMessage, then BaseUrl/present_box/all_receive
                // {"characterId":42,"receiveTypeCode":3}, then the error text. Other builds show
                // DefaultErrorMessage alone.
                error.Invoke(RESTART, -1,
                    DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty),
                    null);
            }
            else
            {
                // The first argument labels the call for ParseResponse, and the lambda maps the
                // parsed object into the response. Because receivedIds is checked with
                // ContainsKey, an absent key yields a null list rather than an empty one. The
                // subtree is re-serialized with ToJson and read back by JsonMapper.ToObject to get
                // a typed List<int?>, whose elements may be null. The (int) casts need JSON
                // integers; LitJson's explicit int conversion throws InvalidCastException on other
                // types.
                ParseResponse("ReceiveAllPresentItem", text,
                    jsonData => new ReceiveAllPresentItemResponse()
                    {
                        ReceivedIds = jsonData.ContainsKey("receivedIds") ? JsonMapper.ToObject<List<int?>>(jsonData["receivedIds"].ToJson()) : (List<int?>)null,
                        Pages = (int)jsonData.GetValueOrDefault("pages"),
                        UnreceivedCount = (int)jsonData.GetValueOrDefault("unreceivedCount"),
                        RestCount = (int)jsonData.GetValueOrDefault("restCount"),
                        UserInfo = UserInfo.Create(jsonData.GetValueOrDefault("userInfo"))
                    },
                    success, error);
            }
        }

        /// <summary>
        /// Convenience overload that forwards with null error, throwIfCancelRequested and
        /// reportProgress. The null error is later replaced by ErrorHandler inside the full
        /// overload.
        /// </summary>
        public System.Collections.IEnumerator ReceivePresentItem(int characterId, List<int> presentIds, Action<ReceivePresentItemResponse> success)
        {
            return ReceivePresentItem(characterId, presentIds, success, null, null, null);
        }

        /// <summary>
        /// Sends characterId and a list of present ids to the single-receive endpoint. The response
        /// mapping matches ReceiveAllPresentItem's field for field; only the response type and the
        /// label passed to ParseResponse differ.
        /// </summary>
        public System.Collections.IEnumerator ReceivePresentItem(int characterId, List<int> presentIds, Action<ReceivePresentItemResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            const string path = "/present_box/receive";

            JsonData args = new JsonData();
            args["characterId"] = (JsonData)characterId;
            // The id list passes through ToJson before being stored, because LitJson's JsonData
            // has no direct conversion from List<int> as it does from int.
            args["presentIds"] = ToJson(presentIds);

            string text = null;
            string errorText = null;
            foreach (var www in PostTextFromWww(
                BaseUrl + path, true, args,
                throwIfCancelRequested, reportProgress,
                x => text = x, x => errorText = x))
            {
                yield return www;
            }

            if (error == null)
            {
                error = ErrorHandler;
            }

            if (errorText != null)
            {
                error.Invoke(RESTART, -1,
                    DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty),
                    null);
            }
            else
            {
                // As in ReceiveAllPresentItem, an absent receivedIds key leaves ReceivedIds null,
                // so callers must check for null before iterating it.
                ParseResponse("ReceivePresentItem", text,
                    jsonData => new ReceivePresentItemResponse()
                    {
                        ReceivedIds = jsonData.ContainsKey("receivedIds") ? JsonMapper.ToObject<List<int?>>(jsonData["receivedIds"].ToJson()) : (List<int?>)null,
                        Pages = (int)jsonData.GetValueOrDefault("pages"),
                        UnreceivedCount = (int)jsonData.GetValueOrDefault("unreceivedCount"),
                        RestCount = (int)jsonData.GetValueOrDefault("restCount"),
                        UserInfo = UserInfo.Create(jsonData.GetValueOrDefault("userInfo"))
                    },
                    success, error);
            }
        }

        /// <summary>
        /// Convenience overload that forwards to the full RecommendedGuilds with every optional
        /// handler null.
        /// </summary>
        public System.Collections.IEnumerator RecommendedGuilds(int characterId, Action<RecommendedGuildsResponse> success)
        {
            return RecommendedGuilds(characterId, success, null, null, null);
        }

        /// <summary>
        /// Posts only characterId to the recommended-guild endpoint. The reply combines a pending
        /// join request with a list of guilds.
        /// </summary>
        public System.Collections.IEnumerator RecommendedGuilds(int characterId, Action<RecommendedGuildsResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            const string path = "/guild/recommended";

            JsonData args = new JsonData();
            args["characterId"] = (JsonData)characterId;

            string text = null;
            string errorText = null;
            foreach (var www in PostTextFromWww(
                BaseUrl + path, true, args,
                throwIfCancelRequested, reportProgress,
                x => text = x, x => errorText = x))
            {
                yield return www;
            }

            if (error == null)
            {
                error = ErrorHandler;
            }

            if (errorText != null)
            {
                error.Invoke(RESTART, -1,
                    DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty),
                    null);
            }
            else
            {
                // SendingRequestGuild and Guilds are built by the GuildInfo factories.
                // SendingRequestId is cast to int? rather than int, so unlike the counts in the
                // present-box responses it can hold null.
                ParseResponse("RecommendedGuilds", text,
                    jsonData => new RecommendedGuildsResponse()
                    {
                        SendingRequestGuild = GuildInfo.Create(jsonData.GetValueOrDefault("sendingRequestGuild")),
                        SendingRequestId = (int?)jsonData.GetValueOrDefault("sendingRequestId"),
                        Guilds = GuildInfo.CreateList(jsonData.GetValueOrDefault("guilds"))
                    },
                    success, error);
            }
        }

        /// <summary>
        /// Convenience overload; guildRequestId may be null here too and is passed through
        /// unchanged.
        /// </summary>
        public System.Collections.IEnumerator RejectGuildRequest(int characterId, int? guildRequestId, Action<RejectGuildRequestResponse> success)
        {
            return RejectGuildRequest(characterId, guildRequestId, success, null, null, null);
        }

        /// <summary>
        /// Posts characterId and, when given, guildRequestId to the guild-request reject endpoint.
        /// The reply carries a single success flag.
        /// </summary>
        public System.Collections.IEnumerator RejectGuildRequest(int characterId, int? guildRequestId, Action<RejectGuildRequestResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            const string path = "/guild_requests/reject";

            JsonData args = new JsonData();
            args["characterId"] = (JsonData)characterId;
            // When guildRequestId is null, the key is left out of the request object entirely
            // rather than sent as a JSON null. With characterId 7 and no request id, the body is
            // just {"characterId":7}.
            if (guildRequestId != null)
            {
                args["guildRequestId"] = guildRequestId != null ? (JsonData)(guildRequestId.Value) : null;
            }

            string text = null;
            string errorText = null;
            foreach (var www in PostTextFromWww(
                BaseUrl + path, true, args,
                throwIfCancelRequested, reportProgress,
                x => text = x, x => errorText = x))
            {
                yield return www;
            }

            if (error == null)
            {
                error = ErrorHandler;
            }

            if (errorText != null)
            {
                error.Invoke(RESTART, -1,
                    DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty),
                    null);
            }
            else
            {
                // Success uses a non-nullable bool cast, so the field must be a JSON boolean;
                // LitJson's explicit bool conversion throws InvalidCastException otherwise.
                ParseResponse("RejectGuildRequest", text,
                    jsonData => new RejectGuildRequestResponse()
                    {
                        Success = (bool)jsonData.GetValueOrDefault("success")
                    },
                    success, error);
            }
        }

        /// <summary>
        /// Convenience overload forwarding all three item arguments unchanged with null handlers.
        /// </summary>
        public System.Collections.IEnumerator RemoveCharacterItem(int characterId, int masterItemCode, int amount, Action<RemoveCharacterItemResponse> success)
        {
            return RemoveCharacterItem(characterId, masterItemCode, amount, success, null, null, null);
        }

        /// <summary>
        /// Posts characterId, masterItemCode and amount to the inventory remove endpoint. The item
        /// is keyed by masterItemCode here, whereas SellCharacterItem keys it by characterItemId.
        /// </summary>
        public System.Collections.IEnumerator RemoveCharacterItem(int characterId, int masterItemCode, int amount, Action<RemoveCharacterItemResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            const string path = "/inventory/remove";

            JsonData args = new JsonData();
            args["characterId"] = (JsonData)characterId;
            args["masterItemCode"] = (JsonData)masterItemCode;
            args["amount"] = (JsonData)amount;

            string text = null;
            string errorText = null;
            foreach (var www in PostTextFromWww(
                BaseUrl + path, true, args,
                throwIfCancelRequested, reportProgress,
                x => text = x, x => errorText = x))
            {
                yield return www;
            }

            if (error == null)
            {
                error = ErrorHandler;
            }

            if (errorText != null)
            {
                error.Invoke(RESTART, -1,
                    DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty),
                    null);
            }
            else
            {
                // The response holds only the affected item, built by CharacterItemInfo.Create
                // from the item field.
                ParseResponse("RemoveCharacterItem", text,
                    jsonData => new RemoveCharacterItemResponse()
                    {
                        Item = CharacterItemInfo.Create(jsonData.GetValueOrDefault("item"))
                    },
                    success, error);
            }
        }

        /// <summary>
        /// Convenience overload forwarding characterId with null error, cancellation and progress
        /// arguments.
        /// </summary>
        public System.Collections.IEnumerator ResetCharacter(int characterId, Action<ResetCharacterResponse> success)
        {
            return ResetCharacter(characterId, success, null, null, null);
        }

        /// <summary>
        /// Posts characterId to the character reset endpoint. The reply's characterInfo object
        /// becomes a CharacterInfo through its Create factory.
        /// </summary>
        public System.Collections.IEnumerator ResetCharacter(int characterId, Action<ResetCharacterResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            const string path = "/characters/reset";

            JsonData args = new JsonData();
            args["characterId"] = (JsonData)characterId;

            string text = null;
            string errorText = null;
            foreach (var www in PostTextFromWww(
                BaseUrl + path, true, args,
                throwIfCancelRequested, reportProgress,
                x => text = x, x => errorText = x))
            {
                yield return www;
            }

            if (error == null)
            {
                error = ErrorHandler;
            }

            if (errorText != null)
            {
                error.Invoke(RESTART, -1,
                    DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty),
                    null);
            }
            else
            {
                ParseResponse("ResetCharacter", text,
                    jsonData => new ResetCharacterResponse()
                    {
                        CharacterInfo = CharacterInfo.Create(jsonData.GetValueOrDefault("characterInfo"))
                    },
                    success, error);
            }
        }

        /// <summary>
        /// Takes no identifying argument, only the success callback, and forwards it with null
        /// handlers.
        /// </summary>
        public System.Collections.IEnumerator ResetUser(Action<ResetUserResponse> success)
        {
            return ResetUser(success, null, null, null);
        }

        /// <summary>
        /// Posts to the user reset endpoint with an empty argument object and maps the reply's
        /// userInfo into a UserInfo.
        /// </summary>
        public System.Collections.IEnumerator ResetUser(Action<ResetUserResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            const string path = "/users/reset";

            // No keys are added, so the user being reset is not named anywhere in the body.
            JsonData args = new JsonData();

            string text = null;
            string errorText = null;
            foreach (var www in PostTextFromWww(
                BaseUrl + path, true, args,
                throwIfCancelRequested, reportProgress,
                x => text = x, x => errorText = x))
            {
                yield return www;
            }

            if (error == null)
            {
                error = ErrorHandler;
            }

            if (errorText != null)
            {
                error.Invoke(RESTART, -1,
                    DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty),
                    null);
            }
            else
            {
                ParseResponse("ResetUser", text,
                    jsonData => new ResetUserResponse()
                    {
                        UserInfo = UserInfo.Create(jsonData.GetValueOrDefault("userInfo"))
                    },
                    success, error);
            }
        }

        /// <summary>
        /// Convenience overload forwarding characterId with null handlers.
        /// </summary>
        public System.Collections.IEnumerator RetireAllUnfinishedReplayBattle(int characterId, Action<RetireAllUnfinishedReplayBattleResponse> success)
        {
            return RetireAllUnfinishedReplayBattle(characterId, success, null, null, null);
        }

        /// <summary>
        /// Posts characterId to the endpoint that retires unfinished replay battles. The reply's
        /// characterInfo is mapped into a CharacterInfo.
        /// </summary>
        public System.Collections.IEnumerator RetireAllUnfinishedReplayBattle(int characterId, Action<RetireAllUnfinishedReplayBattleResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            const string path = "/replaybattle/retire_all_unfinished";

            JsonData args = new JsonData();
            args["characterId"] = (JsonData)characterId;

            string text = null;
            string errorText = null;
            foreach (var www in PostTextFromWww(
                BaseUrl + path, true, args,
                throwIfCancelRequested, reportProgress,
                x => text = x, x => errorText = x))
            {
                yield return www;
            }

            if (error == null)
            {
                error = ErrorHandler;
            }

            if (errorText != null)
            {
                error.Invoke(RESTART, -1,
                    DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty),
                    null);
            }
            else
            {
                ParseResponse("RetireAllUnfinishedReplayBattle", text,
                    jsonData => new RetireAllUnfinishedReplayBattleResponse()
                    {
                        CharacterInfo = CharacterInfo.Create(jsonData.GetValueOrDefault("characterInfo"))
                    },
                    success, error);
            }
        }

        /// <summary>
        /// Convenience overload forwarding the four record arguments unchanged with null handlers.
        /// </summary>
        public System.Collections.IEnumerator SaveHolePlayRecord(int replayBattleId, int masterHoleCode, int characterId, string playRecord, Action<SaveHolePlayRecordResponse> success)
        {
            return SaveHolePlayRecord(replayBattleId, masterHoleCode, characterId, playRecord, success, null, null, null);
        }

        /// <summary>
        /// Uploads a play record for one hole of a replay battle. The hole is identified by
        /// replayBattleId and masterHoleCode for characterId.
        /// </summary>
        public System.Collections.IEnumerator SaveHolePlayRecord(int replayBattleId, int masterHoleCode, int characterId, string playRecord, Action<SaveHolePlayRecordResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            const string path = "/replaybattle/save";

            JsonData args = new JsonData();
            args["replayBattleId"] = (JsonData)replayBattleId;
            args["masterHoleCode"] = (JsonData)masterHoleCode;
            args["characterId"] = (JsonData)characterId;
            // playRecord travels as a JSON string through LitJson's string conversion, so its
            // contents are escaped inside the body rather than embedded as nested JSON.
            args["playRecord"] = (JsonData)playRecord;

            string text = null;
            string errorText = null;
            foreach (var www in PostTextFromWww(
                BaseUrl + path, true, args,
                throwIfCancelRequested, reportProgress,
                x => text = x, x => errorText = x))
            {
                yield return www;
            }

            if (error == null)
            {
                error = ErrorHandler;
            }

            if (errorText != null)
            {
                error.Invoke(RESTART, -1,
                    DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty),
                    null);
            }
            else
            {
                // IsSuccess is read as a nullable bool, unlike RejectGuildRequest's non-nullable
                // Success. The reward and the character each come from their own Create factory.
                ParseResponse("SaveHolePlayRecord", text,
                    jsonData => new SaveHolePlayRecordResponse()
                    {
                        IsSuccess = (bool?)jsonData.GetValueOrDefault("isSuccess"),
                        RewardInfo = ReplayBattleRewardInfo.Create(jsonData.GetValueOrDefault("rewardInfo")),
                        CharacterInfo = CharacterInfo.Create(jsonData.GetValueOrDefault("characterInfo"))
                    },
                    success, error);
            }
        }

        /// <summary>
        /// Convenience overload forwarding tutorialStep with null handlers.
        /// </summary>
        public System.Collections.IEnumerator SaveTutorialProgress(int tutorialStep, Action<SaveTutorialProgressResponse> success)
        {
            return SaveTutorialProgress(tutorialStep, success, null, null, null);
        }

        /// <summary>
        /// Posts the tutorial step number to the tutorial save endpoint. No character or user id is
        /// sent in the body.
        /// </summary>
        public System.Collections.IEnumerator SaveTutorialProgress(int tutorialStep, Action<SaveTutorialProgressResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            const string path = "/tutorial/save";

            JsonData args = new JsonData();
            args["tutorialStep"] = (JsonData)tutorialStep;

            string text = null;
            string errorText = null;
            foreach (var www in PostTextFromWww(
                BaseUrl + path, true, args,
                throwIfCancelRequested, reportProgress,
                x => text = x, x => errorText = x))
            {
                yield return www;
            }

            if (error == null)
            {
                error = ErrorHandler;
            }

            if (errorText != null)
            {
                error.Invoke(RESTART, -1,
                    DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty),
                    null);
            }
            else
            {
                // tutorialStep is read back from the reply with an int cast, so it must arrive as
                // a JSON integer.
                ParseResponse("SaveTutorialProgress", text,
                    jsonData => new SaveTutorialProgressResponse()
                    {
                        TutorialStep = (int)jsonData.GetValueOrDefault("tutorialStep")
                    },
                    success, error);
            }
        }

        /// <summary>
        /// Convenience overload forwarding characterId and the search name with null handlers.
        /// </summary>
        public System.Collections.IEnumerator SearchGuild(int characterId, string name, Action<SearchGuildResponse> success)
        {
            return SearchGuild(characterId, name, success, null, null, null);
        }

        /// <summary>
        /// Posts characterId and a name string to the guild search endpoint. The guilds array is
        /// mapped through GuildInfo.CreateList.
        /// </summary>
        public System.Collections.IEnumerator SearchGuild(int characterId, string name, Action<SearchGuildResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            const string path = "/guild/search";

            JsonData args = new JsonData();
            args["characterId"] = (JsonData)characterId;
            // The name goes in as a JSON string through LitJson's string conversion, so quotes or
            // special characters are escaped rather than breaking the body.
            args["name"] = (JsonData)name;

            string text = null;
            string errorText = null;
            foreach (var www in PostTextFromWww(
                BaseUrl + path, true, args,
                throwIfCancelRequested, reportProgress,
                x => text = x, x => errorText = x))
            {
                yield return www;
            }

            if (error == null)
            {
                error = ErrorHandler;
            }

            if (errorText != null)
            {
                error.Invoke(RESTART, -1,
                    DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty),
                    null);
            }
            else
            {
                ParseResponse("SearchGuild", text,
                    jsonData => new SearchGuildResponse()
                    {
                        Guilds = GuildInfo.CreateList(jsonData.GetValueOrDefault("guilds"))
                    },
                    success, error);
            }
        }

        /// <summary>
        /// Convenience overload forwarding characterId with null handlers.
        /// </summary>
        public System.Collections.IEnumerator SelectCharacter(int characterId, Action<SelectCharacterResponse> success)
        {
            return SelectCharacter(characterId, success, null, null, null);
        }

        /// <summary>
        /// Posts characterId to the character select endpoint. The reply's characterId field is
        /// read as an int.
        /// </summary>
        public System.Collections.IEnumerator SelectCharacter(int characterId, Action<SelectCharacterResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            const string path = "/characters/select";

            JsonData args = new JsonData();
            args["characterId"] = (JsonData)characterId;

            string text = null;
            string errorText = null;
            foreach (var www in PostTextFromWww(
                BaseUrl + path, true, args,
                throwIfCancelRequested, reportProgress,
                x => text = x, x => errorText = x))
            {
                yield return www;
            }

            if (error == null)
            {
                error = ErrorHandler;
            }

            if (errorText != null)
            {
                error.Invoke(RESTART, -1,
                    DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty),
                    null);
            }
            else
            {
                ParseResponse("SelectCharacter", text,
                    jsonData => new SelectCharacterResponse()
                    {
                        CharacterId = (int)jsonData.GetValueOrDefault("characterId")
                    },
                    success, error);
            }
        }

        /// <summary>
        /// Convenience overload forwarding characterId and the item list with null handlers.
        /// </summary>
        public System.Collections.IEnumerator SellCharacterEquipment(int characterId, List<int> characterItemList, Action<SellCharacterEquipmentResponse> success)
        {
            return SellCharacterEquipment(characterId, characterItemList, success, null, null, null);
        }

        /// <summary>
        /// Posts characterId and a list of character item ids to the equipment sell endpoint.
        /// Several items can go in one request.
        /// </summary>
        public System.Collections.IEnumerator SellCharacterEquipment(int characterId, List<int> characterItemList, Action<SellCharacterEquipmentResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            const string path = "/equipment/sell";

            JsonData args = new JsonData();
            args["characterId"] = (JsonData)characterId;
            // Like presentIds in ReceivePresentItem, the list is converted with ToJson because
            // JsonData cannot take a List<int> directly.
            args["characterItemList"] = ToJson(characterItemList);

            string text = null;
            string errorText = null;
            foreach (var www in PostTextFromWww(
                BaseUrl + path, true, args,
                throwIfCancelRequested, reportProgress,
                x => text = x, x => errorText = x))
            {
                yield return www;
            }

            if (error == null)
            {
                error = ErrorHandler;
            }

            if (errorText != null)
            {
                error.Invoke(RESTART, -1,
                    DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty),
                    null);
            }
            else
            {
                // Price is cast to string here, while SellCharacterItem casts price to int. With
                // LitJson's explicit string conversion, this field must arrive as a JSON string or
                // the cast throws InvalidCastException.
                ParseResponse("SellCharacterEquipment", text,
                    jsonData => new SellCharacterEquipmentResponse()
                    {
                        Price = (string)jsonData.GetValueOrDefault("price"),
                        CharacterEquipmentInfo = CharacterEquipmentInfo.Create(jsonData.GetValueOrDefault("characterEquipmentInfo"))
                    },
                    success, error);
            }
        }

        /// <summary>
        /// Convenience overload forwarding all three item arguments unchanged with null handlers.
        /// </summary>
        public System.Collections.IEnumerator SellCharacterItem(int characterId, int characterItemId, int amount, Action<SellCharacterItemResponse> success)
        {
            return SellCharacterItem(characterId, characterItemId, amount, success, null, null, null);
        }

        /// <summary>
        /// Posts characterId, characterItemId and amount to the inventory sell endpoint. The item
        /// is keyed by characterItemId, not by master item code.
        /// </summary>
        public System.Collections.IEnumerator SellCharacterItem(int characterId, int characterItemId, int amount, Action<SellCharacterItemResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            const string path = "/inventory/sell";

            JsonData args = new JsonData();
            args["characterId"] = (JsonData)characterId;
            args["characterItemId"] = (JsonData)characterItemId;
            args["amount"] = (JsonData)amount;

            string text = null;
            string errorText = null;
            foreach (var www in PostTextFromWww(
                BaseUrl + path, true, args,
                throwIfCancelRequested, reportProgress,
                x => text = x, x => errorText = x))
            {
                yield return www;
            }

            if (error == null)
            {
                error = ErrorHandler;
            }

            if (errorText != null)
            {
                error.Invoke(RESTART, -1,
                    DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty),
                    null);
            }
            else
            {
                // Price must be a JSON integer here, in contrast to the string price in
                // SellCharacterEquipment.
                ParseResponse("SellCharacterItem", text,
                    jsonData => new SellCharacterItemResponse()
                    {
                        Price = (int)jsonData.GetValueOrDefault("price")
                    },
                    success, error);
            }
        }

        /// <summary>
        /// Convenience overload forwarding key and value with null handlers.
        /// </summary>
        public System.Collections.IEnumerator SetUserFlag(string key, string value, Action<SetUserFlagResponse> success)
        {
            return SetUserFlag(key, value, success, null, null, null);
        }

        /// <summary>
        /// Posts a key and value, both strings, to the user flag endpoint. The reply is mapped to a
        /// list through UserFlagInfo.CreateList rather than to a single flag.
        /// </summary>
        public System.Collections.IEnumerator SetUserFlag(string key, string value, Action<SetUserFlagResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            const string path = "/users/set_flag";

            JsonData args = new JsonData();
            args["key"] = (JsonData)key;
            args["value"] = (JsonData)value;

            string text = null;
            string errorText = null;
            foreach (var www in PostTextFromWww(
                BaseUrl + path, true, args,
                throwIfCancelRequested, reportProgress,
                x => text = x, x => errorText = x))
            {
                yield return www;
            }

            if (error == null)
            {
                error = ErrorHandler;
            }

            if (errorText != null)
            {
                error.Invoke(RESTART, -1,
                    DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty),
                    null);
            }
            else
            {
                ParseResponse("SetUserFlag", text,
                    jsonData => new SetUserFlagResponse()
                    {
                        UserFlags = UserFlagInfo.CreateList(jsonData.GetValueOrDefault("userFlags"))
                    },
                    success, error);
            }
        }

        /// <summary>
        /// Convenience overload forwarding deviceUniqueId and snsId with null handlers.
        /// </summary>
        public System.Collections.IEnumerator SnsActivate(string deviceUniqueId, string snsId, Action<SnsActivateResponse> success)
        {
            return SnsActivate(deviceUniqueId, snsId, success, null, null, null);
        }

        /// <summary>
        /// Posts deviceUniqueId and snsId to the SNS activate endpoint. The status field comes back
        /// as a string.
        /// </summary>
        public System.Collections.IEnumerator SnsActivate(string deviceUniqueId, string snsId, Action<SnsActivateResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            const string path = "/sns/activate";

            JsonData args = new JsonData();
            args["deviceUniqueId"] = (JsonData)deviceUniqueId;
            args["snsId"] = (JsonData)snsId;

            string text = null;
            string errorText = null;
            foreach (var www in PostTextFromWww(
                BaseUrl + path, true, args,
                throwIfCancelRequested, reportProgress,
                x => text = x, x => errorText = x))
            {
                yield return www;
            }

            if (error == null)
            {
                error = ErrorHandler;
            }

            if (errorText != null)
            {
                error.Invoke(RESTART, -1,
                    DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty),
                    null);
            }
            else
            {
                // Status is kept as a raw string; this code gives it no meaning, so callers
                // compare it against the values the server sends.
                ParseResponse("SnsActivate", text,
                    jsonData => new SnsActivateResponse()
                    {
                        Status = (string)jsonData.GetValueOrDefault("status")
                    },
                    success, error);
            }
        }

        /// <summary>
        /// Convenience overload forwarding deviceUniqueId and snsId with null handlers.
        /// </summary>
        public System.Collections.IEnumerator SnsLogin(string deviceUniqueId, string snsId, Action<SnsLoginResponse> success)
        {
            return SnsLogin(deviceUniqueId, snsId, success, null, null, null);
        }

        /// <summary>
        /// Sends the same two-field body as SnsActivate, but to the SNS login endpoint, and maps
        /// the reply the same way into a status string.
        /// </summary>
        public System.Collections.IEnumerator SnsLogin(string deviceUniqueId, string snsId, Action<SnsLoginResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            const string path = "/sns/login";

            JsonData args = new JsonData();
            args["deviceUniqueId"] = (JsonData)deviceUniqueId;
            args["snsId"] = (JsonData)snsId;

            string text = null;
            string errorText = null;
            foreach (var www in PostTextFromWww(
                BaseUrl + path, true, args,
                throwIfCancelRequested, reportProgress,
                x => text = x, x => errorText = x))
            {
                yield return www;
            }

            if (error == null)
            {
                error = ErrorHandler;
            }

            if (errorText != null)
            {
                error.Invoke(RESTART, -1,
                    DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty),
                    null);
            }
            else
            {
                ParseResponse("SnsLogin", text,
                    jsonData => new SnsLoginResponse()
                    {
                        Status = (string)jsonData.GetValueOrDefault("status")
                    },
                    success, error);
            }
        }

        /// <summary>
        /// Forwards characterId and masterHoleCode to the full StartHole overload with null error,
        /// cancellation and progress arguments.
        /// </summary>
        public System.Collections.IEnumerator StartHole(int characterId, int masterHoleCode, Action<StartHoleResponse> success)
        {
            return StartHole(characterId, masterHoleCode, success, null, null, null);
        }
        #endregion
    }
}
