/*
 * Wraps server endpoints as Unity coroutines. Each public method builds a JsonData argument
 * object, steps through PostTextFromWww, then hands the reply text to ParseResponse with a
 * delegate that maps JSON fields onto a typed response. PostTextFromWww adds the shared
 * commonParameterList entries and the session token, signs the form body with HMAC-SHA1, and
 * reports the raw text or the transport error through callbacks that the caller captures in local
 * variables. ParseResponse parses the text, logs any debugMessage, and routes an rpcError object
 * to the error handler; otherwise it calls success and then RaiseResponded. The short overloads
 * pass null for error, cancel and progress, so failures go to the instance ErrorHandler.
 */
using LitJson;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using UnityEngine;

namespace Solleren.Eagle.Network
{
	/// <summary>
	/// Application server API.
	/// </summary>
	public partial class API : APIInterface
	{
		/// <summary>Start a Hole.</summary>
		public System.Collections.IEnumerator StartHole(int characterId, int masterHoleCode, System.Action<StartHoleResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress) {
			// The two lambdas below store whichever of the reply text or transport error
			// PostTextFromWww reports. After the loop exactly one of them is set, unless a
			// callback threw and ended the coroutine early.
			var path = "/holes/start";
			JsonData args = new JsonData();
			args["characterId"] = characterId;
			args["masterHoleCode"] = masterHoleCode;
			string jsonText = null;
			string errorText = null;
			// Each step is yielded unchanged, so the outer coroutine runner waits one frame per
			// step. PostTextFromWww also writes the commonParameterList entries into args, so
			// args.ToJson() in the debug message below includes them.
			foreach (var step in this.PostTextFromWww(this.BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, (x) => jsonText = x, (x) => errorText = x)) {
				yield return step;
			}

			// The fallback handler is chosen only after the request finishes. It is then used both
			// for the transport error below and inside ParseResponse, including its JSON parse
			// failure path.
			if (error == null) {
				error = this.ErrorHandler;
			}
			if (errorText != null) {
				// Transport failures always use code -1. In debug builds the message is
				// DefaultErrorMessage, then a newline, the full URL, a space and the sent JSON,
				// then a newline and the raw WWW error. Release builds get DefaultErrorMessage
				// alone.
				error(RESTART, -1, this.DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + this.BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
				yield break;
			}

			// The delegate runs only when the reply parses and carries no rpcError with an
			// errorType. The characterHoleInfo object is converted by CharacterHoleInfo.Create.
			this.ParseResponse<StartHoleResponse>("StartHole", jsonText, delegate(JsonData jsonData) {
				return new StartHoleResponse() {
					Started = (bool)jsonData.GetValueOrDefault("started"),
					SessionKey = (string)jsonData.GetValueOrDefault("sessionKey"),
					CharacterHoleInfo = global::Solleren.Eagle.Network.CharacterHoleInfo.Create(jsonData.GetValueOrDefault("characterHoleInfo")),
				};
			}, success, error);
		}

		/// <summary>Start a Nightmare stage.</summary>
		public IEnumerator StartNightmareStage(int characterId, int nightmareStageCode, string sessionKey, System.Action<StartNightmareStageResponse> success) {
			// With null error, cancel and progress, failures go to ErrorHandler, no cancel check
			// runs while waiting, and no progress is reported.
			return this.StartNightmareStage(characterId, nightmareStageCode, sessionKey, success, null, null, null);
		}

		/// <summary>Start a Nightmare stage.</summary>
		public System.Collections.IEnumerator StartNightmareStage(int characterId, int nightmareStageCode, string sessionKey, System.Action<StartNightmareStageResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress) {
			var path = "/nightmare/start";
			JsonData args = new JsonData();
			args["characterId"] = characterId;
			args["nightmareStageCode"] = nightmareStageCode;
			// sessionKey is optional. When it is null the key is left out of the JSON entirely
			// rather than sent as a null value.
			if (sessionKey != null)
			args["sessionKey"] = sessionKey;
			string jsonText = null;
			string errorText = null;
			// The request is signed over the JSON as built here, so the sessionKey key is present
			// in the signed text only when it was given.
			foreach (var step in this.PostTextFromWww(this.BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, (x) => jsonText = x, (x) => errorText = x)) {
				yield return step;
			}

			if (error == null) {
				error = this.ErrorHandler;
			}
			if (errorText != null) {
				error(RESTART, -1, this.DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + this.BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
				yield break;
			}

			// Only allowed and sessionKey are read from the reply; any other fields in it are
			// ignored.
			this.ParseResponse<StartNightmareStageResponse>("StartNightmareStage", jsonText, delegate(JsonData jsonData) {
				return new StartNightmareStageResponse() {
					Allowed = (bool)jsonData.GetValueOrDefault("allowed"),
					SessionKey = (string)jsonData.GetValueOrDefault("sessionKey"),
				};
			}, success, error);
		}

		/// <summary>Start a replay battle hole.</summary>
		public IEnumerator StartReplayBattleHole(int characterId, int replayBattleId, int masterHoleCode, System.Action<StartReplayBattleHoleResponse> success) {
			// Forwards to the full overload, so the instance ErrorHandler handles every failure of
			// this call.
			return this.StartReplayBattleHole(characterId, replayBattleId, masterHoleCode, success, null, null, null);
		}

		/// <summary>Start a replay battle hole.</summary>
		public System.Collections.IEnumerator StartReplayBattleHole(int characterId, int replayBattleId, int masterHoleCode, System.Action<StartReplayBattleHoleResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress) {
			// The body carries three integers: character, replay battle and hole code.
			var path = "/replaybattle/starthole";
			JsonData args = new JsonData();
			args["characterId"] = characterId;
			args["replayBattleId"] = replayBattleId;
			args["masterHoleCode"] = masterHoleCode;
			string jsonText = null;
			string errorText = null;
			foreach (var step in this.PostTextFromWww(this.BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, (x) => jsonText = x, (x) => errorText = x)) {
				yield return step;
			}

			if (error == null) {
				error = this.ErrorHandler;
			}
			if (errorText != null) {
				error(RESTART, -1, this.DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + this.BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
				yield break;
			}

			// The reply is reduced to one nested record built by HolePlayRecordInfo.Create from
			// the holePlayRecordInfo field.
			this.ParseResponse<StartReplayBattleHoleResponse>("StartReplayBattleHole", jsonText, delegate(JsonData jsonData) {
				return new StartReplayBattleHoleResponse() {
					HolePlayRecordInfo = global::Solleren.Eagle.Network.HolePlayRecordInfo.Create(jsonData.GetValueOrDefault("holePlayRecordInfo")),
				};
			}, success, error);
		}

		/// <summary>Start a trial event stage.</summary>
		public IEnumerator StartTrialEventStage(int characterId, int trialEventCode, int trialEventStageNumber, System.Action<StartTrialEventStageResponse> success) {
			// Forwards with no cancel or progress callbacks, so the wait cannot be interrupted
			// from outside.
			return this.StartTrialEventStage(characterId, trialEventCode, trialEventStageNumber, success, null, null, null);
		}

		/// <summary>Start a trial event stage.</summary>
		public System.Collections.IEnumerator StartTrialEventStage(int characterId, int trialEventCode, int trialEventStageNumber, System.Action<StartTrialEventStageResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress) {
			// Both trialEventCode and trialEventStageNumber are sent, so the stage number is
			// interpreted within the given event.
			var path = "/trial_event/start";
			JsonData args = new JsonData();
			args["characterId"] = characterId;
			args["trialEventCode"] = trialEventCode;
			args["trialEventStageNumber"] = trialEventStageNumber;
			string jsonText = null;
			string errorText = null;
			foreach (var step in this.PostTextFromWww(this.BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, (x) => jsonText = x, (x) => errorText = x)) {
				yield return step;
			}

			if (error == null) {
				error = this.ErrorHandler;
			}
			if (errorText != null) {
				error(RESTART, -1, this.DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + this.BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
				yield break;
			}

			// The reply is mapped to the same allowed and sessionKey pair as the other stage
			// starts in this class.
			this.ParseResponse<StartTrialEventStageResponse>("StartTrialEventStage", jsonText, delegate(JsonData jsonData) {
				return new StartTrialEventStageResponse() {
					Allowed = (bool)jsonData.GetValueOrDefault("allowed"),
					SessionKey = (string)jsonData.GetValueOrDefault("sessionKey"),
				};
			}, success, error);
		}

		/// <summary>Start a trial stage.</summary>
		public IEnumerator StartTrialStage(int characterId, int trialStageNumber, System.Action<StartTrialStageResponse> success) {
			// Forwards to the full overload with null error, cancel and progress.
			return this.StartTrialStage(characterId, trialStageNumber, success, null, null, null);
		}

		/// <summary>Start a trial stage.</summary>
		public System.Collections.IEnumerator StartTrialStage(int characterId, int trialStageNumber, System.Action<StartTrialStageResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress) {
			// Unlike the trial event start, only a stage number is sent here, with no event code.
			var path = "/trial/start";
			JsonData args = new JsonData();
			args["characterId"] = characterId;
			args["trialStageNumber"] = trialStageNumber;
			string jsonText = null;
			string errorText = null;
			foreach (var step in this.PostTextFromWww(this.BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, (x) => jsonText = x, (x) => errorText = x)) {
				yield return step;
			}

			if (error == null) {
				error = this.ErrorHandler;
			}
			if (errorText != null) {
				error(RESTART, -1, this.DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + this.BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
				yield break;
			}

			// The response is built only after HandleError finds no rpcError, so Allowed reflects
			// a reply the server did not flag as an error.
			this.ParseResponse<StartTrialStageResponse>("StartTrialStage", jsonText, delegate(JsonData jsonData) {
				return new StartTrialStageResponse() {
					Allowed = (bool)jsonData.GetValueOrDefault("allowed"),
					SessionKey = (string)jsonData.GetValueOrDefault("sessionKey"),
				};
			}, success, error);
		}

		/// <summary>Switch Lock Equipment</summary>
		public IEnumerator SwitchLockCharacterEquipment(int characterId, int characterItemId, System.Action<SwitchLockCharacterEquipmentResponse> success) {
			// Forwards to the full overload with null error, cancel and progress.
			return this.SwitchLockCharacterEquipment(characterId, characterItemId, success, null, null, null);
		}

		/// <summary>Switch Lock Equipment</summary>
		public System.Collections.IEnumerator SwitchLockCharacterEquipment(int characterId, int characterItemId, System.Action<SwitchLockCharacterEquipmentResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress) {
			// The server toggles the lock; the client sends no target state, only the character
			// and item ids.
			var path = "/equipment/switch_lock";
			JsonData args = new JsonData();
			args["characterId"] = characterId;
			args["characterItemId"] = characterItemId;
			string jsonText = null;
			string errorText = null;
			foreach (var step in this.PostTextFromWww(this.BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, (x) => jsonText = x, (x) => errorText = x)) {
				yield return step;
			}

			if (error == null) {
				error = this.ErrorHandler;
			}
			if (errorText != null) {
				error(RESTART, -1, this.DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + this.BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
				yield break;
			}

			// The updated item comes back as characterItemInfo and is converted with
			// CharacterItemInfo.Create.
			this.ParseResponse<SwitchLockCharacterEquipmentResponse>("SwitchLockCharacterEquipment", jsonText, delegate(JsonData jsonData) {
				return new SwitchLockCharacterEquipmentResponse() {
					CharacterItemInfo = global::Solleren.Eagle.Network.CharacterItemInfo.Create(jsonData.GetValueOrDefault("characterItemInfo")),
				};
			}, success, error);
		}

		/// <summary>Unlock all holes.</summary>
		public IEnumerator UnlockAllHoles(int characterId, System.Action<UnlockAllHolesResponse> success) {
			// Forwards to the full overload with null error, cancel and progress.
			return this.UnlockAllHoles(characterId, success, null, null, null);
		}

		/// <summary>Unlock all holes.</summary>
		public System.Collections.IEnumerator UnlockAllHoles(int characterId, System.Action<UnlockAllHolesResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress) {
			// Only characterId is sent, plus the common parameters and token added by
			// PostTextFromWww.
			var path = "/holes/unlock/all";
			JsonData args = new JsonData();
			args["characterId"] = characterId;
			string jsonText = null;
			string errorText = null;
			foreach (var step in this.PostTextFromWww(this.BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, (x) => jsonText = x, (x) => errorText = x)) {
				yield return step;
			}

			if (error == null) {
				error = this.ErrorHandler;
			}
			if (errorText != null) {
				error(RESTART, -1, this.DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + this.BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
				yield break;
			}

			// The single unlocked flag is the whole response.
			this.ParseResponse<UnlockAllHolesResponse>("UnlockAllHoles", jsonText, delegate(JsonData jsonData) {
				return new UnlockAllHolesResponse() {
					Unlocked = (bool)jsonData.GetValueOrDefault("unlocked"),
				};
			}, success, error);
		}

		/// <summary>Unlock a Hole.</summary>
		public IEnumerator UnlockHole(int characterId, int masterHoleCode, System.Action<UnlockHoleResponse> success) {
			// Forwards to the full overload with null error, cancel and progress.
			return this.UnlockHole(characterId, masterHoleCode, success, null, null, null);
		}

		/// <summary>Unlock a Hole.</summary>
		public System.Collections.IEnumerator UnlockHole(int characterId, int masterHoleCode, System.Action<UnlockHoleResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress) {
			// Same request shape as StartHole (characterId and masterHoleCode) but sent to the
			// unlock path.
			var path = "/holes/unlock";
			JsonData args = new JsonData();
			args["characterId"] = characterId;
			args["masterHoleCode"] = masterHoleCode;
			string jsonText = null;
			string errorText = null;
			foreach (var step in this.PostTextFromWww(this.BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, (x) => jsonText = x, (x) => errorText = x)) {
				yield return step;
			}

			if (error == null) {
				error = this.ErrorHandler;
			}
			if (errorText != null) {
				error(RESTART, -1, this.DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + this.BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
				yield break;
			}

			this.ParseResponse<UnlockHoleResponse>("UnlockHole", jsonText, delegate(JsonData jsonData) {
				return new UnlockHoleResponse() {
					Unlocked = (bool)jsonData.GetValueOrDefault("unlocked"),
				};
			}, success, error);
		}

		/// <summary>Enumerate unlocked holes.</summary>
		public System.Collections.IEnumerator UnlockedHoleList(int characterId, System.Action<UnlockedHoleListResponse> success) {
			// Forwards to the full overload with null error, cancel and progress.
			return this.UnlockedHoleList(characterId, success, null, null, null);
		}

		/// <summary>Enumerate unlocked holes.</summary>
		public System.Collections.IEnumerator UnlockedHoleList(int characterId, System.Action<UnlockedHoleListResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress) {
			// Although this only reads a list, it is still sent as a signed POST with the token,
			// like every call here.
			var path = "/holes/unlocked";
			JsonData args = new JsonData();
			args["characterId"] = characterId;
			string jsonText = null;
			string errorText = null;
			foreach (var step in this.PostTextFromWww(this.BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, (x) => jsonText = x, (x) => errorText = x)) {
				yield return step;
			}

			if (error == null) {
				error = this.ErrorHandler;
			}
			if (errorText != null) {
				error(RESTART, -1, this.DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + this.BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
				yield break;
			}

			// unlockedHoles is converted with CreateList instead of Create, since the field holds
			// a collection of hole records.
			this.ParseResponse<UnlockedHoleListResponse>("UnlockedHoleList", jsonText, delegate(JsonData jsonData) {
				return new UnlockedHoleListResponse() {
					UnlockedHoles = global::Solleren.Eagle.Network.CharacterHoleInfo.CreateList(jsonData.GetValueOrDefault("unlockedHoles")),
				};
			}, success, error);
		}

		/// <summary>使用アイテム</summary>
		public IEnumerator UseCharacterItem(int characterId, int characterItemId, System.Action<UseCharacterItemResponse> success) {
			// Forwards to the full overload with null error, cancel and progress.
			return this.UseCharacterItem(characterId, characterItemId, success, null, null, null);
		}

		/// <summary>使用アイテム</summary>
		public System.Collections.IEnumerator UseCharacterItem(int characterId, int characterItemId, System.Action<UseCharacterItemResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress) {
			// The item is identified by characterItemId, the same kind of id the equipment lock
			// call sends.
			var path = "/inventory/use";
			JsonData args = new JsonData();
			args["characterId"] = characterId;
			args["characterItemId"] = characterItemId;
			string jsonText = null;
			string errorText = null;
			foreach (var step in this.PostTextFromWww(this.BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, (x) => jsonText = x, (x) => errorText = x)) {
				yield return step;
			}

			if (error == null) {
				error = this.ErrorHandler;
			}
			if (errorText != null) {
				error(RESTART, -1, this.DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + this.BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
				yield break;
			}

			// The reply returns the whole character record, built by CharacterInfo.Create, rather
			// than the item.
			this.ParseResponse<UseCharacterItemResponse>("UseCharacterItem", jsonText, delegate(JsonData jsonData) {
				return new UseCharacterItemResponse() {
					CharacterInfo = global::Solleren.Eagle.Network.CharacterInfo.Create(jsonData.GetValueOrDefault("characterInfo")),
				};
			}, success, error);
		}

		/// <summary>Use an invite code.</summary>
		public IEnumerator UseInviteCode(int characterId, string inviteCode, System.Action<UseInviteCodeResponse> success) {
			// Forwards to the full overload with null error, cancel and progress.
			return this.UseInviteCode(characterId, inviteCode, success, null, null, null);
		}

		/// <summary>Use an invite code.</summary>
		public System.Collections.IEnumerator UseInviteCode(int characterId, string inviteCode, System.Action<UseInviteCodeResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress) {
			var path = "/codes/invite";
			JsonData args = new JsonData();
			args["characterId"] = characterId;
			// The code string is placed in the JSON as given. A null string becomes a JSON null
			// rather than being omitted, unlike sessionKey above.
			args["inviteCode"] = inviteCode;
			string jsonText = null;
			string errorText = null;
			foreach (var step in this.PostTextFromWww(this.BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, (x) => jsonText = x, (x) => errorText = x)) {
				yield return step;
			}

			if (error == null) {
				error = this.ErrorHandler;
			}
			if (errorText != null) {
				error(RESTART, -1, this.DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + this.BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
				yield break;
			}

			// allPresentCount is cast to int, so the reply must hold it as a JSON integer for the
			// cast to succeed.
			this.ParseResponse<UseInviteCodeResponse>("UseInviteCode", jsonText, delegate(JsonData jsonData) {
				return new UseInviteCodeResponse() {
					Success = (bool)jsonData.GetValueOrDefault("success"),
					AllPresentCount = (int)jsonData.GetValueOrDefault("allPresentCount"),
				};
			}, success, error);
		}

		/// <summary>Use a pass code.</summary>
		public IEnumerator UsePassCode(int characterId, string passCode, System.Action<UsePassCodeResponse> success) {
			// Forwards to the full overload with null error, cancel and progress.
			return this.UsePassCode(characterId, passCode, success, null, null, null);
		}

		/// <summary>Use a pass code.</summary>
		public System.Collections.IEnumerator UsePassCode(int characterId, string passCode, System.Action<UsePassCodeResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress) {
			var path = "/codes/passcode";
			JsonData args = new JsonData();
			args["characterId"] = characterId;
			args["passCode"] = passCode;
			string jsonText = null;
			string errorText = null;
			foreach (var step in this.PostTextFromWww(this.BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, (x) => jsonText = x, (x) => errorText = x)) {
				yield return step;
			}

			if (error == null) {
				error = this.ErrorHandler;
			}
			if (errorText != null) {
				error(RESTART, -1, this.DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + this.BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
				yield break;
			}

			// Same Success and AllPresentCount mapping as the invite and serial code calls.
			this.ParseResponse<UsePassCodeResponse>("UsePassCode", jsonText, delegate(JsonData jsonData) {
				return new UsePassCodeResponse() {
					Success = (bool)jsonData.GetValueOrDefault("success"),
					AllPresentCount = (int)jsonData.GetValueOrDefault("allPresentCount"),
				};
			}, success, error);
		}

		/// <summary>Use a serial code.</summary>
		public IEnumerator UseSerialCode(int characterId, string serialCode, System.Action<UseSerialCodeResponse> success) {
			// Forwards to the full overload with null error, cancel and progress.
			return this.UseSerialCode(characterId, serialCode, success, null, null, null);
		}

		/// <summary>Use a serial code.</summary>
		public System.Collections.IEnumerator UseSerialCode(int characterId, string serialCode, System.Action<UseSerialCodeResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress) {
			var path = "/codes/serial";
			JsonData args = new JsonData();
			args["characterId"] = characterId;
			args["serialCode"] = serialCode;
			string jsonText = null;
			string errorText = null;
			foreach (var step in this.PostTextFromWww(this.BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, (x) => jsonText = x, (x) => errorText = x)) {
				yield return step;
			}

			if (error == null) {
				error = this.ErrorHandler;
			}
			if (errorText != null) {
				error(RESTART, -1, this.DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + this.BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
				yield break;
			}

			// Success and AllPresentCount are read the same way as for invite and pass codes.
			this.ParseResponse<UseSerialCodeResponse>("UseSerialCode", jsonText, delegate(JsonData jsonData) {
				return new UseSerialCodeResponse() {
					Success = (bool)jsonData.GetValueOrDefault("success"),
					AllPresentCount = (int)jsonData.GetValueOrDefault("allPresentCount"),
				};
			}, success, error);
		}

		/// <summary>
		/// ToJson for LIst -> List[?] (bugfix: LIstT file will be removed if empty (count==0) )
		/// </summary>
		private static JsonData ToJson<T>(List<T> list)
		{
			// Converts a list into a JSON array element by element, using JsonData.Add for each
			// item.
			var json = new JsonData();
			var count = list.Count;
			// JsonData.Add switches the JsonData to an array, so items keep their list order.
			if (count > 0) {
				for (int i = 0; i < count; i++) {
					json.Add(list[i]);
				}
			} else {
				// Adding a dummy 0 and clearing it leaves an array with no items, so it serializes
				// as [] instead of staying an untyped value.
				json.Add(0);
				json.Clear();
			}
			return json;
		}

		/// <summary>
		/// Shared reply handler: logs the text, parses it, and then calls exactly one of success or
		/// error unless an exception other than JsonException escapes.
		/// </summary>
		private void ParseResponse<T>(string methodName, string jsonText, Func<JsonData, T> parser, System.Action<T> success, RpcErrorHandler error)
		{
			// The raw text is logged before validation, so even replies that fail to parse appear
			// in the log.
			this.Log(methodName + " responded " + jsonText);
			try {
				// Validate runs before JsonMapper. Any JsonException from here on ends in the
				// catch below.
				var validatedText = Validate(jsonText);
				var jsonData = JsonMapper.ToObject(validatedText);
				// The debug message is logged even when the same reply also carries an rpcError.
				HandleDebugMessage(jsonData, this.Log);
				// HandleError returns true only after it has already called error, so success is
				// skipped for that reply.
				var handling = HandleError(jsonData, error);
				if (handling == false) {
					// success receives the typed response before RaiseResponded sees the raw
					// JsonData, so success handlers run first.
					success(parser(jsonData));
					RaiseResponded(jsonData);
				}
			} catch (JsonException) {
				// Parse failures use code -100 and append the raw text. Exceptions of other types
				// are not caught here and propagate out of the coroutine.
				error(RESTART, -100, "Json parse Error\n" + jsonText, null);
			}
		}

		/// <summary>
		/// Builds a GET URL from the token and the data pairs, then polls a WWW request frame by
		/// frame. Completion is reported through the same success and error callbacks as the POST
		/// path.
		/// </summary>
		private IEnumerable GetTextFromWww(string url, bool requiredToken, IDictionary<string, object> data, System.Action throwIfCancelRequested, System.Action<float> reportProgress, System.Action<string> success, System.Action<string> error)
		{
			// Create url & query
			foreach (var key in commonParameterList.Keys) {
				// Common parameters are written into the caller's dictionary and overwrite
				// same-named entries, so they remain there after the call.
				data[key] = commonParameterList[key];
			}
			string argsPath = string.Empty;
			if (requiredToken) {
				argsPath = this.AddQueryDelimiter(argsPath);
				// The token is appended without EscapeURL, unlike the data pairs below.
				argsPath += "token=" + this.SessionToken;
			}
			foreach (var pair in data) {
				argsPath = this.AddQueryDelimiter(argsPath);
				// Both key and value are escaped. Values go through ToString, so a null value
				// throws a NullReferenceException here.
				argsPath += WWW.EscapeURL(pair.Key) + "=" + WWW.EscapeURL(pair.Value.ToString());
			}

			string fullPath = url + argsPath;

			this.Log("request " + url);
			// The using block disposes the WWW once the success or error callback returns.
			using (var www = new WWW(fullPath)) {
				bool canceled = false;
				while (!www.isDone && !canceled) {
					if (throwIfCancelRequested != null) {
						throwIfCancelRequested();
					}
					if (reportProgress != null) {
						reportProgress(www.progress);
					}
					yield return null;
				}
				// A non-empty error string takes precedence. Response headers reach
				// OnResponseHeadersReceived only on success, before the body text is delivered.
				if (string.IsNullOrEmpty(www.error) == false) {
					error(www.error);
				} else {
					if (this.OnResponseHeadersReceived != null) {
						this.OnResponseHeadersReceived(www.responseHeaders);
					}
					success(www.text);
				}
			}
			yield break;
		}

		/// <summary>
		/// Sends a form body holding the optional token, the JSON arguments and a hex HMAC-SHA1
		/// signature, then waits frame by frame exactly as the GET path does.
		/// </summary>
		private IEnumerable PostTextFromWww(string url, bool requiredToken, JsonData data, System.Action throwIfCancelRequested, System.Action<float> reportProgress, System.Action<string> success, System.Action<string> error)
		{
			// Create Body
			foreach (var key in commonParameterList.Keys) {
				// The common parameters are written into the caller's JsonData and overwrite any
				// argument of the same name. This is why callers' debug messages built from args
				// include them.
				data[key] = commonParameterList[key];
			}
			string body = string.Empty;
			if (requiredToken) {
				// The token pair keeps its trailing ampersand so that the json pair follows
				// directly, e.g. token=T&json=....
				body += "token=" + this.SessionToken + "&";
			}
			// The HMAC key is the UTF-8 bytes of this fixed string and is the same for every
			// request.
			byte[] keyArray = Encoding.UTF8.GetBytes("SIGNATURE_KEY_PLACEHOLDER");
			// The signed message and the sent body differ: message holds the JSON text as is,
			// while body holds its URL-escaped form. The signature therefore covers the unescaped
			// text.
			var message = body;
			message += "json=" + data.ToJson();
			body += "json=" + WWW.EscapeURL(data.ToJson());
			byte[] messageArray = Encoding.UTF8.GetBytes(message);
			// HMAC-SHA1 yields 20 bytes, written as 40 lowercase hex digits; for example, byte
			// 0x0A becomes 0a. The signature pair is appended last and is not part of the signed
			// message.
			using (var hmac = new HMACSHA1(keyArray)) {
				var hashArray = hmac.ComputeHash(messageArray);
				var hexdigest = new StringBuilder(hashArray.Length * 2);
				foreach (byte b in hashArray) {
					hexdigest.AppendFormat("{0:x2}", b);
				}
				body += "&signature=" + hexdigest.ToString();
			}
			// Passing the body bytes to WWW makes it issue a POST instead of a GET.
			byte[] byteArray = Encoding.UTF8.GetBytes(body);

			// The log shows the unescaped JSON with the common parameters but without the token or
			// the signature.
			this.Log("request " + url + " json=" + data.ToJson());
			using (var www = new WWW(url, byteArray)) {
				bool canceled = false;
				while (!www.isDone && !canceled) {
					if (throwIfCancelRequested != null) {
						throwIfCancelRequested();
					}
					if (reportProgress != null) {
						reportProgress(www.progress);
					}
					yield return null;
				}
				// As on the GET path, exactly one callback fires, and headers are published only
				// when there is no error.
				if (string.IsNullOrEmpty(www.error) == false) {
					error(www.error);
				} else {
					if (this.OnResponseHeadersReceived != null) {
						this.OnResponseHeadersReceived(www.responseHeaders);
					}
					success(www.text);
				}
			}
			yield break;
		}

		/// <summary>
		/// Returns false without calling error when rpcError or its errorType is absent, so
		/// ParseResponse treats such replies as success.
		/// </summary>
		public static bool HandleError(JsonData jsonData, RpcErrorHandler error)
		{
			JsonData rpcErrorData;
			if (jsonData.TryGetValue("rpcError", out rpcErrorData) == false) {
				return false;
			}

			JsonData errorTypeData;
			if (rpcErrorData.TryGetValue("errorType", out errorTypeData) == false) {
				return false;
			}
			string errorType = (string)errorTypeData;

			// Missing fields get defaults: code -1, message empty, targetScene null. For example,
			// {"rpcError":{"errorType":"X"}} calls error("X", -1, "", null) and returns true.
			int errorCode = -1;
			JsonData codeData;
			if (rpcErrorData.TryGetValue("code", out codeData)) {
				// These casts require code to be a JSON integer and the other fields to be
				// strings; a value of another JSON type makes the cast throw.
				errorCode = (int)codeData;
			}

			string errorMessage = string.Empty;
			JsonData messageData;
			if (rpcErrorData.TryGetValue("message", out messageData)) {
				errorMessage = (string)messageData;
			}

			JsonData targetSceneData;
			string targetScene = null;
			if (rpcErrorData.TryGetValue("targetScene", out targetSceneData)) {
				targetScene = (string)targetSceneData;
			}

			// error must be non-null here; ParseResponse guarantees this only when its caller
			// already replaced a null handler.
			error(errorType, errorCode, errorMessage, targetScene);
			return true;
		}

		public static void HandleDebugMessage(JsonData jsonData, System.Action<string> logger)
		{
			JsonData debugData;
			// Logs debugMessage only when the key is present, and its value must be a string for
			// the cast to succeed.
			if (jsonData.TryGetValue("debugMessage", out debugData)) {
				logger((string)debugData);
			}
		}
	}
}
