/*
 * Wraps server endpoints as coroutine methods on a partial API class, each pairing a short
 * overload that forwards with a null error handler, cancel check and progress reporter to a long
 * overload that does the work. The long overload builds a LitJson object of arguments and posts it
 * to BaseUrl plus the endpoint path through PostTextFromWww, passing each yielded step up to the
 * caller. It then either reports a transport failure to an error handler with RESTART, or passes
 * the text to ParseResponse with a lambda that maps JSON fields into the typed response. The calls
 * share the base URLs, DefaultErrorMessage and the fallback ErrorHandler. Nothing is sent until
 * the returned enumerator is iterated, for example by Unity's StartCoroutine.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using LitJson;
using UnityEngine;
using Debug = UnityEngine.Debug;

namespace Solleren.Eagle.Network
{
	public partial class API : APIInterface
	{
		/// <summary>
		/// RESTART is the first argument given to the error handler whenever PostTextFromWww
		/// reports error text; the other three are further codes of the same string kind.
		/// </summary>
		public const string RESTART = "RESTART";
		public const string RETENTION = "RETENTION";
		public const string TRANSITION = "TRANSITION";
		public const string RELOAD = "RELOAD";


		/// <summary>
		/// Optional string transform read by Validate; when unset, text passes through unchanged.
		/// </summary>
		public Func<string, string> CustomValidator;

		/// <summary>
		/// The "/v1" suffix is added only here; assigning BaseUrl or BaseSecureUrl later through
		/// their setters replaces the whole value, so the new value must carry its own version
		/// segment.
		/// </summary>
		public API(string baseUrl, string baseSecureUrl)
		{
			// Example: baseUrl "X" gives "X/v1"; with baseSecureUrl null, BaseSecureUrl also
			// becomes "X/v1".
			this.BaseUrl = baseUrl + "/v1";
			this.BaseSecureUrl = (baseSecureUrl ?? baseUrl) + "/v1";
			// Starts empty so that error messages built from it begin with no text unless the
			// caller sets one.
			DefaultErrorMessage = string.Empty;

			// JsonMapper is static, so these int-to-double?, int-to-double and int-to-int?
			// importers apply to every LitJson mapping in the process, not just to this instance,
			// and are registered again on each construction.
			JsonMapper.RegisterImporter((int a) => (double?) a);
			JsonMapper.RegisterImporter((int a) => (double) a);
			JsonMapper.RegisterImporter((int a) => (int?) a);
		}

		/// <summary>
		/// Raised through RaiseResponded with the response JsonData; subscribers are optional.
		/// </summary>
		public event Action<JsonData> Responded;

		public string BaseUrl { get; set; }
		public string BaseSecureUrl { get; set; }

		public RpcLogger Logger { get; set; }

		/// <summary>
		/// Does nothing when no Logger is assigned.
		/// </summary>
		private void Log(string log)
		{
			if (Logger != null)
			{
				Logger.Invoke(log);
			}
		}

		private void RaiseResponded(JsonData jsonData)
		{
			// Copying the delegate to a local first means an unsubscribe on another thread between
			// the null check and the call cannot leave a null to invoke.
			var t = this.Responded;
			if (t != null)
				t(jsonData);
		}

		/// <summary>
		/// Returns CustomValidator's result when one is set, otherwise the input itself.
		/// </summary>
		private string Validate(string source)
		{
			if (CustomValidator != null)
				return CustomValidator(source);
			return source;
		}


		public string SessionToken { get; set; }

		public ResponseHeadersReceived OnResponseHeadersReceived { get; set; }


		/// <summary>
		/// Key-value pairs kept per instance and managed only through AddCommonParameter and
		/// RemoveCommonParameter.
		/// </summary>
		private Dictionary<string, string> commonParameterList = new Dictionary<string, string>();

		public void AddCommonParameter(string key, string value)
		{
			// The indexer inserts or replaces, so adding the same key twice keeps only the last
			// value.
			commonParameterList[key] = value;
		}

		/// <summary>
		/// Returns the value that was removed, or an empty string when the key was absent.
		/// </summary>
		public string RemoveCommonParameter(string key)
		{
			string ret = string.Empty;

			// An absent key and a key stored with an empty value both yield an empty string, so
			// callers cannot tell them apart from the return value; a null key makes ContainsKey
			// throw ArgumentNullException.
			if (commonParameterList.ContainsKey(key))
			{
				ret = commonParameterList[key];
				commonParameterList.Remove(key);
			}

			return ret;
		}


		/// <summary>
		/// Prefix of every transport-failure message; in debug builds the URL, arguments and raw
		/// error text are appended to it.
		/// </summary>
		public string DefaultErrorMessage { get; set; }

		/// <summary>
		/// Used as the handler whenever a call's own error argument is null.
		/// </summary>
		public RpcErrorHandler ErrorHandler { get; set; }

		/**
	 * querystring、またはformの最後に結合するために、デリミタを付与する
	 */

		private string AddQueryDelimiter(string source)
		{
			// Uses string value equality: "" becomes "?", while "a=1" becomes "a=1&"; a null
			// source is not equal to string.Empty and so becomes "&".
			if (source == string.Empty)
			{
				source += "?";
			}
			else
			{
				source += "&";
			}
			return source;
		}


		/// <summary>
		/// Short form: no per-call error handler, so ErrorHandler is used, and no cancel check or
		/// progress reporter.
		/// </summary>
		public IEnumerator CheckVersion(int? os, int version, Action<CheckVersionResponse> success)
		{
			return CheckVersion(os, version, success, null, null, null);
		}


		/// <summary>
		/// Request arguments are os (optional) and version, posted to the non-secure BaseUrl.
		/// </summary>
		public IEnumerator CheckVersion(int? os, int version, Action<CheckVersionResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			// sessions/checkversion
			// バージョン確認し、APIとアセットのURLを返す。

			string path = "/sessions/checkversion";

			// A fresh argument object per call, so the JSON of one request never leaks into
			// another.
			JsonData args = new JsonData();

			if (os.HasValue)
			{
				// The os key is written only when os has a value, so the server sees no os key
				// rather than a JSON null.
				args["os"] = (os.HasValue) ? (JsonData)os.Value : null;
			}
			args["version"] = (JsonData)version;

			// Both start null; after the request at most one of them is expected to be set through
			// the two callbacks below.
			string jsonText = null;
			string errorText = null;

			// Each object yielded by PostTextFromWww is passed up unchanged, so whatever drives
			// this coroutine waits on the same steps; jsonText and errorText are read only after
			// this loop ends.
			foreach (object w in this.PostTextFromWww(this.BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, x => jsonText = x, x => errorText = x))
			{
				yield return w;
			}

			// The fallback is resolved after the request finishes, so it picks up ErrorHandler as
			// it is at completion time, not at call time.
			if (error == null)
			{
				error = this.ErrorHandler;
			}

			// A non-null errorText counts as failure and jsonText is never parsed; if both error
			// and ErrorHandler are null, this invocation throws NullReferenceException.
			if (errorText != null)
			{
				// Example: with DefaultErrorMessage "E", path "/sessions/checkversion", args
				// {"os":1,"version":3} and errorText "t", a debug build reports "E\n" + BaseUrl +
				// "/sessions/checkversion {\"os\":1,\"version\":3}\nt", while other builds report
				// just "E".
				error(API.RESTART, -1, this.DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + this.BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
				yield break;
			}

            // The name string, raw text, mapping lambda, success and error callbacks all go to
            // ParseResponse; the lambda itself only turns the parsed JsonData into the typed
            // response.
            this.ParseResponse(
				"CheckVersion",
				jsonText,
				jsonData =>
				{
					// Both URLs are read by key through GetValueOrDefault and cast to string.
					return new CheckVersionResponse
					{

                        ApiUrl = (string)jsonData.GetValueOrDefault("apiUrl"),

                        AssetUrl = (string)jsonData.GetValueOrDefault("assetUrl"),

					};
				}, success, error);
		}


		public IEnumerator Login(string token, Action<LoginResponse> success)
		{
			return Login(token, success, null, null, null);
		}


		/// <summary>
		/// Posts the token as the only argument; the response carries user data built by
		/// UserInfo.Create.
		/// </summary>
		public IEnumerator Login(string token, Action<LoginResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			// sessions/login
			// セッション取得API。

			string path = "/sessions/login";

			JsonData args = new JsonData();

			// The token is sent as given, with no check for null or empty.
			args["token"] = (JsonData)token;

			string jsonText = null;
			string errorText = null;

			foreach (object w in this.PostTextFromWww(this.BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, x => jsonText = x, x => errorText = x))
			{
				yield return w;
			}

			if (error == null)
			{
				error = this.ErrorHandler;
			}

			if (errorText != null)
			{
				error(API.RESTART, -1, this.DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + this.BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
				yield break;
			}

            this.ParseResponse(
				"Login",
				jsonText,
				jsonData =>
				{
					return new LoginResponse
					{

                        UserInfo = UserInfo.Create(jsonData.GetValueOrDefault("userInfo")),

					};
				}, success, error);
		}


		public IEnumerator Logout(Action<LogoutResponse> success)
		{
			return Logout(success, null, null, null);
		}


		/// <summary>
		/// Same request flow as Login, but with no arguments and an empty response type.
		/// </summary>
		public IEnumerator Logout(Action<LogoutResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			// sessions/logout
			// ログアウトAPI。

			string path = "/sessions/logout";

			// No keys are added, so the request carries an empty argument object.
			JsonData args = new JsonData();


			string jsonText = null;
			string errorText = null;

			foreach (object w in this.PostTextFromWww(this.BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, x => jsonText = x, x => errorText = x))
			{
				yield return w;
			}

			if (error == null)
			{
				error = this.ErrorHandler;
			}

			if (errorText != null)
			{
				error(API.RESTART, -1, this.DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + this.BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
				yield break;
			}

            this.ParseResponse(
				"Logout",
				jsonText,
				jsonData =>
				{
					// The response type has no fields here.
					return new LogoutResponse
					{

					};
				}, success, error);
		}


		public IEnumerator SanitizeCharacterName(string name, Action<SanitizeCharacterNameResponse> success)
		{
			return SanitizeCharacterName(name, success, null, null, null);
		}


		/// <summary>
		/// Sends a proposed name and reads back a string under sanitizedName.
		/// </summary>
		public IEnumerator SanitizeCharacterName(string name, Action<SanitizeCharacterNameResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			// characters/check_name
			// キャラクター名のチェック。利用できる名前を返す。

			string path = "/characters/check_name";

			JsonData args = new JsonData();

			// The name is sent unmodified; CustomValidator is not applied to it here.
			args["name"] = (JsonData)name;

			string jsonText = null;
			string errorText = null;

			foreach (object w in this.PostTextFromWww(this.BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, x => jsonText = x, x => errorText = x))
			{
				yield return w;
			}

			if (error == null)
			{
				error = this.ErrorHandler;
			}

			if (errorText != null)
			{
				error(API.RESTART, -1, this.DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + this.BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
				yield break;
			}

            this.ParseResponse(
				"SanitizeCharacterName",
				jsonText,
				jsonData =>
				{
					return new SanitizeCharacterNameResponse
					{

                        SanitizedName = (string)jsonData.GetValueOrDefault("sanitizedName"),

					};
				}, success, error);
		}


		public IEnumerator TapGameStart(Action<TapGameStartResponse> success)
		{
			return TapGameStart(success, null, null, null);
		}


		/// <summary>
		/// Posts to sessions/gamestart with no arguments and maps nothing from the reply.
		/// </summary>
		public IEnumerator TapGameStart(Action<TapGameStartResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			// sessions/gamestart

			string path = "/sessions/gamestart";

			JsonData args = new JsonData();


			string jsonText = null;
			string errorText = null;

			foreach (object w in this.PostTextFromWww(this.BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, x => jsonText = x, x => errorText = x))
			{
				yield return w;
			}

			if (error == null)
			{
				error = this.ErrorHandler;
			}

			if (errorText != null)
			{
				error(API.RESTART, -1, this.DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + this.BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
				yield break;
			}

            this.ParseResponse(
				"TapGameStart",
				jsonText,
				jsonData =>
				{
					// Empty response object, as with Logout.
					return new TapGameStartResponse
					{

					};
				}, success, error);
		}


		public IEnumerator AcceptGuildRequest(int characterId, int? guildRequestId, Action<AcceptGuildRequestResponse> success)
		{
			return AcceptGuildRequest(characterId, guildRequestId, success, null, null, null);
		}


		/// <summary>
		/// characterId is always sent, while guildRequestId is sent only when it has a value.
		/// </summary>
		public IEnumerator AcceptGuildRequest(int characterId, int? guildRequestId, Action<AcceptGuildRequestResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			// guild_requests/accept
			// 自クランへのクラン加入希望の承認API

			string path = "/guild_requests/accept";

			JsonData args = new JsonData();

			args["characterId"] = (JsonData)characterId;

			if (guildRequestId.HasValue)
			{
				// Inside the HasValue block the conditional always yields the value, so a null id
				// leaves the key out entirely.
				args["guildRequestId"] = (guildRequestId.HasValue) ? (JsonData)guildRequestId.Value : null;
			}

			string jsonText = null;
			string errorText = null;

			foreach (object w in this.PostTextFromWww(this.BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, x => jsonText = x, x => errorText = x))
			{
				yield return w;
			}

			if (error == null)
			{
				error = this.ErrorHandler;
			}

			if (errorText != null)
			{
				error(API.RESTART, -1, this.DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + this.BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
				yield break;
			}

            this.ParseResponse(
				"AcceptGuildRequest",
				jsonText,
				jsonData =>
				{
					// The success flag is read by key and cast with LitJson's explicit
					// JsonData-to-bool conversion.
					return new AcceptGuildRequestResponse
					{

                        Success = (bool)jsonData.GetValueOrDefault("success"),

					};
				}, success, error);
		}


		public IEnumerator AddCharacterItem(int characterId, int masterItemCode, int amount, Action<AddCharacterItemResponse> success)
		{
			return AddCharacterItem(characterId, masterItemCode, amount, success, null, null, null);
		}


		/// <summary>
		/// Three integers are sent as is; the reply is mapped to a list through
		/// CharacterItemInfo.CreateList.
		/// </summary>
		public IEnumerator AddCharacterItem(int characterId, int masterItemCode, int amount, Action<AddCharacterItemResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			// inventory/add
			// アイテムキャラに受け取り処理

			string path = "/inventory/add";

			JsonData args = new JsonData();

			args["characterId"] = (JsonData)characterId;

            args["masterItemCode"] = (JsonData)masterItemCode;

			// The amount is sent as given, including zero or negative values.
			args["amount"] = (JsonData)amount;

			string jsonText = null;
			string errorText = null;

			foreach (object w in this.PostTextFromWww(this.BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, x => jsonText = x, x => errorText = x))
			{
				yield return w;
			}

			if (error == null)
			{
				error = this.ErrorHandler;
			}

			if (errorText != null)
			{
				error(API.RESTART, -1, this.DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + this.BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
				yield break;
			}

            this.ParseResponse(
				"AddCharacterItem",
				jsonText,
				jsonData =>
				{
					return new AddCharacterItemResponse
					{

                        Items = CharacterItemInfo.CreateList(jsonData.GetValueOrDefault("items")),

					};
				}, success, error);
		}


		public IEnumerator ApplyUserAppReward(int appRewardCode, Action<ApplyUserAppRewardResponse> success)
		{
			return ApplyUserAppReward(appRewardCode, success, null, null, null);
		}


		/// <summary>
		/// The single appRewardCode argument is echoed back as a nullable int in the response.
		/// </summary>
		public IEnumerator ApplyUserAppReward(int appRewardCode, Action<ApplyUserAppRewardResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			// users/apply_app_reward
			// 付与可能なアプリ報酬を付与する

			string path = "/users/apply_app_reward";

			JsonData args = new JsonData();

			args["appRewardCode"] = (JsonData)appRewardCode;

			string jsonText = null;
			string errorText = null;

			foreach (object w in this.PostTextFromWww(this.BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, x => jsonText = x, x => errorText = x))
			{
				yield return w;
			}

			if (error == null)
			{
				error = this.ErrorHandler;
			}

			if (errorText != null)
			{
				error(API.RESTART, -1, this.DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + this.BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
				yield break;
			}

            this.ParseResponse(
				"ApplyUserAppReward",
				jsonText,
				jsonData =>
				{
					// Cast to int? so the mapped code can hold null as well as a number.
					return new ApplyUserAppRewardResponse
					{

						AppRewardCode = (int?)jsonData.GetValueOrDefault("appRewardCode"),

					};
				}, success, error);
		}


		public IEnumerator ApproveGuildRequest(int characterId, int? guildRequestId, Action<ApproveGuildRequestResponse> success)
		{
			return ApproveGuildRequest(characterId, guildRequestId, success, null, null, null);
		}


		/// <summary>
		/// Uses the same argument rules as AcceptGuildRequest: characterId always, guildRequestId
		/// only when present.
		/// </summary>
		public IEnumerator ApproveGuildRequest(int characterId, int? guildRequestId, Action<ApproveGuildRequestResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			// guild_requests/approve
			// クラン加入申請の承認

			string path = "/guild_requests/approve";

			JsonData args = new JsonData();

			args["characterId"] = (JsonData)characterId;

			if (guildRequestId.HasValue)
			{
				args["guildRequestId"] = (guildRequestId.HasValue) ? (JsonData)guildRequestId.Value : null;
			}

			string jsonText = null;
			string errorText = null;

			foreach (object w in this.PostTextFromWww(this.BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, x => jsonText = x, x => errorText = x))
			{
				yield return w;
			}

			if (error == null)
			{
				error = this.ErrorHandler;
			}

			if (errorText != null)
			{
				error(API.RESTART, -1, this.DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + this.BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
				yield break;
			}

            this.ParseResponse(
				"ApproveGuildRequest",
				jsonText,
				jsonData =>
				{
					return new ApproveGuildRequestResponse
					{

                        Success = (bool)jsonData.GetValueOrDefault("success"),

					};
				}, success, error);
		}


		public IEnumerator BoxGachaContents(int characterId, int gachaCode, Action<BoxGachaContentsResponse> success)
		{
			return BoxGachaContents(characterId, gachaCode, success, null, null, null);
		}


		/// <summary>
		/// Both identifiers are required ints and are always sent.
		/// </summary>
		public IEnumerator BoxGachaContents(int characterId, int gachaCode, Action<BoxGachaContentsResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			// gacha/box_contents
			// 残り報酬数の取得

			string path = "/gacha/box_contents";

			JsonData args = new JsonData();

			args["characterId"] = (JsonData)characterId;

            args["gachaCode"] = (JsonData)gachaCode;

			string jsonText = null;
			string errorText = null;

			foreach (object w in this.PostTextFromWww(this.BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, x => jsonText = x, x => errorText = x))
			{
				yield return w;
			}

			if (error == null)
			{
				error = this.ErrorHandler;
			}

			if (errorText != null)
			{
				error(API.RESTART, -1, this.DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + this.BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
				yield break;
			}

            this.ParseResponse(
				"BoxGachaContents",
				jsonText,
				jsonData =>
				{
					return new BoxGachaContentsResponse
					{

                        BoxContents = jsonData.ContainsKey("boxContents") ? (JsonMapper.ToObject<List<int?>>(jsonData["boxContents"].ToJson())) : null,

					};
				}, success, error);
		}


		public IEnumerator BoxGachaReset(int characterId, int gachaCode, Action<BoxGachaResetResponse> success)
		{
			return BoxGachaReset(characterId, gachaCode, success, null, null, null);
		}


		/// <summary>
		/// Sends the same two identifiers as BoxGachaContents and reads a single bool named reset.
		/// </summary>
		public IEnumerator BoxGachaReset(int characterId, int gachaCode, Action<BoxGachaResetResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			// gacha/box_reset
			// 開封状態のリセット

			string path = "/gacha/box_reset";

			JsonData args = new JsonData();

			args["characterId"] = (JsonData)characterId;

            args["gachaCode"] = (JsonData)gachaCode;

			string jsonText = null;
			string errorText = null;

			foreach (object w in this.PostTextFromWww(this.BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, x => jsonText = x, x => errorText = x))
			{
				yield return w;
			}

			if (error == null)
			{
				error = this.ErrorHandler;
			}

			if (errorText != null)
			{
				error(API.RESTART, -1, this.DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + this.BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
				yield break;
			}

            this.ParseResponse(
				"BoxGachaReset",
				jsonText,
				jsonData =>
				{
					return new BoxGachaResetResponse
					{

                        Reset = (bool)jsonData.GetValueOrDefault("reset"),

					};
				}, success, error);
		}


		public IEnumerator BoxGachaStatus(int characterId, int gachaCode, Action<BoxGachaStatusResponse> success)
		{
			return BoxGachaStatus(characterId, gachaCode, success, null, null, null);
		}


		/// <summary>
		/// Same arguments as the other box gacha calls; the reply carries two optional lists.
		/// </summary>
		public IEnumerator BoxGachaStatus(int characterId, int gachaCode, Action<BoxGachaStatusResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			// gacha/box_status
			// 残り報酬数の取得

			string path = "/gacha/box_status";

			JsonData args = new JsonData();

			args["characterId"] = (JsonData)characterId;

            args["gachaCode"] = (JsonData)gachaCode;

			string jsonText = null;
			string errorText = null;

			foreach (object w in this.PostTextFromWww(this.BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, x => jsonText = x, x => errorText = x))
			{
				yield return w;
			}

			if (error == null)
			{
				error = this.ErrorHandler;
			}

			if (errorText != null)
			{
				error(API.RESTART, -1, this.DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + this.BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
				yield break;
			}

            this.ParseResponse(
				"BoxGachaStatus",
				jsonText,
				jsonData =>
				{
					return new BoxGachaStatusResponse
					{

                        BoxTotal = jsonData.ContainsKey("boxTotal") ? (JsonMapper.ToObject<List<int?>>(jsonData["boxTotal"].ToJson())) : null,

                        BoxContents = jsonData.ContainsKey("boxContents") ? (JsonMapper.ToObject<List<int?>>(jsonData["boxContents"].ToJson())) : null,

					};
				}, success, error);
		}


		public IEnumerator BuyShopItem(int characterId, int lineupCode, int priceCp, Action<BuyShopItemResponse> success)
		{
			return BuyShopItem(characterId, lineupCode, priceCp, success, null, null, null);
		}


		/// <summary>
		/// The price is sent along with lineupCode, so the server receives the price the client
		/// used.
		/// </summary>
		public IEnumerator BuyShopItem(int characterId, int lineupCode, int priceCp, Action<BuyShopItemResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			// shop/buy/item
			// アイテムの購入

			string path = "/shop/buy/item";

			JsonData args = new JsonData();

			args["characterId"] = (JsonData)characterId;

            args["lineupCode"] = (JsonData)lineupCode;

			args["priceCp"] = (JsonData)priceCp;

			string jsonText = null;
			string errorText = null;

			foreach (object w in this.PostTextFromWww(this.BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, x => jsonText = x, x => errorText = x))
			{
				yield return w;
			}

			if (error == null)
			{
				error = this.ErrorHandler;
			}

			if (errorText != null)
			{
				error(API.RESTART, -1, this.DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + this.BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
				yield break;
			}

            this.ParseResponse(
				"BuyShopItem",
				jsonText,
				jsonData =>
				{
					return new BuyShopItemResponse
					{

                        CharacterItems = CharacterItemInfo.CreateList(jsonData.GetValueOrDefault("characterItems")),

                        UserInfo = UserInfo.Create(jsonData.GetValueOrDefault("userInfo")),

                        CharacterInfo = CharacterInfo.Create(jsonData.GetValueOrDefault("characterInfo")),

					};
				}, success, error);
		}


		public IEnumerator BuyTradeShop(int characterId, int lineupCode, Action<BuyTradeShopResponse> success)
		{
			return BuyTradeShop(characterId, lineupCode, success, null, null, null);
		}


		/// <summary>
		/// Sends characterId and lineupCode; no price is sent for this purchase.
		/// </summary>
		public IEnumerator BuyTradeShop(int characterId, int lineupCode, Action<BuyTradeShopResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			// trade_shop/buy
			// 売買所で取引を行う

			string path = "/trade_shop/buy";

			JsonData args = new JsonData();

			args["characterId"] = (JsonData)characterId;

            args["lineupCode"] = (JsonData)lineupCode;

			string jsonText = null;
			string errorText = null;

			foreach (object w in this.PostTextFromWww(this.BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, x => jsonText = x, x => errorText = x))
			{
				yield return w;
			}

			if (error == null)
			{
				error = this.ErrorHandler;
			}

			if (errorText != null)
			{
				error(API.RESTART, -1, this.DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + this.BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
				yield break;
			}

            this.ParseResponse(
				"BuyTradeShop",
				jsonText,
				jsonData =>
				{
					return new BuyTradeShopResponse
					{

                        CharacterItems = CharacterItemInfo.Create(jsonData.GetValueOrDefault("characterItems")),

                        UserInfo = UserInfo.Create(jsonData.GetValueOrDefault("userInfo")),

					};
				}, success, error);
		}


		public IEnumerator CancelGuildRequest(int characterId, int? guildRequestId, Action<CancelGuildRequestResponse> success)
		{
			return CancelGuildRequest(characterId, guildRequestId, success, null, null, null);
		}


		/// <summary>
		/// Follows the guild request pattern: characterId always, guildRequestId only when it has a
		/// value, and a bool success read from the reply.
		/// </summary>
		public IEnumerator CancelGuildRequest(int characterId, int? guildRequestId, Action<CancelGuildRequestResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			// guild_requests/cancel
			// クラン加入申請の取り消し

			string path = "/guild_requests/cancel";

			JsonData args = new JsonData();

			args["characterId"] = (JsonData)characterId;

			if (guildRequestId.HasValue)
			{
				args["guildRequestId"] = (guildRequestId.HasValue) ? (JsonData)guildRequestId.Value : null;
			}

			string jsonText = null;
			string errorText = null;

			foreach (object w in this.PostTextFromWww(this.BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, x => jsonText = x, x => errorText = x))
			{
				yield return w;
			}

			if (error == null)
			{
				error = this.ErrorHandler;
			}

			if (errorText != null)
			{
				error(API.RESTART, -1, this.DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + this.BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
				yield break;
			}

            this.ParseResponse(
				"CancelGuildRequest",
				jsonText,
				jsonData =>
				{
					return new CancelGuildRequestResponse
					{

                        Success = (bool)jsonData.GetValueOrDefault("success"),

					};
				}, success, error);
		}


		/// <summary>
		/// Both item ids are nullable and are forwarded as is, together with null error, cancel and
		/// progress arguments.
		/// </summary>
		public IEnumerator ChangeAvatarCustomize(int characterId, int? hairMainCharacterItemId, int? faceMainCharacterItemId, Action<ChangeAvatarCustomizeResponse> success)
		{
			return ChangeAvatarCustomize(characterId, hairMainCharacterItemId, faceMainCharacterItemId, success, null, null, null);
		}

    }

}
