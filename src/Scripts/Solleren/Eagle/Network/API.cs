/*
 * Wraps a set of game-server endpoints as Unity-style coroutines on the partial API class, one
 * pair of overloads per call. A short overload forwards to a longer one with no error handler, no
 * cancellation check and no progress reporter. The longer overload builds a JsonData body from its
 * arguments, steps through PostTextFromWww and yields its items so the caller's coroutine drives
 * the request, then either reports a transport error or hands the response text to ParseResponse.
 * The lambda handed to ParseResponse maps response JSON keys onto the typed response object.
 */
using System.Collections.Generic;
using System.Collections;
using LitJson;

namespace Solleren.Eagle.Network
{
    public partial class API : APIInterface
    {
        // FinishHole
        public IEnumerator FinishHole( int characterId, string sessionKey, int strokeCount, int playPoints, System.Action<FinishHoleResponse> success )
        {
            // Forwards with error, throwIfCancelRequested and reportProgress all null, so a
            // failure goes to the shared ErrorHandler that the full overload falls back to.
            return FinishHole( characterId, sessionKey, strokeCount, playPoints, success, null, null, null );
        }

        /// <summary>
        /// Must be run as a coroutine, because nothing is sent until the returned enumerator is
        /// stepped. Success is reached only through ParseResponse, after the request has finished
        /// without error text.
        /// </summary>
        public IEnumerator FinishHole( int characterId, string sessionKey, int strokeCount, int playPoints, System.Action<FinishHoleResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress )
        {
            // Relative route, joined to BaseUrl when posting, so the same method targets whatever
            // server BaseUrl points at.
            string path = "/holes/finish" ;
            // Each indexer assignment below adds a field to the JSON body under that exact key.
            // Changing a key string changes what is sent to the server.
            JsonData args = new JsonData();
            args[ "characterId" ] = characterId ;
            args[ "sessionKey" ] = sessionKey ;
            args[ "strokeCount" ] = strokeCount ;
            args[ "playPoints" ] = playPoints ;
            // text and errorText are filled only by the two callbacks given to PostTextFromWww. If
            // neither callback runs, text is still null when it is passed to ParseResponse.
            string text = null ;
            string errorText = null ;
            // Re-yields every item of the inner enumerator so the outer coroutine waits exactly as
            // long as the request. The lines after this loop run only once it is exhausted, so
            // reading text or errorText earlier would see null.
            foreach( var _ in PostTextFromWww(BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, (_) => {text = _;}, (_) => {errorText = _;}) ){ yield return _;}
            // The fallback to ErrorHandler comes after the request, so both the transport-error
            // branch and ParseResponse get a non-null handler whenever ErrorHandler itself is set.
            if( error == null ){ error = ErrorHandler;}
            // Only a non-null errorText counts as a transport failure here. Problems in the
            // response body are left to ParseResponse.
            if( errorText != null )
            {
                // The handler gets RESTART, -1 and a message. In a release build the message is
                // DefaultErrorMessage alone. In a debug build, a call with characterId 5 gets
                // DefaultErrorMessage, a newline, BaseUrl + "/holes/finish", a space, the JSON
                // body such as {"characterId":5,...}, a newline and errorText. The body shown
                // there includes the sessionKey value.
                error( RESTART, -1, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
                // Ends the coroutine so ParseResponse and success are skipped after an error has
                // been reported.
                yield break;
            }
            // The first argument is a label naming this call. The lambda builds FinishHoleResponse
            // from the parsed JSON. Fields cast to int have no null state, while the int? and
            // bool? fields leave room for a missing value.
            ParseResponse<FinishHoleResponse>( "FinishHole" , text , (jsonData) => new FinishHoleResponse
            {
                UnlockedHoleIds = new System.Func<List<int?>>( () => { if( jsonData.ContainsKey( "unlockedHoleIds" ) ){ return JsonMapper.ToObject<List<int?>>( jsonData[ "unlockedHoleIds" ].ToJson() ); } else { return null; } } ).Invoke(),
                NextCharacterHoleInfo = CharacterHoleInfo.Create( jsonData.GetValueOrDefault( "nextCharacterHoleInfo") ),
                RewardGold = (int)jsonData.GetValueOrDefault( "rewardGold") ,
                RewardExperience = (int)jsonData.GetValueOrDefault( "rewardExperience") ,
                RewardGachaPoints = (int)jsonData.GetValueOrDefault( "rewardGachaPoints") ,
                RewardItem = CharacterItemInfo.Create( jsonData.GetValueOrDefault( "rewardItem") ),
                RewardItemIsPresent = (bool?)jsonData.GetValueOrDefault( "rewardItemIsPresent") ,
                MedalBonuses = MedalBonus.CreateList( jsonData.GetValueOrDefault( "medalBonuses") ),
                CharacterInfo = CharacterInfo.Create( jsonData.GetValueOrDefault( "characterInfo") ),
                TeamEventPp = (int?)jsonData.GetValueOrDefault( "teamEventPp") ,
                TeamEventTep = (int?)jsonData.GetValueOrDefault( "teamEventTep") ,
                TeamEventPpCoefficient = (int?)jsonData.GetValueOrDefault( "teamEventPpCoefficient") ,
            }, success, error);
        }

        // FinishNightmareStage
        public IEnumerator FinishNightmareStage( int characterId, string sessionKey, int strokeCount, int playPoint, string holeRecords, System.Action<FinishNightmareStageResponse> success )
        {
            // Same forwarding pattern: no error handler, cancellation check or progress reporter.
            return FinishNightmareStage( characterId, sessionKey, strokeCount, playPoint, holeRecords, success, null, null, null );
        }

        /// <summary>
        /// Same request flow as FinishHole, with a different route and body. holeRecords is sent as
        /// a plain string, so any structure inside it is up to the caller to encode.
        /// </summary>
        public IEnumerator FinishNightmareStage( int characterId, string sessionKey, int strokeCount, int playPoint, string holeRecords, System.Action<FinishNightmareStageResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress )
        {
            // The body key here is playPoint in the singular, unlike the playPoints key used by
            // FinishHole. Each key must match what its own route expects.
            string path = "/nightmare/finish" ;
            JsonData args = new JsonData();
            args[ "characterId" ] = characterId ;
            args[ "sessionKey" ] = sessionKey ;
            args[ "strokeCount" ] = strokeCount ;
            args[ "playPoint" ] = playPoint ;
            args[ "holeRecords" ] = holeRecords ;
            string text = null ;
            string errorText = null ;
            // Cancellation and progress callbacks go straight through to PostTextFromWww. This
            // method does not call them itself.
            foreach( var _ in PostTextFromWww(BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, (_) => {text = _;}, (_) => {errorText = _;}) ){ yield return _;}
            if( error == null ){ error = ErrorHandler;}
            if( errorText != null )
            {
                error( RESTART, -1, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
                yield break;
            }
            // All four response fields are either built by a Create factory or cast to a nullable
            // type. None uses the non-nullable int casts seen in FinishHole.
            ParseResponse<FinishNightmareStageResponse>( "FinishNightmareStage" , text , (jsonData) => new FinishNightmareStageResponse
            {
                CharacterInfo = CharacterInfo.Create( jsonData.GetValueOrDefault( "characterInfo") ),
                UserInfo = UserInfo.Create( jsonData.GetValueOrDefault( "userInfo") ),
                InitialReward = (bool?)jsonData.GetValueOrDefault( "initialReward") ,
                BestStrokeCount = (int?)jsonData.GetValueOrDefault( "bestStrokeCount") ,
            }, success, error);
        }

        // FinishTrialEventStage
        public IEnumerator FinishTrialEventStage( int characterId, int trialEventCode, string sessionKey, bool result, int trophyCount, int playPoint, int clearTime, System.Action<FinishTrialEventStageResponse> success )
        {
            // Forwards to the full overload with error, throwIfCancelRequested and reportProgress
            // set to null.
            return FinishTrialEventStage( characterId, trialEventCode, sessionKey, result, trophyCount, playPoint, clearTime, success, null, null, null );
        }

        /// <summary>
        /// Like FinishTrialStage but with an added trialEventCode and a different route.
        /// </summary>
        public IEnumerator FinishTrialEventStage( int characterId, int trialEventCode, string sessionKey, bool result, int trophyCount, int playPoint, int clearTime, System.Action<FinishTrialEventStageResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress )
        {
            string path = "/trial_event/finish" ;
            JsonData args = new JsonData();
            args[ "characterId" ] = characterId ;
            args[ "trialEventCode" ] = trialEventCode ;
            args[ "sessionKey" ] = sessionKey ;
            // result goes into the body as a JSON boolean, next to the numeric trophyCount,
            // playPoint and clearTime.
            args[ "result" ] = result ;
            args[ "trophyCount" ] = trophyCount ;
            args[ "playPoint" ] = playPoint ;
            args[ "clearTime" ] = clearTime ;
            string text = null ;
            string errorText = null ;
            // Same coroutine delegation as above. The outer method yields exactly the items
            // produced by PostTextFromWww.
            foreach( var _ in PostTextFromWww(BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, (_) => {text = _;}, (_) => {errorText = _;}) ){ yield return _;}
            if( error == null ){ error = ErrorHandler;}
            if( errorText != null )
            {
                error( RESTART, -1, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
                yield break;
            }
            // RewardItems is built with CreateList, unlike the single RewardItem that FinishHole
            // builds with Create. There is no UnlockedHoleIds here, unlike FinishTrialStage.
            ParseResponse<FinishTrialEventStageResponse>( "FinishTrialEventStage" , text , (jsonData) => new FinishTrialEventStageResponse
            {
                RewardGold = (int)jsonData.GetValueOrDefault( "rewardGold") ,
                RewardExperience = (int)jsonData.GetValueOrDefault( "rewardExperience") ,
                RewardGachaPoints = (int)jsonData.GetValueOrDefault( "rewardGachaPoints") ,
                RewardItems = CharacterItemInfo.CreateList( jsonData.GetValueOrDefault( "rewardItems") ),
                CharacterInfo = CharacterInfo.Create( jsonData.GetValueOrDefault( "characterInfo") ),
                UserInfo = UserInfo.Create( jsonData.GetValueOrDefault( "userInfo") ),
            }, success, error);
        }

        // FinishTrialStage
        public IEnumerator FinishTrialStage( int characterId, string sessionKey, bool result, int trophyCount, int playPoint, int clearTime, System.Action<FinishTrialStageResponse> success )
        {
            // Forwards to the full overload with error, throwIfCancelRequested and reportProgress
            // set to null.
            return FinishTrialStage( characterId, sessionKey, result, trophyCount, playPoint, clearTime, success, null, null, null );
        }

        /// <summary>
        /// Same flow as FinishTrialEventStage, without trialEventCode. Its response adds
        /// UnlockedHoleIds.
        /// </summary>
        public IEnumerator FinishTrialStage( int characterId, string sessionKey, bool result, int trophyCount, int playPoint, int clearTime, System.Action<FinishTrialStageResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress )
        {
            // Route differs from FinishTrialEventStage only by the trial_event segment, so the two
            // are easy to swap by mistake.
            string path = "/trial/finish" ;
            JsonData args = new JsonData();
            args[ "characterId" ] = characterId ;
            args[ "sessionKey" ] = sessionKey ;
            args[ "result" ] = result ;
            args[ "trophyCount" ] = trophyCount ;
            args[ "playPoint" ] = playPoint ;
            args[ "clearTime" ] = clearTime ;
            string text = null ;
            string errorText = null ;
            foreach( var _ in PostTextFromWww(BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, (_) => {text = _;}, (_) => {errorText = _;}) ){ yield return _;}
            if( error == null ){ error = ErrorHandler;}
            if( errorText != null )
            {
                error( RESTART, -1, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
                yield break;
            }
            // UnlockedHoleIds uses an explicit ContainsKey check. A missing key gives null, not an
            // empty list. A present value is turned back into JSON text and deserialized by
            // JsonMapper, so [3,7] becomes a list holding 3 and 7.
            ParseResponse<FinishTrialStageResponse>( "FinishTrialStage" , text , (jsonData) => new FinishTrialStageResponse
            {
                UnlockedHoleIds = new System.Func<List<int?>>( () => { if( jsonData.ContainsKey( "unlockedHoleIds" ) ){ return JsonMapper.ToObject<List<int?>>( jsonData[ "unlockedHoleIds" ].ToJson() ); } else { return null; } } ).Invoke(),
                RewardGold = (int)jsonData.GetValueOrDefault( "rewardGold") ,
                RewardExperience = (int)jsonData.GetValueOrDefault( "rewardExperience") ,
                RewardGachaPoints = (int)jsonData.GetValueOrDefault( "rewardGachaPoints") ,
                RewardItems = CharacterItemInfo.CreateList( jsonData.GetValueOrDefault( "rewardItems") ),
                CharacterInfo = CharacterInfo.Create( jsonData.GetValueOrDefault( "characterInfo") ),
                UserInfo = UserInfo.Create( jsonData.GetValueOrDefault( "userInfo") ),
            }, success, error);
        }

        // GachaExecute
        public IEnumerator GachaExecute( int characterId, int gachaCode, int gachaDrawTypeCode, System.Action<GachaExecuteResponse> success )
        {
            // Forwards to the full overload with error, throwIfCancelRequested and reportProgress
            // set to null.
            return GachaExecute( characterId, gachaCode, gachaDrawTypeCode, success, null, null, null );
        }

        /// <summary>
        /// Body carries characterId, gachaCode and gachaDrawTypeCode. The response exposes only the
        /// item list built from itemList.
        /// </summary>
        public IEnumerator GachaExecute( int characterId, int gachaCode, int gachaDrawTypeCode, System.Action<GachaExecuteResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress )
        {
            string path = "/gacha/execute" ;
            JsonData args = new JsonData();
            args[ "characterId" ] = characterId ;
            args[ "gachaCode" ] = gachaCode ;
            args[ "gachaDrawTypeCode" ] = gachaDrawTypeCode ;
            string text = null ;
            string errorText = null ;
            // Same delegation loop. The error handler is not passed in, so any error text comes
            // back only through the errorText callback.
            foreach( var _ in PostTextFromWww(BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, (_) => {text = _;}, (_) => {errorText = _;}) ){ yield return _;}
            if( error == null ){ error = ErrorHandler;}
            if( errorText != null )
            {
                error( RESTART, -1, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
                yield break;
            }
            // ItemList is whatever CharacterItemInfo.CreateList returns for the itemList value.
            // Its handling of an absent key is decided there.
            ParseResponse<GachaExecuteResponse>( "GachaExecute" , text , (jsonData) => new GachaExecuteResponse
            {
                ItemList = CharacterItemInfo.CreateList( jsonData.GetValueOrDefault( "itemList") ),
            }, success, error);
        }

        // GameLogin
        public IEnumerator GameLogin( string deviceUniqueId, string snsId, System.Action<GameLoginResponse> success )
        {
            // Forwards to the full overload with error, throwIfCancelRequested and reportProgress
            // set to null.
            return GameLogin( deviceUniqueId, snsId, success, null, null, null );
        }

        /// <summary>
        /// Sends a device identifier and an SNS id and reads back a single loginId string.
        /// </summary>
        public IEnumerator GameLogin( string deviceUniqueId, string snsId, System.Action<GameLoginResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress )
        {
            string path = "/sns/gamelogin" ;
            JsonData args = new JsonData();
            // Both string arguments are stored as given. A null string becomes a JSON value in the
            // body, not a skipped key.
            args[ "deviceUniqueId" ] = deviceUniqueId ;
            args[ "snsId" ] = snsId ;
            string text = null ;
            string errorText = null ;
            foreach( var _ in PostTextFromWww(BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, (_) => {text = _;}, (_) => {errorText = _;}) ){ yield return _;}
            if( error == null ){ error = ErrorHandler;}
            if( errorText != null )
            {
                error( RESTART, -1, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
                yield break;
            }
            // LoginId is a reference-type cast, so it can hold null if the value resolves to null.
            ParseResponse<GameLoginResponse>( "GameLogin" , text , (jsonData) => new GameLoginResponse
            {
                LoginId = (string)jsonData.GetValueOrDefault( "loginId") ,
            }, success, error);
        }

        // GetAchievement
        public IEnumerator GetAchievement( int userId, int characterId, System.Action<GetAchievementResponse> success )
        {
            // Forwards to the full overload with error, throwIfCancelRequested and reportProgress
            // set to null.
            return GetAchievement( userId, characterId, success, null, null, null );
        }

        /// <summary>
        /// Unlike most calls here, the body carries both userId and characterId.
        /// </summary>
        public IEnumerator GetAchievement( int userId, int characterId, System.Action<GetAchievementResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress )
        {
            string path = "/achievement/get_achievement" ;
            JsonData args = new JsonData();
            args[ "userId" ] = userId ;
            args[ "characterId" ] = characterId ;
            string text = null ;
            string errorText = null ;
            foreach( var _ in PostTextFromWww(BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, (_) => {text = _;}, (_) => {errorText = _;}) ){ yield return _;}
            if( error == null ){ error = ErrorHandler;}
            if( errorText != null )
            {
                error( RESTART, -1, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
                yield break;
            }
            // UserAchievementKeys comes back as one string. Splitting or decoding it is left to
            // the caller.
            ParseResponse<GetAchievementResponse>( "GetAchievement" , text , (jsonData) => new GetAchievementResponse
            {
                UserAchievementKeys = (string)jsonData.GetValueOrDefault( "userAchievementKeys") ,
            }, success, error);
        }

        // GetAllItems
        public IEnumerator GetAllItems( int characterId, System.Action<GetAllItemsResponse> success )
        {
            // Forwards to the full overload with error, throwIfCancelRequested and reportProgress
            // set to null.
            return GetAllItems( characterId, success, null, null, null );
        }

        /// <summary>
        /// Sends only characterId. The response carries just a success flag, not item data.
        /// </summary>
        public IEnumerator GetAllItems( int characterId, System.Action<GetAllItemsResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress )
        {
            string path = "/inventory/all_items" ;
            JsonData args = new JsonData();
            args[ "characterId" ] = characterId ;
            string text = null ;
            string errorText = null ;
            foreach( var _ in PostTextFromWww(BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, (_) => {text = _;}, (_) => {errorText = _;}) ){ yield return _;}
            if( error == null ){ error = ErrorHandler;}
            if( errorText != null )
            {
                error( RESTART, -1, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
                yield break;
            }
            // Success uses a non-nullable bool cast, so the response has no way to represent an
            // absent success key.
            ParseResponse<GetAllItemsResponse>( "GetAllItems" , text , (jsonData) => new GetAllItemsResponse
            {
                Success = (bool)jsonData.GetValueOrDefault( "success") ,
            }, success, error);
        }

        // GetCharacterInfo
        public IEnumerator GetCharacterInfo( int characterId, System.Action<GetCharacterInfoResponse> success )
        {
            // Forwards to the full overload with error, throwIfCancelRequested and reportProgress
            // set to null.
            return GetCharacterInfo( characterId, success, null, null, null );
        }

        /// <summary>
        /// Fetches one character's info by id. The CharacterInfo.Create factory is the same one the
        /// Finish calls use for their characterInfo field.
        /// </summary>
        public IEnumerator GetCharacterInfo( int characterId, System.Action<GetCharacterInfoResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress )
        {
            string path = "/characters/get" ;
            JsonData args = new JsonData();
            args[ "characterId" ] = characterId ;
            string text = null ;
            string errorText = null ;
            foreach( var _ in PostTextFromWww(BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, (_) => {text = _;}, (_) => {errorText = _;}) ){ yield return _;}
            if( error == null ){ error = ErrorHandler;}
            if( errorText != null )
            {
                error( RESTART, -1, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
                yield break;
            }
            // Sole response field, built by the same factory used for characterInfo in the Finish
            // responses.
            ParseResponse<GetCharacterInfoResponse>( "GetCharacterInfo" , text , (jsonData) => new GetCharacterInfoResponse
            {
                CharacterInfo = CharacterInfo.Create( jsonData.GetValueOrDefault( "characterInfo") ),
            }, success, error);
        }

        // GetCharacterTrialProgress
        public IEnumerator GetCharacterTrialProgress( int characterId, System.Action<GetCharacterTrialProgressResponse> success )
        {
            // Forwards to the full overload with error, throwIfCancelRequested and reportProgress
            // set to null.
            return GetCharacterTrialProgress( characterId, success, null, null, null );
        }

        /// <summary>
        /// Reads a character's trial stage logs as a list built by
        /// CharacterTrialStageLogInfo.CreateList.
        /// </summary>
        public IEnumerator GetCharacterTrialProgress( int characterId, System.Action<GetCharacterTrialProgressResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress )
        {
            string path = "/trial/get_character_progress" ;
            JsonData args = new JsonData();
            args[ "characterId" ] = characterId ;
            string text = null ;
            string errorText = null ;
            foreach( var _ in PostTextFromWww(BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, (_) => {text = _;}, (_) => {errorText = _;}) ){ yield return _;}
            if( error == null ){ error = ErrorHandler;}
            if( errorText != null )
            {
                error( RESTART, -1, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
                yield break;
            }
            // The stages key is also read, with the same factory, by the two guild trial-event
            // calls below.
            ParseResponse<GetCharacterTrialProgressResponse>( "GetCharacterTrialProgress" , text , (jsonData) => new GetCharacterTrialProgressResponse
            {
                Stages = CharacterTrialStageLogInfo.CreateList( jsonData.GetValueOrDefault( "stages") ),
            }, success, error);
        }

        // GetDistributionSerialCode
        public IEnumerator GetDistributionSerialCode( int characterId, int distributionCode, System.Action<GetDistributionSerialCodeResponse> success )
        {
            // Forwards to the full overload with error, throwIfCancelRequested and reportProgress
            // set to null.
            return GetDistributionSerialCode( characterId, distributionCode, success, null, null, null );
        }

        /// <summary>
        /// Sends characterId and distributionCode and reads back a single serialCode string.
        /// </summary>
        public IEnumerator GetDistributionSerialCode( int characterId, int distributionCode, System.Action<GetDistributionSerialCodeResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress )
        {
            string path = "/distribution_serial_code/get" ;
            JsonData args = new JsonData();
            args[ "characterId" ] = characterId ;
            args[ "distributionCode" ] = distributionCode ;
            string text = null ;
            string errorText = null ;
            foreach( var _ in PostTextFromWww(BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, (_) => {text = _;}, (_) => {errorText = _;}) ){ yield return _;}
            if( error == null ){ error = ErrorHandler;}
            if( errorText != null )
            {
                error( RESTART, -1, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
                yield break;
            }
            // SerialCode is a reference-type cast, so it can hold null if the value resolves to
            // null.
            ParseResponse<GetDistributionSerialCodeResponse>( "GetDistributionSerialCode" , text , (jsonData) => new GetDistributionSerialCodeResponse
            {
                SerialCode = (string)jsonData.GetValueOrDefault( "serialCode") ,
            }, success, error);
        }

        // GetEventLogs
        public IEnumerator GetEventLogs( int characterId, System.Action<GetEventLogsResponse> success )
        {
            // Forwards to the full overload with error, throwIfCancelRequested and reportProgress
            // set to null.
            return GetEventLogs( characterId, success, null, null, null );
        }

        /// <summary>
        /// Reads a character's event score logs from the profile route.
        /// </summary>
        public IEnumerator GetEventLogs( int characterId, System.Action<GetEventLogsResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress )
        {
            string path = "/profile/get_event_logs" ;
            JsonData args = new JsonData();
            args[ "characterId" ] = characterId ;
            string text = null ;
            string errorText = null ;
            foreach( var _ in PostTextFromWww(BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, (_) => {text = _;}, (_) => {errorText = _;}) ){ yield return _;}
            if( error == null ){ error = ErrorHandler;}
            if( errorText != null )
            {
                error( RESTART, -1, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
                yield break;
            }
            // Logs is built by AllEventScoreLogInfo.CreateList from the logs value.
            ParseResponse<GetEventLogsResponse>( "GetEventLogs" , text , (jsonData) => new GetEventLogsResponse
            {
                Logs = AllEventScoreLogInfo.CreateList( jsonData.GetValueOrDefault( "logs") ),
            }, success, error);
        }

        // GetGuildInfo
        public IEnumerator GetGuildInfo( int guildId, System.Action<GetGuildInfoResponse> success )
        {
            // Forwards to the full overload with error, throwIfCancelRequested and reportProgress
            // set to null.
            return GetGuildInfo( guildId, success, null, null, null );
        }

        /// <summary>
        /// Keyed by guildId alone, not characterId, unlike most calls in this class.
        /// </summary>
        public IEnumerator GetGuildInfo( int guildId, System.Action<GetGuildInfoResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress )
        {
            string path = "/guild/get" ;
            JsonData args = new JsonData();
            args[ "guildId" ] = guildId ;
            string text = null ;
            string errorText = null ;
            foreach( var _ in PostTextFromWww(BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, (_) => {text = _;}, (_) => {errorText = _;}) ){ yield return _;}
            if( error == null ){ error = ErrorHandler;}
            if( errorText != null )
            {
                error( RESTART, -1, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
                yield break;
            }
            // GuildInfo is produced by GuildInfo.Create from the guildInfo value.
            ParseResponse<GetGuildInfoResponse>( "GetGuildInfo" , text , (jsonData) => new GetGuildInfoResponse
            {
                GuildInfo = GuildInfo.Create( jsonData.GetValueOrDefault( "guildInfo") ),
            }, success, error);
        }

        // GetMembersTrialEventProgress
        public IEnumerator GetMembersTrialEventProgress( int guildId, int trialEventCode, System.Action<GetMembersTrialEventProgressResponse> success )
        {
            // Forwards to the full overload with error, throwIfCancelRequested and reportProgress
            // set to null.
            return GetMembersTrialEventProgress( guildId, trialEventCode, success, null, null, null );
        }

        /// <summary>
        /// Takes guildId and trialEventCode and returns parallel member and stage lists.
        /// </summary>
        public IEnumerator GetMembersTrialEventProgress( int guildId, int trialEventCode, System.Action<GetMembersTrialEventProgressResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress )
        {
            string path = "/trial_event/get_members_progress" ;
            JsonData args = new JsonData();
            args[ "guildId" ] = guildId ;
            args[ "trialEventCode" ] = trialEventCode ;
            string text = null ;
            string errorText = null ;
            foreach( var _ in PostTextFromWww(BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, (_) => {text = _;}, (_) => {errorText = _;}) ){ yield return _;}
            if( error == null ){ error = ErrorHandler;}
            if( errorText != null )
            {
                error( RESTART, -1, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
                yield break;
            }
            // Members and Stages come from separate lists. Any pairing between a member and its
            // stages is left to the consumer.
            ParseResponse<GetMembersTrialEventProgressResponse>( "GetMembersTrialEventProgress" , text , (jsonData) => new GetMembersTrialEventProgressResponse
            {
                Members = CharacterInfo.CreateList( jsonData.GetValueOrDefault( "members") ),
                Stages = CharacterTrialStageLogInfo.CreateList( jsonData.GetValueOrDefault( "stages") ),
            }, success, error);
        }

        // GetMembersTrialEventStageLogs
        public IEnumerator GetMembersTrialEventStageLogs( int guildId, int trialEventCode, System.Action<GetMembersTrialEventStageLogsResponse> success )
        {
            // Forwards to the full overload with error, throwIfCancelRequested and reportProgress
            // set to null.
            return GetMembersTrialEventStageLogs( guildId, trialEventCode, success, null, null, null );
        }

        /// <summary>
        /// Same body and response shape as GetMembersTrialEventProgress. Only the route differs:
        /// get_members_stage_logs instead of get_members_progress.
        /// </summary>
        public IEnumerator GetMembersTrialEventStageLogs( int guildId, int trialEventCode, System.Action<GetMembersTrialEventStageLogsResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress )
        {
            string path = "/trial_event/get_members_stage_logs" ;
            JsonData args = new JsonData();
            args[ "guildId" ] = guildId ;
            args[ "trialEventCode" ] = trialEventCode ;
            string text = null ;
            string errorText = null ;
            foreach( var _ in PostTextFromWww(BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, (_) => {text = _;}, (_) => {errorText = _;}) ){ yield return _;}
            if( error == null ){ error = ErrorHandler;}
            if( errorText != null )
            {
                error( RESTART, -1, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
                yield break;
            }
            // Built exactly like GetMembersTrialEventProgressResponse, from members and stages,
            // but into its own response type.
            ParseResponse<GetMembersTrialEventStageLogsResponse>( "GetMembersTrialEventStageLogs" , text , (jsonData) => new GetMembersTrialEventStageLogsResponse
            {
                Members = CharacterInfo.CreateList( jsonData.GetValueOrDefault( "members") ),
                Stages = CharacterTrialStageLogInfo.CreateList( jsonData.GetValueOrDefault( "stages") ),
            }, success, error);
        }

        // GetMembersTrialProgress
        public IEnumerator GetMembersTrialProgress( int guildId, System.Action<GetMembersTrialProgressResponse> success )
        {
            // Passes null for error, throwIfCancelRequested and reportProgress to the overload
            // with the longer parameter list, so failures reach ErrorHandler.
            return GetMembersTrialProgress( guildId, success, null, null, null );
        }
    }
}
