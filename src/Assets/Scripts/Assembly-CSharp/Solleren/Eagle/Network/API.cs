/*
 * Sends character, equipment, guild, trial, hole and account requests to a game server as Unity
 * coroutines, each posting a JSON argument object to a fixed path under BaseUrl. Every full
 * overload follows the same order: fill args, run PostTextFromWww to its end while re-yielding its
 * steps, fall back to ErrorHandler when no error callback was given, then either report a
 * transport failure with RESTART or pass the body to ParseResponse with a lambda that builds the
 * typed response. The shorter overloads forward to the full ones with null error, cancellation and
 * progress callbacks. Results reach callers only through the success and error callbacks; the
 * enumerator carries the request's wait steps.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

using LitJson;

namespace Solleren.Eagle.Network
{
	public partial class API : APIInterface
	{
		/// <summary>
		/// Posts the hair and face choice for characterId and hands the returned equipment info to
		/// success. A null item id leaves its key out of the request instead of sending a JSON
		/// null. For example, hair 12 and face null post
		/// {"characterId":N,"hairMainCharacterItemId":12}.
		/// </summary>
		public IEnumerator ChangeAvatarCustomize(int characterId, int? hairMainCharacterItemId, int? faceMainCharacterItemId, Action<ChangeAvatarCustomizeResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			var path = "/equipment/change_avatar_customize";
			var args = new JsonData();
			args["characterId"] = characterId;
			if (hairMainCharacterItemId.HasValue) {
				args["hairMainCharacterItemId"] = hairMainCharacterItemId.HasValue ? (JsonData)hairMainCharacterItemId.Value : null;
			}
			if (faceMainCharacterItemId.HasValue) {
				args["faceMainCharacterItemId"] = faceMainCharacterItemId.HasValue ? (JsonData)faceMainCharacterItemId.Value : null;
			}
			{
				// These locals are set only by the two callbacks passed below. A non-null
				// errorText is the only sign this method checks for a failed request.
				var text = (string)null;
				var errorText = (string)null;

				// Each step is re-yielded so the coroutine runner waits on the request. text and
				// errorText are read only after this loop has finished. throwIfCancelRequested and
				// reportProgress are passed on unchanged and are null when a short overload is
				// used.
				foreach (var x in PostTextFromWww(BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, x => text = x, x => errorText = x)) {
					yield return x;
				}

				// The default handler is chosen only after the request. This way a null error
				// argument, as the short overloads pass, is still reported through ErrorHandler.
				if (error == null) {
					error = ErrorHandler;
				}

				// Release builds pass only DefaultErrorMessage. Debug builds append the URL, the
				// request JSON and the raw error. For example, a failed name change gets "\n" +
				// BaseUrl + "/characters/change_name {"characterId":5,"name":"A"}\n" + errorText.
				// The error code is always -1 with a RESTART action.
				if (errorText != null) {
					error(RESTART, -1, DefaultErrorMessage + (Debug.isDebugBuild ? ("\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText) : string.Empty), null);
				}
				else {
					// ParseResponse receives the method name, the raw body, a mapper from parsed
					// JSON to the typed response, and both callbacks. The success or error
					// callback is invoked from there, not here.
					ParseResponse("ChangeAvatarCustomize", text, jsonData => {
						var response = new ChangeAvatarCustomizeResponse();
						response.CharacterEquipmentInfo = CharacterEquipmentInfo.Create(jsonData.GetValueOrDefault("characterEquipmentInfo"));

						return response;
					}, success, error);
				}
			}
		}

		/// <summary>
		/// Equipment-change overload without error, cancellation or progress callbacks; it forwards
		/// null for all three.
		/// </summary>
		public IEnumerator ChangeCharacterEquipment(int characterId, int? headMainCharacterItemId, List<int?> headSubCharacterItemIdList, int? upperBodyMainCharacterItemId, List<int?> upperBodySubCharacterItemIdList, int? lowerBodyMainCharacterItemId, List<int?> lowerBodySubCharacterItemIdList, int? handsMainCharacterItemId, List<int?> handsSubCharacterItemIdList, int? feetMainCharacterItemId, List<int?> feetSubCharacterItemIdList, int? clubMainCharacterItemId, List<int?> clubSubCharacterItemIdList, int? accessoryMainCharacterItemId, List<int?> accessorySubCharacterItemIdList, Action<ChangeCharacterEquipmentResponse> success)
		{
			return
				ChangeCharacterEquipment(characterId, headMainCharacterItemId, headSubCharacterItemIdList, upperBodyMainCharacterItemId, upperBodySubCharacterItemIdList, lowerBodyMainCharacterItemId, lowerBodySubCharacterItemIdList, handsMainCharacterItemId, handsSubCharacterItemIdList, feetMainCharacterItemId, feetSubCharacterItemIdList, clubMainCharacterItemId, clubSubCharacterItemIdList, accessoryMainCharacterItemId, accessorySubCharacterItemIdList, success, null, null, null);
		}

		/// <summary>
		/// Changes what a character wears in seven slots: head, upper body, lower body, hands,
		/// feet, club and accessory. Each slot takes one main item id and a list of sub item ids.
		/// Only the arguments given go into the request. A call that sets only
		/// feetMainCharacterItemId = 40 posts characterId plus that one key, and the response
		/// carries the resulting equipment info.
		/// </summary>
		public IEnumerator ChangeCharacterEquipment(int characterId, int? headMainCharacterItemId, List<int?> headSubCharacterItemIdList, int? upperBodyMainCharacterItemId, List<int?> upperBodySubCharacterItemIdList, int? lowerBodyMainCharacterItemId, List<int?> lowerBodySubCharacterItemIdList, int? handsMainCharacterItemId, List<int?> handsSubCharacterItemIdList, int? feetMainCharacterItemId, List<int?> feetSubCharacterItemIdList, int? clubMainCharacterItemId, List<int?> clubSubCharacterItemIdList, int? accessoryMainCharacterItemId, List<int?> accessorySubCharacterItemIdList, Action<ChangeCharacterEquipmentResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			var path = "/equipment/change";
			var args = new JsonData();
			args["characterId"] = characterId;
			if (headMainCharacterItemId.HasValue) {
				args["headMainCharacterItemId"] = headMainCharacterItemId.HasValue ? (JsonData)headMainCharacterItemId.Value : null;
			}
			// Lists are tested for null, not for emptiness, so an empty list is still sent under
			// its key. The nullable elements are handed to ToJson as they are.
			if (headSubCharacterItemIdList != null) {
				args["headSubCharacterItemIdList"] = ToJson(headSubCharacterItemIdList);
			}
			if (upperBodyMainCharacterItemId.HasValue) {
				args["upperBodyMainCharacterItemId"] = upperBodyMainCharacterItemId.HasValue ? (JsonData)upperBodyMainCharacterItemId.Value : null;
			}
			if (upperBodySubCharacterItemIdList != null) {
				args["upperBodySubCharacterItemIdList"] = ToJson(upperBodySubCharacterItemIdList);
			}
			if (lowerBodyMainCharacterItemId.HasValue) {
				args["lowerBodyMainCharacterItemId"] = lowerBodyMainCharacterItemId.HasValue ? (JsonData)lowerBodyMainCharacterItemId.Value : null;
			}
			if (lowerBodySubCharacterItemIdList != null) {
				args["lowerBodySubCharacterItemIdList"] = ToJson(lowerBodySubCharacterItemIdList);
			}
			if (handsMainCharacterItemId.HasValue) {
				args["handsMainCharacterItemId"] = handsMainCharacterItemId.HasValue ? (JsonData)handsMainCharacterItemId.Value : null;
			}
			if (handsSubCharacterItemIdList != null) {
				args["handsSubCharacterItemIdList"] = ToJson(handsSubCharacterItemIdList);
			}
			if (feetMainCharacterItemId.HasValue) {
				args["feetMainCharacterItemId"] = feetMainCharacterItemId.HasValue ? (JsonData)feetMainCharacterItemId.Value : null;
			}
			if (feetSubCharacterItemIdList != null) {
				args["feetSubCharacterItemIdList"] = ToJson(feetSubCharacterItemIdList);
			}
			if (clubMainCharacterItemId.HasValue) {
				args["clubMainCharacterItemId"] = clubMainCharacterItemId.HasValue ? (JsonData)clubMainCharacterItemId.Value : null;
			}
			if (clubSubCharacterItemIdList != null) {
				args["clubSubCharacterItemIdList"] = ToJson(clubSubCharacterItemIdList);
			}
			if (accessoryMainCharacterItemId.HasValue) {
				args["accessoryMainCharacterItemId"] = accessoryMainCharacterItemId.HasValue ? (JsonData)accessoryMainCharacterItemId.Value : null;
			}
			if (accessorySubCharacterItemIdList != null) {
				args["accessorySubCharacterItemIdList"] = ToJson(accessorySubCharacterItemIdList);
			}
			{
				var text = (string)null;
				var errorText = (string)null;

				foreach (var x in PostTextFromWww(BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, x => text = x, x => errorText = x)) {
					yield return x;
				}

				if (error == null) {
					error = ErrorHandler;
				}

				if (errorText != null) {
					error(RESTART, -1, DefaultErrorMessage + (Debug.isDebugBuild ? ("\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText) : string.Empty), null);
				}
				else {
					// The mapper reads only characterEquipmentInfo, the same field the avatar
					// customization request maps.
					ParseResponse("ChangeCharacterEquipment", text, jsonData => {
						var response = new ChangeCharacterEquipmentResponse();
						response.CharacterEquipmentInfo = CharacterEquipmentInfo.Create(jsonData.GetValueOrDefault("characterEquipmentInfo"));

						return response;
					}, success, error);
				}
			}
		}

		/// <summary>
		/// Name-change overload that passes null error, cancellation and progress callbacks.
		/// </summary>
		public IEnumerator ChangeCharacterName(int characterId, string name, Action<ChangeCharacterNameResponse> success)
		{
			return
				ChangeCharacterName(characterId, name, success, null, null, null);
		}

		/// <summary>
		/// Posts a new name for characterId and returns the server's updated character info through
		/// success.
		/// </summary>
		public IEnumerator ChangeCharacterName(int characterId, string name, Action<ChangeCharacterNameResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			var path = "/characters/change_name";
			var args = new JsonData();
			args["characterId"] = characterId;
			// The name is sent as given, with no length, empty or null check before the request.
			args["name"] = name;
			{
				var text = (string)null;
				var errorText = (string)null;

				foreach (var x in PostTextFromWww(BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, x => text = x, x => errorText = x)) {
					yield return x;
				}

				if (error == null) {
					error = ErrorHandler;
				}

				if (errorText != null) {
					error(RESTART, -1, DefaultErrorMessage + (Debug.isDebugBuild ? ("\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText) : string.Empty), null);
				}
				else {
					ParseResponse("ChangeCharacterName", text, jsonData => {
						var response = new ChangeCharacterNameResponse();
						response.CharacterInfo = CharacterInfo.Create(jsonData.GetValueOrDefault("characterInfo"));

						return response;
					}, success, error);
				}
			}
		}

		/// <summary>
		/// Overload of the guild membership change that supplies no error, cancellation or progress
		/// callbacks.
		/// </summary>
		public IEnumerator ChangeMembershipType(int guildId, int characterId, int promotedCharacterId, int membershipType, Action<ChangeMembershipTypeResponse> success)
		{
			return
				ChangeMembershipType(guildId, characterId, promotedCharacterId, membershipType, success, null, null, null);
		}

		/// <summary>
		/// Posts a membership change for promotedCharacterId within guildId, with characterId sent
		/// alongside as a separate key. The result is only a success flag.
		/// </summary>
		public IEnumerator ChangeMembershipType(int guildId, int characterId, int promotedCharacterId, int membershipType, Action<ChangeMembershipTypeResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			var path = "/guild_member/change_type";
			var args = new JsonData();
			args["guildId"] = guildId;
			args["characterId"] = characterId;
			args["promotedCharacterId"] = promotedCharacterId;
			// membershipType is sent as a raw integer; this method gives no meaning or range to
			// its values.
			args["membershipType"] = membershipType;
			{
				var text = (string)null;
				var errorText = (string)null;

				foreach (var x in PostTextFromWww(BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, x => text = x, x => errorText = x)) {
					yield return x;
				}

				if (error == null) {
					error = ErrorHandler;
				}

				if (errorText != null) {
					error(RESTART, -1, DefaultErrorMessage + (Debug.isDebugBuild ? ("\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText) : string.Empty), null);
				}
				else {
					ParseResponse("ChangeMembershipType", text, jsonData => {
						var response = new ChangeMembershipTypeResponse();
						// success is read with a plain (bool) cast. The replay-comment and
						// app-reward mappers use nullable casts for their optional fields instead.
						response.Success = (bool)jsonData.GetValueOrDefault("success");

						return response;
					}, success, error);
				}
			}
		}

		/// <summary>
		/// Replay-comment overload that forwards null for the error, cancellation and progress
		/// callbacks.
		/// </summary>
		public IEnumerator ChangeReplayBattleComment(int characterId, string comment, Action<ChangeReplayBattleCommentResponse> success)
		{
			return
				ChangeReplayBattleComment(characterId, comment, success, null, null, null);
		}

		/// <summary>
		/// Posts a replay battle comment for characterId. The server returns the character info and
		/// whether an earlier comment was replaced.
		/// </summary>
		public IEnumerator ChangeReplayBattleComment(int characterId, string comment, Action<ChangeReplayBattleCommentResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			var path = "/characters/change_replay_battle_comment";
			var args = new JsonData();
			args["characterId"] = characterId;
			args["comment"] = comment;
			{
				var text = (string)null;
				var errorText = (string)null;

				foreach (var x in PostTextFromWww(BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, x => text = x, x => errorText = x)) {
					yield return x;
				}

				if (error == null) {
					error = ErrorHandler;
				}

				if (errorText != null) {
					error(RESTART, -1, DefaultErrorMessage + (Debug.isDebugBuild ? ("\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText) : string.Empty), null);
				}
				else {
					ParseResponse("ChangeReplayBattleComment", text, jsonData => {
						var response = new ChangeReplayBattleCommentResponse();
						response.CharacterInfo = CharacterInfo.Create(jsonData.GetValueOrDefault("characterInfo"));
						// Read as bool?, so the response can leave isReplaced out or null and
						// still map.
						response.IsReplaced = (bool?)jsonData.GetValueOrDefault("isReplaced");

						return response;
					}, success, error);
				}
			}
		}

		/// <summary>
		/// Unlocked-hole query overload that passes null for the three optional callbacks.
		/// </summary>
		public IEnumerator CharacterUnlockedHoleList(int characterId, Action<CharacterUnlockedHoleListResponse> success)
		{
			return
				CharacterUnlockedHoleList(characterId, success, null, null, null);
		}

		/// <summary>
		/// Fetches the holes the character has unlocked, using POST like every other request here,
		/// with characterId as the only argument.
		/// </summary>
		public IEnumerator CharacterUnlockedHoleList(int characterId, Action<CharacterUnlockedHoleListResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			var path = "/holes/character_unlocked";
			var args = new JsonData();
			args["characterId"] = characterId;
			{
				var text = (string)null;
				var errorText = (string)null;

				foreach (var x in PostTextFromWww(BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, x => text = x, x => errorText = x)) {
					yield return x;
				}

				if (error == null) {
					error = ErrorHandler;
				}

				if (errorText != null) {
					error(RESTART, -1, DefaultErrorMessage + (Debug.isDebugBuild ? ("\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText) : string.Empty), null);
				}
				else {
					ParseResponse("CharacterUnlockedHoleList", text, jsonData => {
						var response = new CharacterUnlockedHoleListResponse();
						// CreateList builds the whole collection from the unlockedHoles field.
						// Other requests here map a single object with Create.
						response.UnlockedHoles = CharacterHoleInfo.CreateList(jsonData.GetValueOrDefault("unlockedHoles"));

						return response;
					}, success, error);
				}
			}
		}

		/// <summary>
		/// Overload for clearing a trial event stage that leaves the error, cancellation and
		/// progress callbacks null.
		/// </summary>
		public IEnumerator ClearTrialEventStage(int characterId, int masterTrialEventCode, int stageNumber, Action<ClearTrialEventStageResponse> success)
		{
			return
				ClearTrialEventStage(characterId, masterTrialEventCode, stageNumber, success, null, null, null);
		}

		/// <summary>
		/// Posts to /trial_event/cheat_clear with the event code and stage number. It returns a
		/// success flag.
		/// </summary>
		public IEnumerator ClearTrialEventStage(int characterId, int masterTrialEventCode, int stageNumber, Action<ClearTrialEventStageResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			var path = "/trial_event/cheat_clear";
			var args = new JsonData();
			args["characterId"] = characterId;
			// The key here is masterTrialEventCode, while ConfirmTrialEventStage sends the event
			// code as trialEventCode. Each endpoint expects its own key name.
			args["masterTrialEventCode"] = masterTrialEventCode;
			args["stageNumber"] = stageNumber;
			{
				var text = (string)null;
				var errorText = (string)null;

				foreach (var x in PostTextFromWww(BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, x => text = x, x => errorText = x)) {
					yield return x;
				}

				if (error == null) {
					error = ErrorHandler;
				}

				if (errorText != null) {
					error(RESTART, -1, DefaultErrorMessage + (Debug.isDebugBuild ? ("\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText) : string.Empty), null);
				}
				else {
					ParseResponse("ClearTrialEventStage", text, jsonData => {
						var response = new ClearTrialEventStageResponse();
						response.Success = (bool)jsonData.GetValueOrDefault("success");

						return response;
					}, success, error);
				}
			}
		}

		/// <summary>
		/// Overload for clearing a trial stage that forwards null for the error, cancellation and
		/// progress callbacks.
		/// </summary>
		public IEnumerator ClearTrialStage(int characterId, int stageNumber, Action<ClearTrialStageResponse> success)
		{
			return
				ClearTrialStage(characterId, stageNumber, success, null, null, null);
		}

		/// <summary>
		/// Same as the event variant but posts to /trial/cheat_clear, with no event code, only
		/// characterId and stageNumber.
		/// </summary>
		public IEnumerator ClearTrialStage(int characterId, int stageNumber, Action<ClearTrialStageResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			var path = "/trial/cheat_clear";
			var args = new JsonData();
			args["characterId"] = characterId;
			args["stageNumber"] = stageNumber;
			{
				var text = (string)null;
				var errorText = (string)null;

				foreach (var x in PostTextFromWww(BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, x => text = x, x => errorText = x)) {
					yield return x;
				}

				if (error == null) {
					error = ErrorHandler;
				}

				if (errorText != null) {
					error(RESTART, -1, DefaultErrorMessage + (Debug.isDebugBuild ? ("\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText) : string.Empty), null);
				}
				else {
					ParseResponse("ClearTrialStage", text, jsonData => {
						var response = new ClearTrialStageResponse();
						response.Success = (bool)jsonData.GetValueOrDefault("success");

						return response;
					}, success, error);
				}
			}
		}

		/// <summary>
		/// Combine overload without error, cancellation or progress callbacks.
		/// </summary>
		public IEnumerator CombineEquipment(int characterId, int baseCharacterItemId, List<int> mergeCharacterItemIdList, Action<CombineEquipmentResponse> success)
		{
			return
				CombineEquipment(characterId, baseCharacterItemId, mergeCharacterItemIdList, success, null, null, null);
		}

		/// <summary>
		/// Merges the items in mergeCharacterItemIdList into baseCharacterItemId. The response
		/// carries both the resulting item info and the character's equipment info, so a caller can
		/// refresh inventory and loadout together.
		/// </summary>
		public IEnumerator CombineEquipment(int characterId, int baseCharacterItemId, List<int> mergeCharacterItemIdList, Action<CombineEquipmentResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			var path = "/equipment/combine";
			var args = new JsonData();
			args["characterId"] = characterId;
			args["baseCharacterItemId"] = baseCharacterItemId;
			// Unlike the sub item lists in ChangeCharacterEquipment, this list is always written,
			// with no null check first.
			args["mergeCharacterItemIdList"] = ToJson(mergeCharacterItemIdList);
			{
				var text = (string)null;
				var errorText = (string)null;

				foreach (var x in PostTextFromWww(BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, x => text = x, x => errorText = x)) {
					yield return x;
				}

				if (error == null) {
					error = ErrorHandler;
				}

				if (errorText != null) {
					error(RESTART, -1, DefaultErrorMessage + (Debug.isDebugBuild ? ("\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText) : string.Empty), null);
				}
				else {
					ParseResponse("CombineEquipment", text, jsonData => {
						var response = new CombineEquipmentResponse();
						response.CharacterItemInfo = CharacterItemInfo.Create(jsonData.GetValueOrDefault("characterItemInfo"));
						response.CharacterEquipmentInfo = CharacterEquipmentInfo.Create(jsonData.GetValueOrDefault("characterEquipmentInfo"));

						return response;
					}, success, error);
				}
			}
		}

		/// <summary>
		/// Hole-confirm overload with null error, cancellation and progress callbacks.
		/// </summary>
		public IEnumerator ConfirmHole(int characterId, int masterHoleCode, Action<ConfirmHoleResponse> success)
		{
			return
				ConfirmHole(characterId, masterHoleCode, success, null, null, null);
		}

		/// <summary>
		/// Posts characterId and masterHoleCode and returns the character's info for that hole.
		/// </summary>
		public IEnumerator ConfirmHole(int characterId, int masterHoleCode, Action<ConfirmHoleResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			var path = "/holes/confirm";
			var args = new JsonData();
			args["characterId"] = characterId;
			args["masterHoleCode"] = masterHoleCode;
			{
				var text = (string)null;
				var errorText = (string)null;

				foreach (var x in PostTextFromWww(BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, x => text = x, x => errorText = x)) {
					yield return x;
				}

				if (error == null) {
					error = ErrorHandler;
				}

				if (errorText != null) {
					error(RESTART, -1, DefaultErrorMessage + (Debug.isDebugBuild ? ("\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText) : string.Empty), null);
				}
				else {
					ParseResponse("ConfirmHole", text, jsonData => {
						var response = new ConfirmHoleResponse();
						response.CharacterHoleInfo = CharacterHoleInfo.Create(jsonData.GetValueOrDefault("characterHoleInfo"));

						return response;
					}, success, error);
				}
			}
		}

		/// <summary>
		/// Trial event stage confirm overload that forwards null for the error, cancellation and
		/// progress callbacks.
		/// </summary>
		public IEnumerator ConfirmTrialEventStage(int characterId, int trialEventCode, int trialEventStageNumber, Action<ConfirmTrialEventStageResponse> success)
		{
			return
				ConfirmTrialEventStage(characterId, trialEventCode, trialEventStageNumber, success, null, null, null);
		}

		/// <summary>
		/// Asks the server whether the character may enter a trial event stage. The answer comes
		/// back as the allowed flag rather than a success flag.
		/// </summary>
		public IEnumerator ConfirmTrialEventStage(int characterId, int trialEventCode, int trialEventStageNumber, Action<ConfirmTrialEventStageResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			var path = "/trial_event/confirm";
			var args = new JsonData();
			args["characterId"] = characterId;
			args["trialEventCode"] = trialEventCode;
			args["trialEventStageNumber"] = trialEventStageNumber;
			{
				var text = (string)null;
				var errorText = (string)null;

				foreach (var x in PostTextFromWww(BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, x => text = x, x => errorText = x)) {
					yield return x;
				}

				if (error == null) {
					error = ErrorHandler;
				}

				if (errorText != null) {
					error(RESTART, -1, DefaultErrorMessage + (Debug.isDebugBuild ? ("\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText) : string.Empty), null);
				}
				else {
					ParseResponse("ConfirmTrialEventStage", text, jsonData => {
						var response = new ConfirmTrialEventStageResponse();
						response.Allowed = (bool)jsonData.GetValueOrDefault("allowed");

						return response;
					}, success, error);
				}
			}
		}

		/// <summary>
		/// Trial stage confirm overload that passes null error, cancellation and progress
		/// callbacks.
		/// </summary>
		public IEnumerator ConfirmTrialStage(int characterId, int trialStageNumber, Action<ConfirmTrialStageResponse> success)
		{
			return
				ConfirmTrialStage(characterId, trialStageNumber, success, null, null, null);
		}

		/// <summary>
		/// Same check as ConfirmTrialEventStage for non-event trials, sending trialStageNumber with
		/// no event code.
		/// </summary>
		public IEnumerator ConfirmTrialStage(int characterId, int trialStageNumber, Action<ConfirmTrialStageResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			var path = "/trial/confirm";
			var args = new JsonData();
			args["characterId"] = characterId;
			args["trialStageNumber"] = trialStageNumber;
			{
				var text = (string)null;
				var errorText = (string)null;

				foreach (var x in PostTextFromWww(BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, x => text = x, x => errorText = x)) {
					yield return x;
				}

				if (error == null) {
					error = ErrorHandler;
				}

				if (errorText != null) {
					error(RESTART, -1, DefaultErrorMessage + (Debug.isDebugBuild ? ("\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText) : string.Empty), null);
				}
				else {
					ParseResponse("ConfirmTrialStage", text, jsonData => {
						var response = new ConfirmTrialStageResponse();
						response.Allowed = (bool)jsonData.GetValueOrDefault("allowed");

						return response;
					}, success, error);
				}
			}
		}

		/// <summary>
		/// App reward confirm overload with no error, cancellation or progress callbacks.
		/// </summary>
		public IEnumerator ConfirmUserAppReward(Action<ConfirmUserAppRewardResponse> success)
		{
			return
				ConfirmUserAppReward(success, null, null, null);
		}

		/// <summary>
		/// The only request here with no arguments at all: no characterId or other key is added to
		/// args before posting.
		/// </summary>
		public IEnumerator ConfirmUserAppReward(Action<ConfirmUserAppRewardResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			var path = "/users/confirm_app_reward";
			var args = new JsonData();
			{
				var text = (string)null;
				var errorText = (string)null;

				foreach (var x in PostTextFromWww(BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, x => text = x, x => errorText = x)) {
					yield return x;
				}

				if (error == null) {
					error = ErrorHandler;
				}

				if (errorText != null) {
					error(RESTART, -1, DefaultErrorMessage + (Debug.isDebugBuild ? ("\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText) : string.Empty), null);
				}
				else {
					ParseResponse("ConfirmUserAppReward", text, jsonData => {
						var response = new ConfirmUserAppRewardResponse();
						// Read as int?, so a response without appRewardCode maps to a null code
						// rather than a number.
						response.AppRewardCode = (int?)jsonData.GetValueOrDefault("appRewardCode");

						return response;
					}, success, error);
				}
			}
		}

		/// <summary>
		/// Android receipt overload that forwards purchaseData and signature unchanged, with null
		/// error, cancellation and progress callbacks, to the fuller overload of the same name.
		/// </summary>
		public IEnumerator ConsumeAndroidReceipt(int characterId, string purchaseData, string signature, Action<ConsumeAndroidReceiptResponse> success)
		{
			return
				ConsumeAndroidReceipt(characterId, purchaseData, signature, success, null, null, null);
		}
	}
}
