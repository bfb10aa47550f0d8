/*
 * Turns the callback-style methods of APIInterface into Task-returning extension methods, one pair
 * per server call. Each short overload forwards to its long twin with a null progress. The long
 * overload creates a fresh CancellationTokenSource, a check callback bound to it and an optional
 * progress delegate. It then returns a task whose body calls the matching api method with the
 * caller's arguments, followed by the task's success callback, ThrowOnError, the check and the
 * progress delegate. The same source is attached to the task as Cancellation, so the task and the
 * api's checks share that one object. Calls share no state: each task owns its own source and
 * closures.
 */
using Solleren.IteratorTasks;
using System.Collections.Generic;
using UnityEngine;
using System;

namespace Solleren.Eagle.Network
{
    /// <summary>
    /// Because these are extension methods, api.LoginAsync(t) and APIApiExtensions.LoginAsync(api,
    /// t) are the same call. A null api is not rejected here: the wrappers only capture it, and it
    /// is dereferenced when the task invokes the lambda body.
    /// </summary>
    public static class APIApiExtensions
    {
        /// <summary>
        /// Passes null as the progress, which the long overload turns into a null report delegate.
        /// Example: CheckVersionAsync(api, null, 3) becomes CheckVersionAsync(api, null, 3, null),
        /// and os stays null all the way into api.CheckVersion.
        /// </summary>
        public static Task<CheckVersionResponse> CheckVersionAsync(this APIInterface api, int? os, int version){
			return CheckVersionAsync (api, os, version, null);
		}
			
		/// <summary>
		/// Builds its result in three steps: a cancellation source, two callbacks derived from it
		/// and from progress, and a task wrapping api.CheckVersion. Nothing here contacts the api;
		/// the call lives inside the lambda handed to the task.
		/// </summary>
		public static Task<CheckVersionResponse> CheckVersionAsync(this APIInterface api, int? os, int version, IProgress<float> progress){
			// A new source on each call, so two CheckVersion tasks created back to back cancel
			// independently. The same object is stored below as the task's Cancellation, which
			// links cancelling the task to the check the api runs.
			var cts = new CancellationTokenSource ();

			// The lambda captures the cts variable rather than a snapshot of its state. The token
			// is read each time the api invokes this callback, so a cancel requested after the
			// task was built is still seen at the next check.
			Action throwIfCancellationRequested = () => {
				cts.Token.ThrowIfCancellationRequested ();
			};

			// Stays null when no progress object is given. The api then receives null as its
			// report argument, so each api method must accept a missing progress callback.
			Action<float> report = null;
			if (progress != null) {
				// The method-group conversion binds the delegate to this progress instance. A
				// report(0.25f) from the api becomes progress.Report(0.25f), and the value passes
				// through unscaled.
				report = progress.Report;
			}

			// The task supplies success. The api receives its own arguments first, then success,
			// ThrowOnError, the cancellation check and report; every wrapper below keeps that same
			// order. The object initializer attaches cts to the exact task instance that is
			// returned.
			return new Task<CheckVersionResponse>(
				success => api
					.CheckVersion(os, version, success, ThrowOnError, throwIfCancellationRequested, report)
			) { Cancellation = cts };
		}

        /// <summary>
        /// Forwards with a null progress. The token string reaches api.Login unchanged, including
        /// when it is null.
        /// </summary>
        public static Task<LoginResponse> LoginAsync(this APIInterface api, string token){
			return LoginAsync (api, token, null);
		}
			
		/// <summary>
		/// Wraps api.Login. The token is the only data argument, and it goes ahead of the four
		/// callbacks. An error from Login surfaces as the RpcException built by ThrowOnError.
		/// </summary>
		public static Task<LoginResponse> LoginAsync(this APIInterface api, string token, IProgress<float> progress){
			var cts = new CancellationTokenSource ();

			Action throwIfCancellationRequested = () => {
				cts.Token.ThrowIfCancellationRequested ();
			};

			Action<float> report = null;
			if (progress != null) {
				report = progress.Report;
			}

			return new Task<LoginResponse>(
				success => api
					.Login(token, success, ThrowOnError, throwIfCancellationRequested, report)
			) { Cancellation = cts };
		}

        /// <summary>
        /// The overload with no arguments only adds the null progress. LogoutAsync(api) is
        /// therefore identical to LogoutAsync(api, null).
        /// </summary>
        public static Task<LogoutResponse> LogoutAsync(this APIInterface api){
			return LogoutAsync (api, null);
		}
			
		/// <summary>
		/// api.Logout gets no data arguments, just success, ThrowOnError, the cancellation check
		/// and report. The source is still created, so even this parameterless call can be
		/// cancelled through the task.
		/// </summary>
		public static Task<LogoutResponse> LogoutAsync(this APIInterface api, IProgress<float> progress){
			var cts = new CancellationTokenSource ();

			Action throwIfCancellationRequested = () => {
				cts.Token.ThrowIfCancellationRequested ();
			};

			Action<float> report = null;
			if (progress != null) {
				report = progress.Report;
			}

			return new Task<LogoutResponse>(
				success => api
					.Logout(success, ThrowOnError, throwIfCancellationRequested, report)
			) { Cancellation = cts };
		}

        /// <summary>
        /// Forwards name with a null progress; the name is not trimmed or checked here.
        /// </summary>
        public static Task<SanitizeCharacterNameResponse> SanitizeCharacterNameAsync(this APIInterface api, string name){
			return SanitizeCharacterNameAsync (api, name, null);
		}
			
		/// <summary>
		/// Wraps api.SanitizeCharacterName. Whatever the response holds comes from the api through
		/// success; this wrapper does not alter the name before sending it.
		/// </summary>
		public static Task<SanitizeCharacterNameResponse> SanitizeCharacterNameAsync(this APIInterface api, string name, IProgress<float> progress){
			var cts = new CancellationTokenSource ();

			Action throwIfCancellationRequested = () => {
				cts.Token.ThrowIfCancellationRequested ();
			};

			Action<float> report = null;
			if (progress != null) {
				report = progress.Report;
			}

			return new Task<SanitizeCharacterNameResponse>(
				success => api
					.SanitizeCharacterName(name, success, ThrowOnError, throwIfCancellationRequested, report)
			) { Cancellation = cts };
		}

        /// <summary>
        /// Forwards with a null progress. TapGameStartAsync(api) and TapGameStartAsync(api, null)
        /// behave the same.
        /// </summary>
        public static Task<TapGameStartResponse> TapGameStartAsync(this APIInterface api){
			return TapGameStartAsync (api, null);
		}
			
		/// <summary>
		/// Wraps api.TapGameStart, which takes only the callback arguments. Passing a progress
		/// object makes its Report method the fourth callback; omitting it leaves report null.
		/// </summary>
		public static Task<TapGameStartResponse> TapGameStartAsync(this APIInterface api, IProgress<float> progress){
			var cts = new CancellationTokenSource ();

			Action throwIfCancellationRequested = () => {
				cts.Token.ThrowIfCancellationRequested ();
			};

			Action<float> report = null;
			if (progress != null) {
				report = progress.Report;
			}

			return new Task<TapGameStartResponse>(
				success => api
					.TapGameStart(success, ThrowOnError, throwIfCancellationRequested, report)
			) { Cancellation = cts };
		}

        /// <summary>
        /// guildRequestId is int? and may be null. The short form keeps whatever was given and only
        /// adds the null progress.
        /// </summary>
        public static Task<AcceptGuildRequestResponse> AcceptGuildRequestAsync(this APIInterface api, int characterId, int? guildRequestId){
			return AcceptGuildRequestAsync (api, characterId, guildRequestId, null);
		}
			
		/// <summary>
		/// Wraps api.AcceptGuildRequest with characterId first and the nullable guildRequestId
		/// second. A null id is forwarded as null, not replaced by 0; any meaning of null is left
		/// to the api.
		/// </summary>
		public static Task<AcceptGuildRequestResponse> AcceptGuildRequestAsync(this APIInterface api, int characterId, int? guildRequestId, IProgress<float> progress){
			var cts = new CancellationTokenSource ();

			Action throwIfCancellationRequested = () => {
				cts.Token.ThrowIfCancellationRequested ();
			};

			Action<float> report = null;
			if (progress != null) {
				report = progress.Report;
			}

			return new Task<AcceptGuildRequestResponse>(
				success => api
					.AcceptGuildRequest(characterId, guildRequestId, success, ThrowOnError, throwIfCancellationRequested, report)
			) { Cancellation = cts };
		}

        /// <summary>
        /// Forwards characterId, masterItemCode and amount with a null progress. There is no range
        /// check, so amount 0 or a negative value reaches the api as given.
        /// </summary>
        public static Task<AddCharacterItemResponse> AddCharacterItemAsync(this APIInterface api, int characterId, int masterItemCode, int amount){
			return AddCharacterItemAsync (api, characterId, masterItemCode, amount, null);
		}
			
		/// <summary>
		/// Wraps api.AddCharacterItem. The three ints keep their order: characterId,
		/// masterItemCode, amount. Because all three are int, swapping two at a call site still
		/// compiles and sends the wrong values.
		/// </summary>
		public static Task<AddCharacterItemResponse> AddCharacterItemAsync(this APIInterface api, int characterId, int masterItemCode, int amount, IProgress<float> progress){
			var cts = new CancellationTokenSource ();

			Action throwIfCancellationRequested = () => {
				cts.Token.ThrowIfCancellationRequested ();
			};

			Action<float> report = null;
			if (progress != null) {
				report = progress.Report;
			}

			return new Task<AddCharacterItemResponse>(
				success => api
					.AddCharacterItem(characterId, masterItemCode, amount, success, ThrowOnError, throwIfCancellationRequested, report)
			) { Cancellation = cts };
		}

        /// <summary>
        /// The reward code is the only data argument; the progress is null.
        /// </summary>
        public static Task<ApplyUserAppRewardResponse> ApplyUserAppRewardAsync(this APIInterface api, int appRewardCode){
			return ApplyUserAppRewardAsync (api, appRewardCode, null);
		}
			
		/// <summary>
		/// Wraps api.ApplyUserAppReward with appRewardCode ahead of the callbacks. Unlike most
		/// calls here it takes no characterId, so the api must resolve the target from its own
		/// state, if it needs one.
		/// </summary>
		public static Task<ApplyUserAppRewardResponse> ApplyUserAppRewardAsync(this APIInterface api, int appRewardCode, IProgress<float> progress){
			var cts = new CancellationTokenSource ();

			Action throwIfCancellationRequested = () => {
				cts.Token.ThrowIfCancellationRequested ();
			};

			Action<float> report = null;
			if (progress != null) {
				report = progress.Report;
			}

			return new Task<ApplyUserAppRewardResponse>(
				success => api
					.ApplyUserAppReward(appRewardCode, success, ThrowOnError, throwIfCancellationRequested, report)
			) { Cancellation = cts };
		}

        /// <summary>
        /// Same parameter shape as AcceptGuildRequestAsync; a null guildRequestId is kept.
        /// </summary>
        public static Task<ApproveGuildRequestResponse> ApproveGuildRequestAsync(this APIInterface api, int characterId, int? guildRequestId){
			return ApproveGuildRequestAsync (api, characterId, guildRequestId, null);
		}
			
		/// <summary>
		/// Wraps api.ApproveGuildRequest with characterId, then the nullable guildRequestId. Each
		/// call builds its own source, so approving several requests at once yields tasks that
		/// cancel separately.
		/// </summary>
		public static Task<ApproveGuildRequestResponse> ApproveGuildRequestAsync(this APIInterface api, int characterId, int? guildRequestId, IProgress<float> progress){
			var cts = new CancellationTokenSource ();

			Action throwIfCancellationRequested = () => {
				cts.Token.ThrowIfCancellationRequested ();
			};

			Action<float> report = null;
			if (progress != null) {
				report = progress.Report;
			}

			return new Task<ApproveGuildRequestResponse>(
				success => api
					.ApproveGuildRequest(characterId, guildRequestId, success, ThrowOnError, throwIfCancellationRequested, report)
			) { Cancellation = cts };
		}

        /// <summary>
        /// Forwards characterId and gachaCode with a null progress.
        /// </summary>
        public static Task<BoxGachaContentsResponse> BoxGachaContentsAsync(this APIInterface api, int characterId, int gachaCode){
			return BoxGachaContentsAsync (api, characterId, gachaCode, null);
		}
			
		/// <summary>
		/// Wraps api.BoxGachaContents in the order characterId, gachaCode. Its parameters match
		/// BoxGachaResetAsync and BoxGachaStatusAsync, so the three differ only in which api method
		/// the lambda invokes.
		/// </summary>
		public static Task<BoxGachaContentsResponse> BoxGachaContentsAsync(this APIInterface api, int characterId, int gachaCode, IProgress<float> progress){
			var cts = new CancellationTokenSource ();

			Action throwIfCancellationRequested = () => {
				cts.Token.ThrowIfCancellationRequested ();
			};

			Action<float> report = null;
			if (progress != null) {
				report = progress.Report;
			}

			return new Task<BoxGachaContentsResponse>(
				success => api
					.BoxGachaContents(characterId, gachaCode, success, ThrowOnError, throwIfCancellationRequested, report)
			) { Cancellation = cts };
		}

        /// <summary>
        /// Same arguments as BoxGachaContentsAsync; only the target api method differs.
        /// </summary>
        public static Task<BoxGachaResetResponse> BoxGachaResetAsync(this APIInterface api, int characterId, int gachaCode){
			return BoxGachaResetAsync (api, characterId, gachaCode, null);
		}
			
		/// <summary>
		/// Wraps api.BoxGachaReset. Cancelling the task affects only the checks the api makes
		/// through the callback; this wrapper cannot undo work the api has already done.
		/// </summary>
		public static Task<BoxGachaResetResponse> BoxGachaResetAsync(this APIInterface api, int characterId, int gachaCode, IProgress<float> progress){
			var cts = new CancellationTokenSource ();

			Action throwIfCancellationRequested = () => {
				cts.Token.ThrowIfCancellationRequested ();
			};

			Action<float> report = null;
			if (progress != null) {
				report = progress.Report;
			}

			return new Task<BoxGachaResetResponse>(
				success => api
					.BoxGachaReset(characterId, gachaCode, success, ThrowOnError, throwIfCancellationRequested, report)
			) { Cancellation = cts };
		}

        /// <summary>
        /// Forwards characterId and gachaCode unchanged with a null progress.
        /// </summary>
        public static Task<BoxGachaStatusResponse> BoxGachaStatusAsync(this APIInterface api, int characterId, int gachaCode){
			return BoxGachaStatusAsync (api, characterId, gachaCode, null);
		}
			
		/// <summary>
		/// Wraps api.BoxGachaStatus. Example: BoxGachaStatusAsync(api, 7, 12) leads to
		/// api.BoxGachaStatus(7, 12, success, ThrowOnError, check, null) once the task runs its
		/// body.
		/// </summary>
		public static Task<BoxGachaStatusResponse> BoxGachaStatusAsync(this APIInterface api, int characterId, int gachaCode, IProgress<float> progress){
			var cts = new CancellationTokenSource ();

			Action throwIfCancellationRequested = () => {
				cts.Token.ThrowIfCancellationRequested ();
			};

			Action<float> report = null;
			if (progress != null) {
				report = progress.Report;
			}

			return new Task<BoxGachaStatusResponse>(
				success => api
					.BoxGachaStatus(characterId, gachaCode, success, ThrowOnError, throwIfCancellationRequested, report)
			) { Cancellation = cts };
		}

        /// <summary>
        /// priceCp is passed through as given; this layer does not compare it with any price it
        /// knows.
        /// </summary>
        public static Task<BuyShopItemResponse> BuyShopItemAsync(this APIInterface api, int characterId, int lineupCode, int priceCp){
			return BuyShopItemAsync (api, characterId, lineupCode, priceCp, null);
		}
			
		/// <summary>
		/// Wraps api.BuyShopItem with characterId, lineupCode and priceCp in that order. An error
		/// from the api comes back as an RpcException whose errorType, code, message and
		/// targetScene match the error callback's arguments.
		/// </summary>
		public static Task<BuyShopItemResponse> BuyShopItemAsync(this APIInterface api, int characterId, int lineupCode, int priceCp, IProgress<float> progress){
			var cts = new CancellationTokenSource ();

			Action throwIfCancellationRequested = () => {
				cts.Token.ThrowIfCancellationRequested ();
			};

			Action<float> report = null;
			if (progress != null) {
				report = progress.Report;
			}

			return new Task<BuyShopItemResponse>(
				success => api
					.BuyShopItem(characterId, lineupCode, priceCp, success, ThrowOnError, throwIfCancellationRequested, report)
			) { Cancellation = cts };
		}

        /// <summary>
        /// Forwards characterId and lineupCode with a null progress; there is no price argument
        /// here, unlike BuyShopItemAsync.
        /// </summary>
        public static Task<BuyTradeShopResponse> BuyTradeShopAsync(this APIInterface api, int characterId, int lineupCode){
			return BuyTradeShopAsync (api, characterId, lineupCode, null);
		}
			
		/// <summary>
		/// Wraps api.BuyTradeShop. The two ints go in declared order, and both callbacks that
		/// depend on this call (the check and report) are built fresh for it.
		/// </summary>
		public static Task<BuyTradeShopResponse> BuyTradeShopAsync(this APIInterface api, int characterId, int lineupCode, IProgress<float> progress){
			var cts = new CancellationTokenSource ();

			Action throwIfCancellationRequested = () => {
				cts.Token.ThrowIfCancellationRequested ();
			};

			Action<float> report = null;
			if (progress != null) {
				report = progress.Report;
			}

			return new Task<BuyTradeShopResponse>(
				success => api
					.BuyTradeShop(characterId, lineupCode, success, ThrowOnError, throwIfCancellationRequested, report)
			) { Cancellation = cts };
		}

        /// <summary>
        /// A null guildRequestId is forwarded as is, the same as for the accept and approve calls.
        /// </summary>
        public static Task<CancelGuildRequestResponse> CancelGuildRequestAsync(this APIInterface api, int characterId, int? guildRequestId){
			return CancelGuildRequestAsync (api, characterId, guildRequestId, null);
		}
			
		/// <summary>
		/// Wraps api.CancelGuildRequest. The method name refers to the guild request. Cancelling
		/// the returned task through its Cancellation is separate and only trips the api's checks.
		/// </summary>
		public static Task<CancelGuildRequestResponse> CancelGuildRequestAsync(this APIInterface api, int characterId, int? guildRequestId, IProgress<float> progress){
			var cts = new CancellationTokenSource ();

			Action throwIfCancellationRequested = () => {
				cts.Token.ThrowIfCancellationRequested ();
			};

			Action<float> report = null;
			if (progress != null) {
				report = progress.Report;
			}

			return new Task<CancelGuildRequestResponse>(
				success => api
					.CancelGuildRequest(characterId, guildRequestId, success, ThrowOnError, throwIfCancellationRequested, report)
			) { Cancellation = cts };
		}

        /// <summary>
        /// Both item ids are int? and either may be null. The short form only appends the null
        /// progress.
        /// </summary>
        public static Task<ChangeAvatarCustomizeResponse> ChangeAvatarCustomizeAsync(this APIInterface api, int characterId, int? hairMainCharacterItemId, int? faceMainCharacterItemId){
			return ChangeAvatarCustomizeAsync (api, characterId, hairMainCharacterItemId, faceMainCharacterItemId, null);
		}
			
		/// <summary>
		/// Wraps api.ChangeAvatarCustomize with characterId, the hair id, then the face id. Nulls
		/// pass through individually. For example, (5, null, 9) reaches the api as (5, null, 9, …).
		/// </summary>
		public static Task<ChangeAvatarCustomizeResponse> ChangeAvatarCustomizeAsync(this APIInterface api, int characterId, int? hairMainCharacterItemId, int? faceMainCharacterItemId, IProgress<float> progress){
			var cts = new CancellationTokenSource ();

			Action throwIfCancellationRequested = () => {
				cts.Token.ThrowIfCancellationRequested ();
			};

			Action<float> report = null;
			if (progress != null) {
				report = progress.Report;
			}

			return new Task<ChangeAvatarCustomizeResponse>(
				success => api
					.ChangeAvatarCustomize(characterId, hairMainCharacterItemId, faceMainCharacterItemId, success, ThrowOnError, throwIfCancellationRequested, report)
			) { Cancellation = cts };
		}

        /// <summary>
        /// Takes fifteen data arguments: characterId, then a nullable main id and a list of
        /// nullable sub ids for each of seven slots (head, upperBody, lowerBody, hands, feet, club,
        /// accessory). It forwards all of them and adds a null progress.
        /// </summary>
        public static Task<ChangeCharacterEquipmentResponse> ChangeCharacterEquipmentAsync(this APIInterface api, int characterId, int? headMainCharacterItemId, List<int?> headSubCharacterItemIdList, int? upperBodyMainCharacterItemId, List<int?> upperBodySubCharacterItemIdList, int? lowerBodyMainCharacterItemId, List<int?> lowerBodySubCharacterItemIdList, int? handsMainCharacterItemId, List<int?> handsSubCharacterItemIdList, int? feetMainCharacterItemId, List<int?> feetSubCharacterItemIdList, int? clubMainCharacterItemId, List<int?> clubSubCharacterItemIdList, int? accessoryMainCharacterItemId, List<int?> accessorySubCharacterItemIdList){
			return ChangeCharacterEquipmentAsync (api, characterId, headMainCharacterItemId, headSubCharacterItemIdList, upperBodyMainCharacterItemId, upperBodySubCharacterItemIdList, lowerBodyMainCharacterItemId, lowerBodySubCharacterItemIdList, handsMainCharacterItemId, handsSubCharacterItemIdList, feetMainCharacterItemId, feetSubCharacterItemIdList, clubMainCharacterItemId, clubSubCharacterItemIdList, accessoryMainCharacterItemId, accessorySubCharacterItemIdList, null);
		}
			
		/// <summary>
		/// Wraps api.ChangeCharacterEquipment with 19 arguments: the 15 data values in slot order,
		/// then success, ThrowOnError, check and report. The lists are passed by reference. If the
		/// caller edits a list before the task invokes the lambda, the api sees the edited
		/// contents.
		/// </summary>
		public static Task<ChangeCharacterEquipmentResponse> ChangeCharacterEquipmentAsync(this APIInterface api, int characterId, int? headMainCharacterItemId, List<int?> headSubCharacterItemIdList, int? upperBodyMainCharacterItemId, List<int?> upperBodySubCharacterItemIdList, int? lowerBodyMainCharacterItemId, List<int?> lowerBodySubCharacterItemIdList, int? handsMainCharacterItemId, List<int?> handsSubCharacterItemIdList, int? feetMainCharacterItemId, List<int?> feetSubCharacterItemIdList, int? clubMainCharacterItemId, List<int?> clubSubCharacterItemIdList, int? accessoryMainCharacterItemId, List<int?> accessorySubCharacterItemIdList, IProgress<float> progress){
			var cts = new CancellationTokenSource ();

			Action throwIfCancellationRequested = () => {
				cts.Token.ThrowIfCancellationRequested ();
			};

			Action<float> report = null;
			if (progress != null) {
				report = progress.Report;
			}

			return new Task<ChangeCharacterEquipmentResponse>(
				success => api
					.ChangeCharacterEquipment(characterId, headMainCharacterItemId, headSubCharacterItemIdList, upperBodyMainCharacterItemId, upperBodySubCharacterItemIdList, lowerBodyMainCharacterItemId, lowerBodySubCharacterItemIdList, handsMainCharacterItemId, handsSubCharacterItemIdList, feetMainCharacterItemId, feetSubCharacterItemIdList, clubMainCharacterItemId, clubSubCharacterItemIdList, accessoryMainCharacterItemId, accessorySubCharacterItemIdList, success, ThrowOnError, throwIfCancellationRequested, report)
			) { Cancellation = cts };
		}

        /// <summary>
        /// Forwards characterId and the new name with a null progress.
        /// </summary>
        public static Task<ChangeCharacterNameResponse> ChangeCharacterNameAsync(this APIInterface api, int characterId, string name){
			return ChangeCharacterNameAsync (api, characterId, name, null);
		}
			
		/// <summary>
		/// Wraps api.ChangeCharacterName. The name is not passed through SanitizeCharacterNameAsync
		/// here. Any sanitizing has to happen in a separate call made before this one.
		/// </summary>
		public static Task<ChangeCharacterNameResponse> ChangeCharacterNameAsync(this APIInterface api, int characterId, string name, IProgress<float> progress){
			var cts = new CancellationTokenSource ();

			Action throwIfCancellationRequested = () => {
				cts.Token.ThrowIfCancellationRequested ();
			};

			Action<float> report = null;
			if (progress != null) {
				report = progress.Report;
			}

			return new Task<ChangeCharacterNameResponse>(
				success => api
					.ChangeCharacterName(characterId, name, success, ThrowOnError, throwIfCancellationRequested, report)
			) { Cancellation = cts };
		}

        /// <summary>
        /// Four ints in the order guildId, characterId, promotedCharacterId, membershipType. Guild
        /// calls here put guildId first, unlike JoinGuildAsync.
        /// </summary>
        public static Task<ChangeMembershipTypeResponse> ChangeMembershipTypeAsync(this APIInterface api, int guildId, int characterId, int promotedCharacterId, int membershipType){
			return ChangeMembershipTypeAsync (api, guildId, characterId, promotedCharacterId, membershipType, null);
		}
			
		/// <summary>
		/// Wraps api.ChangeMembershipType with the four ints in the same order. All four are int,
		/// so the compiler cannot catch swapped guild and character ids at a call site.
		/// </summary>
		public static Task<ChangeMembershipTypeResponse> ChangeMembershipTypeAsync(this APIInterface api, int guildId, int characterId, int promotedCharacterId, int membershipType, IProgress<float> progress){
			var cts = new CancellationTokenSource ();

			Action throwIfCancellationRequested = () => {
				cts.Token.ThrowIfCancellationRequested ();
			};

			Action<float> report = null;
			if (progress != null) {
				report = progress.Report;
			}

			return new Task<ChangeMembershipTypeResponse>(
				success => api
					.ChangeMembershipType(guildId, characterId, promotedCharacterId, membershipType, success, ThrowOnError, throwIfCancellationRequested, report)
			) { Cancellation = cts };
		}

        /// <summary>
        /// Forwards characterId and comment with a null progress.
        /// </summary>
        public static Task<ChangeReplayBattleCommentResponse> ChangeReplayBattleCommentAsync(this APIInterface api, int characterId, string comment){
			return ChangeReplayBattleCommentAsync (api, characterId, comment, null);
		}
			
		/// <summary>
		/// Wraps api.ChangeReplayBattleComment. The comment string is sent as given, null included,
		/// and the response arrives through success.
		/// </summary>
		public static Task<ChangeReplayBattleCommentResponse> ChangeReplayBattleCommentAsync(this APIInterface api, int characterId, string comment, IProgress<float> progress){
			var cts = new CancellationTokenSource ();

			Action throwIfCancellationRequested = () => {
				cts.Token.ThrowIfCancellationRequested ();
			};

			Action<float> report = null;
			if (progress != null) {
				report = progress.Report;
			}

			return new Task<ChangeReplayBattleCommentResponse>(
				success => api
					.ChangeReplayBattleComment(characterId, comment, success, ThrowOnError, throwIfCancellationRequested, report)
			) { Cancellation = cts };
		}

        /// <summary>
        /// The only data argument is characterId; the progress is null.
        /// </summary>
        public static Task<CharacterUnlockedHoleListResponse> CharacterUnlockedHoleListAsync(this APIInterface api, int characterId){
			return CharacterUnlockedHoleListAsync (api, characterId, null);
		}
			
		/// <summary>
		/// Wraps api.CharacterUnlockedHoleList. Its parameters match UnlockedHoleListAsync, which
		/// calls a different api method with the same characterId argument.
		/// </summary>
		public static Task<CharacterUnlockedHoleListResponse> CharacterUnlockedHoleListAsync(this APIInterface api, int characterId, IProgress<float> progress){
			var cts = new CancellationTokenSource ();

			Action throwIfCancellationRequested = () => {
				cts.Token.ThrowIfCancellationRequested ();
			};

			Action<float> report = null;
			if (progress != null) {
				report = progress.Report;
			}

			return new Task<CharacterUnlockedHoleListResponse>(
				success => api
					.CharacterUnlockedHoleList(characterId, success, ThrowOnError, throwIfCancellationRequested, report)
			) { Cancellation = cts };
		}

        /// <summary>
        /// Forwards characterId, masterTrialEventCode and stageNumber with a null progress.
        /// </summary>
        public static Task<ClearTrialEventStageResponse> ClearTrialEventStageAsync(this APIInterface api, int characterId, int masterTrialEventCode, int stageNumber){
			return ClearTrialEventStageAsync (api, characterId, masterTrialEventCode, stageNumber, null);
		}
			
		/// <summary>
		/// Wraps api.ClearTrialEventStage in the order characterId, masterTrialEventCode,
		/// stageNumber. ClearTrialStageAsync is the same call without the event code.
		/// </summary>
		public static Task<ClearTrialEventStageResponse> ClearTrialEventStageAsync(this APIInterface api, int characterId, int masterTrialEventCode, int stageNumber, IProgress<float> progress){
			var cts = new CancellationTokenSource ();

			Action throwIfCancellationRequested = () => {
				cts.Token.ThrowIfCancellationRequested ();
			};

			Action<float> report = null;
			if (progress != null) {
				report = progress.Report;
			}

			return new Task<ClearTrialEventStageResponse>(
				success => api
					.ClearTrialEventStage(characterId, masterTrialEventCode, stageNumber, success, ThrowOnError, throwIfCancellationRequested, report)
			) { Cancellation = cts };
		}

        /// <summary>
        /// Forwards characterId and stageNumber with a null progress.
        /// </summary>
        public static Task<ClearTrialStageResponse> ClearTrialStageAsync(this APIInterface api, int characterId, int stageNumber){
			return ClearTrialStageAsync (api, characterId, stageNumber, null);
		}
			
		/// <summary>
		/// Wraps api.ClearTrialStage. No event code is sent, which distinguishes it from
		/// ClearTrialEventStageAsync, whose argument list is one int longer.
		/// </summary>
		public static Task<ClearTrialStageResponse> ClearTrialStageAsync(this APIInterface api, int characterId, int stageNumber, IProgress<float> progress){
			var cts = new CancellationTokenSource ();

			Action throwIfCancellationRequested = () => {
				cts.Token.ThrowIfCancellationRequested ();
			};

			Action<float> report = null;
			if (progress != null) {
				report = progress.Report;
			}

			return new Task<ClearTrialStageResponse>(
				success => api
					.ClearTrialStage(characterId, stageNumber, success, ThrowOnError, throwIfCancellationRequested, report)
			) { Cancellation = cts };
		}

        /// <summary>
        /// mergeCharacterItemIdList is List&lt;int&gt;, so its entries cannot be null, but the list
        /// itself can. It is forwarded as given.
        /// </summary>
        public static Task<CombineEquipmentResponse> CombineEquipmentAsync(this APIInterface api, int characterId, int baseCharacterItemId, List<int> mergeCharacterItemIdList){
			return CombineEquipmentAsync (api, characterId, baseCharacterItemId, mergeCharacterItemIdList, null);
		}
			
		/// <summary>
		/// Wraps api.CombineEquipment with characterId, baseCharacterItemId and the merge list.
		/// Only the list reference goes into the closure, so a change to the list before the task
		/// invokes its body changes what the api receives.
		/// </summary>
		public static Task<CombineEquipmentResponse> CombineEquipmentAsync(this APIInterface api, int characterId, int baseCharacterItemId, List<int> mergeCharacterItemIdList, IProgress<float> progress){
			var cts = new CancellationTokenSource ();

			Action throwIfCancellationRequested = () => {
				cts.Token.ThrowIfCancellationRequested ();
			};

			Action<float> report = null;
			if (progress != null) {
				report = progress.Report;
			}

			return new Task<CombineEquipmentResponse>(
				success => api
					.CombineEquipment(characterId, baseCharacterItemId, mergeCharacterItemIdList, success, ThrowOnError, throwIfCancellationRequested, report)
			) { Cancellation = cts };
		}

        /// <summary>
        /// Forwards characterId and masterHoleCode with a null progress.
        /// </summary>
        public static Task<ConfirmHoleResponse> ConfirmHoleAsync(this APIInterface api, int characterId, int masterHoleCode){
			return ConfirmHoleAsync (api, characterId, masterHoleCode, null);
		}
			
		/// <summary>
		/// Wraps api.ConfirmHole. The argument shape (characterId, masterHoleCode) is shared with
		/// LockHoleAsync, StartHoleAsync and UnlockHoleAsync. Only the api method chosen in the
		/// lambda separates them.
		/// </summary>
		public static Task<ConfirmHoleResponse> ConfirmHoleAsync(this APIInterface api, int characterId, int masterHoleCode, IProgress<float> progress){
			var cts = new CancellationTokenSource ();

			Action throwIfCancellationRequested = () => {
				cts.Token.ThrowIfCancellationRequested ();
			};

			Action<float> report = null;
			if (progress != null) {
				report = progress.Report;
			}

			return new Task<ConfirmHoleResponse>(
				success => api
					.ConfirmHole(characterId, masterHoleCode, success, ThrowOnError, throwIfCancellationRequested, report)
			) { Cancellation = cts };
		}

        /// <summary>
        /// Forwards characterId, trialEventCode and trialEventStageNumber with a null progress.
        /// </summary>
        public static Task<ConfirmTrialEventStageResponse> ConfirmTrialEventStageAsync(this APIInterface api, int characterId, int trialEventCode, int trialEventStageNumber){
			return ConfirmTrialEventStageAsync (api, characterId, trialEventCode, trialEventStageNumber, null);
		}
			
		/// <summary>
		/// Wraps api.ConfirmTrialEventStage. StartTrialEventStageAsync has the identical argument
		/// list, so copying a call between them changes only the api method that runs.
		/// </summary>
		public static Task<ConfirmTrialEventStageResponse> ConfirmTrialEventStageAsync(this APIInterface api, int characterId, int trialEventCode, int trialEventStageNumber, IProgress<float> progress){
			var cts = new CancellationTokenSource ();

			Action throwIfCancellationRequested = () => {
				cts.Token.ThrowIfCancellationRequested ();
			};

			Action<float> report = null;
			if (progress != null) {
				report = progress.Report;
			}

			return new Task<ConfirmTrialEventStageResponse>(
				success => api
					.ConfirmTrialEventStage(characterId, trialEventCode, trialEventStageNumber, success, ThrowOnError, throwIfCancellationRequested, report)
			) { Cancellation = cts };
		}

        /// <summary>
        /// Forwards characterId and trialStageNumber with a null progress.
        /// </summary>
        public static Task<ConfirmTrialStageResponse> ConfirmTrialStageAsync(this APIInterface api, int characterId, int trialStageNumber){
			return ConfirmTrialStageAsync (api, characterId, trialStageNumber, null);
		}
			
		/// <summary>
		/// Wraps api.ConfirmTrialStage, the event-less counterpart of ConfirmTrialEventStageAsync,
		/// with two ints before the callbacks.
		/// </summary>
		public static Task<ConfirmTrialStageResponse> ConfirmTrialStageAsync(this APIInterface api, int characterId, int trialStageNumber, IProgress<float> progress){
			var cts = new CancellationTokenSource ();

			Action throwIfCancellationRequested = () => {
				cts.Token.ThrowIfCancellationRequested ();
			};

			Action<float> report = null;
			if (progress != null) {
				report = progress.Report;
			}

			return new Task<ConfirmTrialStageResponse>(
				success => api
					.ConfirmTrialStage(characterId, trialStageNumber, success, ThrowOnError, throwIfCancellationRequested, report)
			) { Cancellation = cts };
		}

        /// <summary>
        /// Parameterless apart from api; it only adds the null progress.
        /// </summary>
        public static Task<ConfirmUserAppRewardResponse> ConfirmUserAppRewardAsync(this APIInterface api){
			return ConfirmUserAppRewardAsync (api, null);
		}
			
		/// <summary>
		/// Wraps api.ConfirmUserAppReward, which takes just the four callbacks. Compare
		/// ApplyUserAppRewardAsync, which also sends a reward code.
		/// </summary>
		public static Task<ConfirmUserAppRewardResponse> ConfirmUserAppRewardAsync(this APIInterface api, IProgress<float> progress){
			var cts = new CancellationTokenSource ();

			Action throwIfCancellationRequested = () => {
				cts.Token.ThrowIfCancellationRequested ();
			};

			Action<float> report = null;
			if (progress != null) {
				report = progress.Report;
			}

			return new Task<ConfirmUserAppRewardResponse>(
				success => api
					.ConfirmUserAppReward(success, ThrowOnError, throwIfCancellationRequested, report)
			) { Cancellation = cts };
		}

        /// <summary>
        /// Forwards characterId, purchaseData and signature with a null progress. The two strings
        /// are not inspected here.
        /// </summary>
        public static Task<ConsumeAndroidReceiptResponse> ConsumeAndroidReceiptAsync(this APIInterface api, int characterId, string purchaseData, string signature){
			return ConsumeAndroidReceiptAsync (api, characterId, purchaseData, signature, null);
		}
			
		/// <summary>
		/// Wraps api.ConsumeAndroidReceipt. purchaseData and signature are both strings, so
		/// swapping them compiles silently. They must stay in this order to reach the api
		/// correctly.
		/// </summary>
		public static Task<ConsumeAndroidReceiptResponse> ConsumeAndroidReceiptAsync(this APIInterface api, int characterId, string purchaseData, string signature, IProgress<float> progress){
			var cts = new CancellationTokenSource ();

			Action throwIfCancellationRequested = () => {
				cts.Token.ThrowIfCancellationRequested ();
			};

			Action<float> report = null;
			if (progress != null) {
				report = progress.Report;
			}

			return new Task<ConsumeAndroidReceiptResponse>(
				success => api
					.ConsumeAndroidReceipt(characterId, purchaseData, signature, success, ThrowOnError, throwIfCancellationRequested, report)
			) { Cancellation = cts };
		}

        /// <summary>
        /// Forwards characterId and receipt with a null progress.
        /// </summary>
        public static Task<ConsumeIosReceiptResponse> ConsumeIosReceiptAsync(this APIInterface api, int characterId, string receipt){
			return ConsumeIosReceiptAsync (api, characterId, receipt, null);
		}
			
		/// <summary>
		/// Wraps api.ConsumeIosReceipt with one receipt string, where the Android variant sends
		/// purchase data and a signature. Failures come back as RpcException through ThrowOnError.
		/// </summary>
		public static Task<ConsumeIosReceiptResponse> ConsumeIosReceiptAsync(this APIInterface api, int characterId, string receipt, IProgress<float> progress){
			var cts = new CancellationTokenSource ();

			Action throwIfCancellationRequested = () => {
				cts.Token.ThrowIfCancellationRequested ();
			};

			Action<float> report = null;
			if (progress != null) {
				report = progress.Report;
			}

			return new Task<ConsumeIosReceiptResponse>(
				success => api
					.ConsumeIosReceipt(characterId, receipt, success, ThrowOnError, throwIfCancellationRequested, report)
			) { Cancellation = cts };
		}

        /// <summary>
        /// name comes before masterCharacterCode, and there is no characterId, since the character
        /// is created by this call.
        /// </summary>
        public static Task<CreateCharacterResponse> CreateCharacterAsync(this APIInterface api, string name, int masterCharacterCode){
			return CreateCharacterAsync (api, name, masterCharacterCode, null);
		}
			
		/// <summary>
		/// Wraps api.CreateCharacter with the string name and then the int code. The response type
		/// carries whatever the api passes to success.
		/// </summary>
		public static Task<CreateCharacterResponse> CreateCharacterAsync(this APIInterface api, string name, int masterCharacterCode, IProgress<float> progress){
			var cts = new CancellationTokenSource ();

			Action throwIfCancellationRequested = () => {
				cts.Token.ThrowIfCancellationRequested ();
			};

			Action<float> report = null;
			if (progress != null) {
				report = progress.Report;
			}

			return new Task<CreateCharacterResponse>(
				success => api
					.CreateCharacter(name, masterCharacterCode, success, ThrowOnError, throwIfCancellationRequested, report)
			) { Cancellation = cts };
		}

        /// <summary>
        /// exclusiveCharacterIds is List&lt;int?&gt; and masterHoleSetCode is int?. Both may be
        /// null and are forwarded with a null progress.
        /// </summary>
        public static Task<CreateEncountReplayBattleResponse> CreateEncountReplayBattleAsync(this APIInterface api, int characterId, List<int?> exclusiveCharacterIds, int? masterHoleSetCode){
			return CreateEncountReplayBattleAsync (api, characterId, exclusiveCharacterIds, masterHoleSetCode, null);
		}
			
		/// <summary>
		/// Wraps api.CreateEncountReplayBattle in the order characterId, exclusion list, hole set
		/// code. CreateReplayBattleAsync takes a non-nullable hole set code and no exclusion list.
		/// </summary>
		public static Task<CreateEncountReplayBattleResponse> CreateEncountReplayBattleAsync(this APIInterface api, int characterId, List<int?> exclusiveCharacterIds, int? masterHoleSetCode, IProgress<float> progress){
			var cts = new CancellationTokenSource ();

			Action throwIfCancellationRequested = () => {
				cts.Token.ThrowIfCancellationRequested ();
			};

			Action<float> report = null;
			if (progress != null) {
				report = progress.Report;
			}

			return new Task<CreateEncountReplayBattleResponse>(
				success => api
					.CreateEncountReplayBattle(characterId, exclusiveCharacterIds, masterHoleSetCode, success, ThrowOnError, throwIfCancellationRequested, report)
			) { Cancellation = cts };
		}

        /// <summary>
        /// recommended and autoApproval are bool?, so callers can leave either unset with null
        /// rather than forcing false.
        /// </summary>
        public static Task<CreateGuildResponse> CreateGuildAsync(this APIInterface api, int characterId, string name, string comment, bool? recommended, bool? autoApproval){
			return CreateGuildAsync (api, characterId, name, comment, recommended, autoApproval, null);
		}
			
		/// <summary>
		/// Wraps api.CreateGuild with characterId, name, comment, recommended and autoApproval. The
		/// two bool? values sit next to each other and share a type, so their order is the only
		/// thing telling them apart.
		/// </summary>
		public static Task<CreateGuildResponse> CreateGuildAsync(this APIInterface api, int characterId, string name, string comment, bool? recommended, bool? autoApproval, IProgress<float> progress){
			var cts = new CancellationTokenSource ();

			Action throwIfCancellationRequested = () => {
				cts.Token.ThrowIfCancellationRequested ();
			};

			Action<float> report = null;
			if (progress != null) {
				report = progress.Report;
			}

			return new Task<CreateGuildResponse>(
				success => api
					.CreateGuild(characterId, name, comment, recommended, autoApproval, success, ThrowOnError, throwIfCancellationRequested, report)
			) { Cancellation = cts };
		}

        /// <summary>
        /// guildId comes before characterId, as in the other guild-scoped calls; the message is
        /// appended, then a null progress.
        /// </summary>
        public static Task<CreateGuildMessageResponse> CreateGuildMessageAsync(this APIInterface api, int guildId, int characterId, string message){
			return CreateGuildMessageAsync (api, guildId, characterId, message, null);
		}
			
		/// <summary>
		/// Wraps api.CreateGuildMessage. The message text goes to the api unchanged; this layer
		/// does not check its length or content.
		/// </summary>
		public static Task<CreateGuildMessageResponse> CreateGuildMessageAsync(this APIInterface api, int guildId, int characterId, string message, IProgress<float> progress){
			var cts = new CancellationTokenSource ();

			Action throwIfCancellationRequested = () => {
				cts.Token.ThrowIfCancellationRequested ();
			};

			Action<float> report = null;
			if (progress != null) {
				report = progress.Report;
			}

			return new Task<CreateGuildMessageResponse>(
				success => api
					.CreateGuildMessage(guildId, characterId, message, success, ThrowOnError, throwIfCancellationRequested, report)
			) { Cancellation = cts };
		}

        /// <summary>
        /// Forwards guildId and characterId with a null progress. JoinGuildAsync takes the same two
        /// ids in the reverse order.
        /// </summary>
        public static Task<CreateGuildRequestApplyResponse> CreateGuildRequestApplyAsync(this APIInterface api, int guildId, int characterId){
			return CreateGuildRequestApplyAsync (api, guildId, characterId, null);
		}
			
		/// <summary>
		/// Wraps api.CreateGuildRequestApply. Both ids are int, so a call site must follow this
		/// guildId-then-characterId order; the compiler cannot tell them apart.
		/// </summary>
		public static Task<CreateGuildRequestApplyResponse> CreateGuildRequestApplyAsync(this APIInterface api, int guildId, int characterId, IProgress<float> progress){
			var cts = new CancellationTokenSource ();

			Action throwIfCancellationRequested = () => {
				cts.Token.ThrowIfCancellationRequested ();
			};

			Action<float> report = null;
			if (progress != null) {
				report = progress.Report;
			}

			return new Task<CreateGuildRequestApplyResponse>(
				success => api
					.CreateGuildRequestApply(guildId, characterId, success, ThrowOnError, throwIfCancellationRequested, report)
			) { Cancellation = cts };
		}

        /// <summary>
        /// Three ints: guildId, the acting characterId and invitedCharacterId.
        /// </summary>
        public static Task<CreateGuildRequestInviteResponse> CreateGuildRequestInviteAsync(this APIInterface api, int guildId, int characterId, int invitedCharacterId){
			return CreateGuildRequestInviteAsync (api, guildId, characterId, invitedCharacterId, null);
		}
			
		/// <summary>
		/// Wraps api.CreateGuildRequestInvite with the three ids in declared order, followed by the
		/// callbacks. Example: (4, 10, 22) is sent as guild 4, actor 10, invitee 22.
		/// </summary>
		public static Task<CreateGuildRequestInviteResponse> CreateGuildRequestInviteAsync(this APIInterface api, int guildId, int characterId, int invitedCharacterId, IProgress<float> progress){
			var cts = new CancellationTokenSource ();

			Action throwIfCancellationRequested = () => {
				cts.Token.ThrowIfCancellationRequested ();
			};

			Action<float> report = null;
			if (progress != null) {
				report = progress.Report;
			}

			return new Task<CreateGuildRequestInviteResponse>(
				success => api
					.CreateGuildRequestInvite(guildId, characterId, invitedCharacterId, success, ThrowOnError, throwIfCancellationRequested, report)
			) { Cancellation = cts };
		}

        /// <summary>
        /// masterHoleSetCode is a plain int here, unlike the nullable one in
        /// CreateEncountReplayBattleAsync.
        /// </summary>
        public static Task<CreateReplayBattleResponse> CreateReplayBattleAsync(this APIInterface api, int characterId, int masterHoleSetCode){
			return CreateReplayBattleAsync (api, characterId, masterHoleSetCode, null);
		}
			
		/// <summary>
		/// Wraps api.CreateReplayBattle with characterId and masterHoleSetCode. Each task owns a
		/// separate source, so cancelling one replay creation leaves any other pending one
		/// untouched.
		/// </summary>
		public static Task<CreateReplayBattleResponse> CreateReplayBattleAsync(this APIInterface api, int characterId, int masterHoleSetCode, IProgress<float> progress){
			var cts = new CancellationTokenSource ();

			Action throwIfCancellationRequested = () => {
				cts.Token.ThrowIfCancellationRequested ();
			};

			Action<float> report = null;
			if (progress != null) {
				report = progress.Report;
			}

			return new Task<CreateReplayBattleResponse>(
				success => api
					.CreateReplayBattle(characterId, masterHoleSetCode, success, ThrowOnError, throwIfCancellationRequested, report)
			) { Cancellation = cts };
		}

        /// <summary>
        /// Forwards loginId and nickname with a null progress.
        /// </summary>
        public static Task<DebugRegisterUserResponse> DebugRegisterUserAsync(this APIInterface api, string loginId, string nickname){
			return DebugRegisterUserAsync (api, loginId, nickname, null);
		}
			
		/// <summary>
		/// Wraps api.DebugRegisterUser. Apart from its two strings it follows the same pattern as
		/// every other wrapper.
		/// </summary>
		public static Task<DebugRegisterUserResponse> DebugRegisterUserAsync(this APIInterface api, string loginId, string nickname, IProgress<float> progress){
			var cts = new CancellationTokenSource ();

			Action throwIfCancellationRequested = () => {
				cts.Token.ThrowIfCancellationRequested ();
			};

			Action<float> report = null;
			if (progress != null) {
				report = progress.Report;
			}

			return new Task<DebugRegisterUserResponse>(
				success => api
					.DebugRegisterUser(loginId, nickname, success, ThrowOnError, throwIfCancellationRequested, report)
			) { Cancellation = cts };
		}

        /// <summary>
        /// Forwards loginId with a null progress.
        /// </summary>
        public static Task<DebugRemoveUserResponse> DebugRemoveUserAsync(this APIInterface api, string loginId){
			return DebugRemoveUserAsync (api, loginId, null);
		}
			
		/// <summary>
		/// Wraps api.DebugRemoveUser, which takes the loginId string before the callbacks, the same
		/// key DebugRegisterUserAsync sends.
		/// </summary>
		public static Task<DebugRemoveUserResponse> DebugRemoveUserAsync(this APIInterface api, string loginId, IProgress<float> progress){
			var cts = new CancellationTokenSource ();

			Action throwIfCancellationRequested = () => {
				cts.Token.ThrowIfCancellationRequested ();
			};

			Action<float> report = null;
			if (progress != null) {
				report = progress.Report;
			}

			return new Task<DebugRemoveUserResponse>(
				success => api
					.DebugRemoveUser(loginId, success, ThrowOnError, throwIfCancellationRequested, report)
			) { Cancellation = cts };
		}

        /// <summary>
        /// Forwards characterId, replayBattleId and masterHoleCode with a null progress.
        /// </summary>
        public static Task<DecideReplayBattleHoleResponse> DecideReplayBattleHoleAsync(this APIInterface api, int characterId, int replayBattleId, int masterHoleCode){
			return DecideReplayBattleHoleAsync (api, characterId, replayBattleId, masterHoleCode, null);
		}
			
		/// <summary>
		/// Wraps api.DecideReplayBattleHole. It has the same three-int shape as
		/// StartReplayBattleHoleAsync, so the lambda's target method is the only difference.
		/// </summary>
		public static Task<DecideReplayBattleHoleResponse> DecideReplayBattleHoleAsync(this APIInterface api, int characterId, int replayBattleId, int masterHoleCode, IProgress<float> progress){
			var cts = new CancellationTokenSource ();

			Action throwIfCancellationRequested = () => {
				cts.Token.ThrowIfCancellationRequested ();
			};

			Action<float> report = null;
			if (progress != null) {
				report = progress.Report;
			}

			return new Task<DecideReplayBattleHoleResponse>(
				success => api
					.DecideReplayBattleHole(characterId, replayBattleId, masterHoleCode, success, ThrowOnError, throwIfCancellationRequested, report)
			) { Cancellation = cts };
		}

        /// <summary>
        /// Four ints: characterId, characterItemId, level, skillLevel. No bounds are applied to
        /// level or skillLevel here.
        /// </summary>
        public static Task<EditCharacterItemResponse> EditCharacterItemAsync(this APIInterface api, int characterId, int characterItemId, int level, int skillLevel){
			return EditCharacterItemAsync (api, characterId, characterItemId, level, skillLevel, null);
		}
			
		/// <summary>
		/// Wraps api.EditCharacterItem. level and skillLevel are adjacent ints, so swapping them
		/// compiles and sends each value in the other's place.
		/// </summary>
		public static Task<EditCharacterItemResponse> EditCharacterItemAsync(this APIInterface api, int characterId, int characterItemId, int level, int skillLevel, IProgress<float> progress){
			var cts = new CancellationTokenSource ();

			Action throwIfCancellationRequested = () => {
				cts.Token.ThrowIfCancellationRequested ();
			};

			Action<float> report = null;
			if (progress != null) {
				report = progress.Report;
			}

			return new Task<EditCharacterItemResponse>(
				success => api
					.EditCharacterItem(characterId, characterItemId, level, skillLevel, success, ThrowOnError, throwIfCancellationRequested, report)
			) { Cancellation = cts };
		}

        /// <summary>
        /// Three bool? flags (autoApproval, autoKick, recommended) follow the two strings. Each may
        /// be null independently.
        /// </summary>
        public static Task<EditGuildResponse> EditGuildAsync(this APIInterface api, int guildId, int characterId, string name, string comment, bool? autoApproval, bool? autoKick, bool? recommended){
			return EditGuildAsync (api, guildId, characterId, name, comment, autoApproval, autoKick, recommended, null);
		}
			
		/// <summary>
		/// Wraps api.EditGuild with guildId, characterId, name, comment and the three flags in
		/// declared order. CreateGuildAsync orders its flags recommended then autoApproval, so the
		/// two calls list them differently.
		/// </summary>
		public static Task<EditGuildResponse> EditGuildAsync(this APIInterface api, int guildId, int characterId, string name, string comment, bool? autoApproval, bool? autoKick, bool? recommended, IProgress<float> progress){
			var cts = new CancellationTokenSource ();

			Action throwIfCancellationRequested = () => {
				cts.Token.ThrowIfCancellationRequested ();
			};

			Action<float> report = null;
			if (progress != null) {
				report = progress.Report;
			}

			return new Task<EditGuildResponse>(
				success => api
					.EditGuild(guildId, characterId, name, comment, autoApproval, autoKick, recommended, success, ThrowOnError, throwIfCancellationRequested, report)
			) { Cancellation = cts };
		}

        /// <summary>
        /// mergeCharacterItemId is a single int here, where CombineEquipmentAsync takes a list.
        /// </summary>
        public static Task<EnchantEquipmentResponse> EnchantEquipmentAsync(this APIInterface api, int characterId, int baseCharacterItemId, int mergeCharacterItemId){
			return EnchantEquipmentAsync (api, characterId, baseCharacterItemId, mergeCharacterItemId, null);
		}
			
		/// <summary>
		/// Wraps api.EnchantEquipment in the order characterId, baseCharacterItemId,
		/// mergeCharacterItemId. All three are ints, so their order is the only thing that
		/// separates base from merge.
		/// </summary>
		public static Task<EnchantEquipmentResponse> EnchantEquipmentAsync(this APIInterface api, int characterId, int baseCharacterItemId, int mergeCharacterItemId, IProgress<float> progress){
			var cts = new CancellationTokenSource ();

			Action throwIfCancellationRequested = () => {
				cts.Token.ThrowIfCancellationRequested ();
			};

			Action<float> report = null;
			if (progress != null) {
				report = progress.Report;
			}

			return new Task<EnchantEquipmentResponse>(
				success => api
					.EnchantEquipment(characterId, baseCharacterItemId, mergeCharacterItemId, success, ThrowOnError, throwIfCancellationRequested, report)
			) { Cancellation = cts };
		}

        /// <summary>
        /// clientTime is a double and characterId is int?, so a report can be sent with no
        /// character. Everything is forwarded with a null progress.
        /// </summary>
        public static Task<ErrorReportResponse> ErrorReportAsync(this APIInterface api, string message, string version, int? characterId, double clientTime, string errorType){
			return ErrorReportAsync (api, message, version, characterId, clientTime, errorType, null);
		}
			
		/// <summary>
		/// Wraps api.ErrorReport with message, version, characterId, clientTime and errorType.
		/// ThrowOnError is used here too, so a failed error report itself raises an RpcException
		/// that callers need to expect.
		/// </summary>
		public static Task<ErrorReportResponse> ErrorReportAsync(this APIInterface api, string message, string version, int? characterId, double clientTime, string errorType, IProgress<float> progress){
			var cts = new CancellationTokenSource ();

			Action throwIfCancellationRequested = () => {
				cts.Token.ThrowIfCancellationRequested ();
			};

			Action<float> report = null;
			if (progress != null) {
				report = progress.Report;
			}

			return new Task<ErrorReportResponse>(
				success => api
					.ErrorReport(message, version, characterId, clientTime, errorType, success, ThrowOnError, throwIfCancellationRequested, report)
			) { Cancellation = cts };
		}

        /// <summary>
        /// Forwards characterId, sessionKey, strokeCount and playPoints with a null progress.
        /// </summary>
        public static Task<FinishHoleResponse> FinishHoleAsync(this APIInterface api, int characterId, string sessionKey, int strokeCount, int playPoints){
			return FinishHoleAsync (api, characterId, sessionKey, strokeCount, playPoints, null);
		}
			
		/// <summary>
		/// Wraps api.FinishHole. The session key string sits between characterId and the two
		/// counts. No relation between strokeCount and playPoints is checked here.
		/// </summary>
		public static Task<FinishHoleResponse> FinishHoleAsync(this APIInterface api, int characterId, string sessionKey, int strokeCount, int playPoints, IProgress<float> progress){
			var cts = new CancellationTokenSource ();

			Action throwIfCancellationRequested = () => {
				cts.Token.ThrowIfCancellationRequested ();
			};

			Action<float> report = null;
			if (progress != null) {
				report = progress.Report;
			}

			return new Task<FinishHoleResponse>(
				success => api
					.FinishHole(characterId, sessionKey, strokeCount, playPoints, success, ThrowOnError, throwIfCancellationRequested, report)
			) { Cancellation = cts };
		}

        /// <summary>
        /// Adds holeRecords, a string, after the counts; note the singular playPoint, where
        /// FinishHoleAsync uses playPoints.
        /// </summary>
        public static Task<FinishNightmareStageResponse> FinishNightmareStageAsync(this APIInterface api, int characterId, string sessionKey, int strokeCount, int playPoint, string holeRecords){
			return FinishNightmareStageAsync (api, characterId, sessionKey, strokeCount, playPoint, holeRecords, null);
		}
			
		/// <summary>
		/// Wraps api.FinishNightmareStage with characterId, sessionKey, strokeCount, playPoint and
		/// holeRecords. The sessionKey and holeRecords strings are forwarded as given, with no
		/// parsing in this layer.
		/// </summary>
		public static Task<FinishNightmareStageResponse> FinishNightmareStageAsync(this APIInterface api, int characterId, string sessionKey, int strokeCount, int playPoint, string holeRecords, IProgress<float> progress){
			var cts = new CancellationTokenSource ();

			Action throwIfCancellationRequested = () => {
				cts.Token.ThrowIfCancellationRequested ();
			};

			Action<float> report = null;
			if (progress != null) {
				report = progress.Report;
			}

			return new Task<FinishNightmareStageResponse>(
				success => api
					.FinishNightmareStage(characterId, sessionKey, strokeCount, playPoint, holeRecords, success, ThrowOnError, throwIfCancellationRequested, report)
			) { Cancellation = cts };
		}

        /// <summary>
        /// Seven data arguments, including bool result and three ints after it, forwarded with a
        /// null progress.
        /// </summary>
        public static Task<FinishTrialEventStageResponse> FinishTrialEventStageAsync(this APIInterface api, int characterId, int trialEventCode, string sessionKey, bool result, int trophyCount, int playPoint, int clearTime){
			return FinishTrialEventStageAsync (api, characterId, trialEventCode, sessionKey, result, trophyCount, playPoint, clearTime, null);
		}
			
		/// <summary>
		/// Wraps api.FinishTrialEventStage in the order characterId, trialEventCode, sessionKey,
		/// result, trophyCount, playPoint, clearTime. trophyCount, playPoint and clearTime are
		/// adjacent ints, so their order matters.
		/// </summary>
		public static Task<FinishTrialEventStageResponse> FinishTrialEventStageAsync(this APIInterface api, int characterId, int trialEventCode, string sessionKey, bool result, int trophyCount, int playPoint, int clearTime, IProgress<float> progress){
			var cts = new CancellationTokenSource ();

			Action throwIfCancellationRequested = () => {
				cts.Token.ThrowIfCancellationRequested ();
			};

			Action<float> report = null;
			if (progress != null) {
				report = progress.Report;
			}

			return new Task<FinishTrialEventStageResponse>(
				success => api
					.FinishTrialEventStage(characterId, trialEventCode, sessionKey, result, trophyCount, playPoint, clearTime, success, ThrowOnError, throwIfCancellationRequested, report)
			) { Cancellation = cts };
		}

        /// <summary>
        /// Same as FinishTrialEventStageAsync without trialEventCode; the six values pass with a
        /// null progress.
        /// </summary>
        public static Task<FinishTrialStageResponse> FinishTrialStageAsync(this APIInterface api, int characterId, string sessionKey, bool result, int trophyCount, int playPoint, int clearTime){
			return FinishTrialStageAsync (api, characterId, sessionKey, result, trophyCount, playPoint, clearTime, null);
		}
			
		/// <summary>
		/// Wraps api.FinishTrialStage with characterId, sessionKey, result, trophyCount, playPoint
		/// and clearTime. The bool result is passed as is, and no count is zeroed when it is false.
		/// </summary>
		public static Task<FinishTrialStageResponse> FinishTrialStageAsync(this APIInterface api, int characterId, string sessionKey, bool result, int trophyCount, int playPoint, int clearTime, IProgress<float> progress){
			var cts = new CancellationTokenSource ();

			Action throwIfCancellationRequested = () => {
				cts.Token.ThrowIfCancellationRequested ();
			};

			Action<float> report = null;
			if (progress != null) {
				report = progress.Report;
			}

			return new Task<FinishTrialStageResponse>(
				success => api
					.FinishTrialStage(characterId, sessionKey, result, trophyCount, playPoint, clearTime, success, ThrowOnError, throwIfCancellationRequested, report)
			) { Cancellation = cts };
		}

        /// <summary>
        /// Forwards characterId, gachaCode and gachaDrawTypeCode with a null progress.
        /// </summary>
        public static Task<GachaExecuteResponse> GachaExecuteAsync(this APIInterface api, int characterId, int gachaCode, int gachaDrawTypeCode){
			return GachaExecuteAsync (api, characterId, gachaCode, gachaDrawTypeCode, null);
		}
			
		/// <summary>
		/// Wraps api.GachaExecute. The draw type code is passed as a raw int, and this layer does
		/// not restrict it to any set of values.
		/// </summary>
		public static Task<GachaExecuteResponse> GachaExecuteAsync(this APIInterface api, int characterId, int gachaCode, int gachaDrawTypeCode, IProgress<float> progress){
			var cts = new CancellationTokenSource ();

			Action throwIfCancellationRequested = () => {
				cts.Token.ThrowIfCancellationRequested ();
			};

			Action<float> report = null;
			if (progress != null) {
				report = progress.Report;
			}

			return new Task<GachaExecuteResponse>(
				success => api
					.GachaExecute(characterId, gachaCode, gachaDrawTypeCode, success, ThrowOnError, throwIfCancellationRequested, report)
			) { Cancellation = cts };
		}

        /// <summary>
        /// Forwards deviceUniqueId and snsId with a null progress. SnsActivateAsync and
        /// SnsLoginAsync take the same pair.
        /// </summary>
        public static Task<GameLoginResponse> GameLoginAsync(this APIInterface api, string deviceUniqueId, string snsId){
			return GameLoginAsync (api, deviceUniqueId, snsId, null);
		}
			
		/// <summary>
		/// Wraps api.GameLogin. Both ids are strings in the order device id then SNS id; swapping
		/// them compiles silently.
		/// </summary>
		public static Task<GameLoginResponse> GameLoginAsync(this APIInterface api, string deviceUniqueId, string snsId, IProgress<float> progress){
			var cts = new CancellationTokenSource ();

			Action throwIfCancellationRequested = () => {
				cts.Token.ThrowIfCancellationRequested ();
			};

			Action<float> report = null;
			if (progress != null) {
				report = progress.Report;
			}

			return new Task<GameLoginResponse>(
				success => api
					.GameLogin(deviceUniqueId, snsId, success, ThrowOnError, throwIfCancellationRequested, report)
			) { Cancellation = cts };
		}

        /// <summary>
        /// userId comes before characterId; both are forwarded with a null progress.
        /// </summary>
        public static Task<GetAchievementResponse> GetAchievementAsync(this APIInterface api, int userId, int characterId){
			return GetAchievementAsync (api, userId, characterId, null);
		}
			
		/// <summary>
		/// Wraps api.GetAchievement with the two ints in order. GetScoreAsync has the same
		/// signature and calls a different api method.
		/// </summary>
		public static Task<GetAchievementResponse> GetAchievementAsync(this APIInterface api, int userId, int characterId, IProgress<float> progress){
			var cts = new CancellationTokenSource ();

			Action throwIfCancellationRequested = () => {
				cts.Token.ThrowIfCancellationRequested ();
			};

			Action<float> report = null;
			if (progress != null) {
				report = progress.Report;
			}

			return new Task<GetAchievementResponse>(
				success => api
					.GetAchievement(userId, characterId, success, ThrowOnError, throwIfCancellationRequested, report)
			) { Cancellation = cts };
		}

        /// <summary>
        /// characterId is the only data argument.
        /// </summary>
        public static Task<GetAllItemsResponse> GetAllItemsAsync(this APIInterface api, int characterId){
			return GetAllItemsAsync (api, characterId, null);
		}
			
		/// <summary>
		/// Wraps api.GetAllItems. The items come back only through the success callback that the
		/// task supplies; this method returns the task, not the items.
		/// </summary>
		public static Task<GetAllItemsResponse> GetAllItemsAsync(this APIInterface api, int characterId, IProgress<float> progress){
			var cts = new CancellationTokenSource ();

			Action throwIfCancellationRequested = () => {
				cts.Token.ThrowIfCancellationRequested ();
			};

			Action<float> report = null;
			if (progress != null) {
				report = progress.Report;
			}

			return new Task<GetAllItemsResponse>(
				success => api
					.GetAllItems(characterId, success, ThrowOnError, throwIfCancellationRequested, report)
			) { Cancellation = cts };
		}

        /// <summary>
        /// Forwards characterId with a null progress.
        /// </summary>
        public static Task<GetCharacterInfoResponse> GetCharacterInfoAsync(this APIInterface api, int characterId){
			return GetCharacterInfoAsync (api, characterId, null);
		}
			
		/// <summary>
		/// Wraps api.GetCharacterInfo. Returning a task means the caller decides when the result is
		/// waited on; this method itself does not wait for or read the response.
		/// </summary>
		public static Task<GetCharacterInfoResponse> GetCharacterInfoAsync(this APIInterface api, int characterId, IProgress<float> progress){
			var cts = new CancellationTokenSource ();

			Action throwIfCancellationRequested = () => {
				cts.Token.ThrowIfCancellationRequested ();
			};

			Action<float> report = null;
			if (progress != null) {
				report = progress.Report;
			}

			return new Task<GetCharacterInfoResponse>(
				success => api
					.GetCharacterInfo(characterId, success, ThrowOnError, throwIfCancellationRequested, report)
			) { Cancellation = cts };
		}

        /// <summary>
        /// Forwards characterId with a null progress.
        /// </summary>
        public static Task<GetCharacterTrialProgressResponse> GetCharacterTrialProgressAsync(this APIInterface api, int characterId){
			return GetCharacterTrialProgressAsync (api, characterId, null);
		}
			
		/// <summary>
		/// Wraps api.GetCharacterTrialProgress. GetTrialProgressAsync has the same single-int
		/// argument but calls a different api method.
		/// </summary>
		public static Task<GetCharacterTrialProgressResponse> GetCharacterTrialProgressAsync(this APIInterface api, int characterId, IProgress<float> progress){
			var cts = new CancellationTokenSource ();

			Action throwIfCancellationRequested = () => {
				cts.Token.ThrowIfCancellationRequested ();
			};

			Action<float> report = null;
			if (progress != null) {
				report = progress.Report;
			}

			return new Task<GetCharacterTrialProgressResponse>(
				success => api
					.GetCharacterTrialProgress(characterId, success, ThrowOnError, throwIfCancellationRequested, report)
			) { Cancellation = cts };
		}

        /// <summary>
        /// Forwards characterId and distributionCode with a null progress.
        /// </summary>
        public static Task<GetDistributionSerialCodeResponse> GetDistributionSerialCodeAsync(this APIInterface api, int characterId, int distributionCode){
			return GetDistributionSerialCodeAsync (api, characterId, distributionCode, null);
		}
			
		/// <summary>
		/// Wraps api.GetDistributionSerialCode. The distribution code goes second, after
		/// characterId, as a plain int.
		/// </summary>
		public static Task<GetDistributionSerialCodeResponse> GetDistributionSerialCodeAsync(this APIInterface api, int characterId, int distributionCode, IProgress<float> progress){
			var cts = new CancellationTokenSource ();

			Action throwIfCancellationRequested = () => {
				cts.Token.ThrowIfCancellationRequested ();
			};

			Action<float> report = null;
			if (progress != null) {
				report = progress.Report;
			}

			return new Task<GetDistributionSerialCodeResponse>(
				success => api
					.GetDistributionSerialCode(characterId, distributionCode, success, ThrowOnError, throwIfCancellationRequested, report)
			) { Cancellation = cts };
		}

        /// <summary>
        /// Forwards characterId with a null progress.
        /// </summary>
        public static Task<GetEventLogsResponse> GetEventLogsAsync(this APIInterface api, int characterId){
			return GetEventLogsAsync (api, characterId, null);
		}
			
		/// <summary>
		/// Wraps api.GetEventLogs with just characterId. There is no page argument, unlike
		/// ListGachaLogAsync.
		/// </summary>
		public static Task<GetEventLogsResponse> GetEventLogsAsync(this APIInterface api, int characterId, IProgress<float> progress){
			var cts = new CancellationTokenSource ();

			Action throwIfCancellationRequested = () => {
				cts.Token.ThrowIfCancellationRequested ();
			};

			Action<float> report = null;
			if (progress != null) {
				report = progress.Report;
			}

			return new Task<GetEventLogsResponse>(
				success => api
					.GetEventLogs(characterId, success, ThrowOnError, throwIfCancellationRequested, report)
			) { Cancellation = cts };
		}

        /// <summary>
        /// guildId is the only data argument, with no acting characterId.
        /// </summary>
        public static Task<GetGuildInfoResponse> GetGuildInfoAsync(this APIInterface api, int guildId){
			return GetGuildInfoAsync (api, guildId, null);
		}
			
		/// <summary>
		/// Wraps api.GetGuildInfo, one of the few calls that identify their target by guildId
		/// alone, alongside ListGuildMembersAsync and GetMembersTrialProgressAsync.
		/// </summary>
		public static Task<GetGuildInfoResponse> GetGuildInfoAsync(this APIInterface api, int guildId, IProgress<float> progress){
			var cts = new CancellationTokenSource ();

			Action throwIfCancellationRequested = () => {
				cts.Token.ThrowIfCancellationRequested ();
			};

			Action<float> report = null;
			if (progress != null) {
				report = progress.Report;
			}

			return new Task<GetGuildInfoResponse>(
				success => api
					.GetGuildInfo(guildId, success, ThrowOnError, throwIfCancellationRequested, report)
			) { Cancellation = cts };
		}

        /// <summary>
        /// Forwards guildId and trialEventCode with a null progress.
        /// </summary>
        public static Task<GetMembersTrialEventProgressResponse> GetMembersTrialEventProgressAsync(this APIInterface api, int guildId, int trialEventCode){
			return GetMembersTrialEventProgressAsync (api, guildId, trialEventCode, null);
		}
			
		/// <summary>
		/// Wraps api.GetMembersTrialEventProgress. It has the same two ints as
		/// GetMembersTrialEventStageLogsAsync, so only the called api method differs.
		/// </summary>
		public static Task<GetMembersTrialEventProgressResponse> GetMembersTrialEventProgressAsync(this APIInterface api, int guildId, int trialEventCode, IProgress<float> progress){
			var cts = new CancellationTokenSource ();

			Action throwIfCancellationRequested = () => {
				cts.Token.ThrowIfCancellationRequested ();
			};

			Action<float> report = null;
			if (progress != null) {
				report = progress.Report;
			}

			return new Task<GetMembersTrialEventProgressResponse>(
				success => api
					.GetMembersTrialEventProgress(guildId, trialEventCode, success, ThrowOnError, throwIfCancellationRequested, report)
			) { Cancellation = cts };
		}

        /// <summary>
        /// Forwards guildId and trialEventCode with a null progress.
        /// </summary>
        public static Task<GetMembersTrialEventStageLogsResponse> GetMembersTrialEventStageLogsAsync(this APIInterface api, int guildId, int trialEventCode){
			return GetMembersTrialEventStageLogsAsync (api, guildId, trialEventCode, null);
		}
			
		/// <summary>
		/// Wraps api.GetMembersTrialEventStageLogs. guildId comes first here, unlike the
		/// character-scoped event calls, which start with characterId.
		/// </summary>
		public static Task<GetMembersTrialEventStageLogsResponse> GetMembersTrialEventStageLogsAsync(this APIInterface api, int guildId, int trialEventCode, IProgress<float> progress){
			var cts = new CancellationTokenSource ();

			Action throwIfCancellationRequested = () => {
				cts.Token.ThrowIfCancellationRequested ();
			};

			Action<float> report = null;
			if (progress != null) {
				report = progress.Report;
			}

			return new Task<GetMembersTrialEventStageLogsResponse>(
				success => api
					.GetMembersTrialEventStageLogs(guildId, trialEventCode, success, ThrowOnError, throwIfCancellationRequested, report)
			) { Cancellation = cts };
		}

        /// <summary>
        /// guildId is the only data argument.
        /// </summary>
        public static Task<GetMembersTrialProgressResponse> GetMembersTrialProgressAsync(this APIInterface api, int guildId){
			return GetMembersTrialProgressAsync (api, guildId, null);
		}
			
		/// <summary>
		/// Wraps api.GetMembersTrialProgress, the guild-wide view next to the per-character
		/// GetTrialProgressAsync.
		/// </summary>
		public static Task<GetMembersTrialProgressResponse> GetMembersTrialProgressAsync(this APIInterface api, int guildId, IProgress<float> progress){
			var cts = new CancellationTokenSource ();

			Action throwIfCancellationRequested = () => {
				cts.Token.ThrowIfCancellationRequested ();
			};

			Action<float> report = null;
			if (progress != null) {
				report = progress.Report;
			}

			return new Task<GetMembersTrialProgressResponse>(
				success => api
					.GetMembersTrialProgress(guildId, success, ThrowOnError, throwIfCancellationRequested, report)
			) { Cancellation = cts };
		}

        /// <summary>
        /// Forwards guildId and trialStageNumber with a null progress.
        /// </summary>
        public static Task<GetMembersTrialStageLogsResponse> GetMembersTrialStageLogsAsync(this APIInterface api, int guildId, int trialStageNumber){
			return GetMembersTrialStageLogsAsync (api, guildId, trialStageNumber, null);
		}
			
		/// <summary>
		/// Wraps api.GetMembersTrialStageLogs. The stage is given by number rather than by an event
		/// code.
		/// </summary>
		public static Task<GetMembersTrialStageLogsResponse> GetMembersTrialStageLogsAsync(this APIInterface api, int guildId, int trialStageNumber, IProgress<float> progress){
			var cts = new CancellationTokenSource ();

			Action throwIfCancellationRequested = () => {
				cts.Token.ThrowIfCancellationRequested ();
			};

			Action<float> report = null;
			if (progress != null) {
				report = progress.Report;
			}

			return new Task<GetMembersTrialStageLogsResponse>(
				success => api
					.GetMembersTrialStageLogs(guildId, trialStageNumber, success, ThrowOnError, throwIfCancellationRequested, report)
			) { Cancellation = cts };
		}

        /// <summary>
        /// Forwards characterId with a null progress.
        /// </summary>
        public static Task<GetNightmareRewardLogsResponse> GetNightmareRewardLogsAsync(this APIInterface api, int characterId){
			return GetNightmareRewardLogsAsync (api, characterId, null);
		}
			
		/// <summary>
		/// Wraps api.GetNightmareRewardLogs. The success value is typed as
		/// GetNightmareRewardLogsResponse by the task's type argument.
		/// </summary>
		public static Task<GetNightmareRewardLogsResponse> GetNightmareRewardLogsAsync(this APIInterface api, int characterId, IProgress<float> progress){
			var cts = new CancellationTokenSource ();

			Action throwIfCancellationRequested = () => {
				cts.Token.ThrowIfCancellationRequested ();
			};

			Action<float> report = null;
			if (progress != null) {
				report = progress.Report;
			}

			return new Task<GetNightmareRewardLogsResponse>(
				success => api
					.GetNightmareRewardLogs(characterId, success, ThrowOnError, throwIfCancellationRequested, report)
			) { Cancellation = cts };
		}

        /// <summary>
        /// Forwards characterId and nightmareStageCode with a null progress.
        /// </summary>
        public static Task<GetNightmareStageRecordResponse> GetNightmareStageRecordAsync(this APIInterface api, int characterId, int nightmareStageCode){
			return GetNightmareStageRecordAsync (api, characterId, nightmareStageCode, null);
		}
			
		/// <summary>
		/// Wraps api.GetNightmareStageRecord with characterId before the stage code.
		/// ListNightmareStageRankingAsync adds startingRank to the same pair.
		/// </summary>
		public static Task<GetNightmareStageRecordResponse> GetNightmareStageRecordAsync(this APIInterface api, int characterId, int nightmareStageCode, IProgress<float> progress){
			var cts = new CancellationTokenSource ();

			Action throwIfCancellationRequested = () => {
				cts.Token.ThrowIfCancellationRequested ();
			};

			Action<float> report = null;
			if (progress != null) {
				report = progress.Report;
			}

			return new Task<GetNightmareStageRecordResponse>(
				success => api
					.GetNightmareStageRecord(characterId, nightmareStageCode, success, ThrowOnError, throwIfCancellationRequested, report)
			) { Cancellation = cts };
		}

        /// <summary>
        /// Forwards characterId and replayBattleId with a null progress.
        /// </summary>
        public static Task<GetReplayBattleResponse> GetReplayBattleAsync(this APIInterface api, int characterId, int replayBattleId){
			return GetReplayBattleAsync (api, characterId, replayBattleId, null);
		}
			
		/// <summary>
		/// Wraps api.GetReplayBattle. GiveupReplayBattleAsync has the identical argument list, so a
		/// mistaken copy between them would still compile and call the wrong api method.
		/// </summary>
		public static Task<GetReplayBattleResponse> GetReplayBattleAsync(this APIInterface api, int characterId, int replayBattleId, IProgress<float> progress){
			var cts = new CancellationTokenSource ();

			Action throwIfCancellationRequested = () => {
				cts.Token.ThrowIfCancellationRequested ();
			};

			Action<float> report = null;
			if (progress != null) {
				report = progress.Report;
			}

			return new Task<GetReplayBattleResponse>(
				success => api
					.GetReplayBattle(characterId, replayBattleId, success, ThrowOnError, throwIfCancellationRequested, report)
			) { Cancellation = cts };
		}

        /// <summary>
        /// Forwards characterId with a null progress.
        /// </summary>
        public static Task<GetReplayBattleRankLogResponse> GetReplayBattleRankLogAsync(this APIInterface api, int characterId){
			return GetReplayBattleRankLogAsync (api, characterId, null);
		}
			
		/// <summary>
		/// Wraps api.GetReplayBattleRankLog with characterId as the only data before the callbacks.
		/// </summary>
		public static Task<GetReplayBattleRankLogResponse> GetReplayBattleRankLogAsync(this APIInterface api, int characterId, IProgress<float> progress){
			var cts = new CancellationTokenSource ();

			Action throwIfCancellationRequested = () => {
				cts.Token.ThrowIfCancellationRequested ();
			};

			Action<float> report = null;
			if (progress != null) {
				report = progress.Report;
			}

			return new Task<GetReplayBattleRankLogResponse>(
				success => api
					.GetReplayBattleRankLog(characterId, success, ThrowOnError, throwIfCancellationRequested, report)
			) { Cancellation = cts };
		}

        /// <summary>
        /// userId, then characterId, the same shape as GetAchievementAsync.
        /// </summary>
        public static Task<GetScoreResponse> GetScoreAsync(this APIInterface api, int userId, int characterId){
			return GetScoreAsync (api, userId, characterId, null);
		}
			
		/// <summary>
		/// Wraps api.GetScore. Example: GetScoreAsync(api, 1, 2) becomes api.GetScore(1, 2,
		/// success, ThrowOnError, check, null) in the task body.
		/// </summary>
		public static Task<GetScoreResponse> GetScoreAsync(this APIInterface api, int userId, int characterId, IProgress<float> progress){
			var cts = new CancellationTokenSource ();

			Action throwIfCancellationRequested = () => {
				cts.Token.ThrowIfCancellationRequested ();
			};

			Action<float> report = null;
			if (progress != null) {
				report = progress.Report;
			}

			return new Task<GetScoreResponse>(
				success => api
					.GetScore(userId, characterId, success, ThrowOnError, throwIfCancellationRequested, report)
			) { Cancellation = cts };
		}

        /// <summary>
        /// Forwards characterId and teamEventCode with a null progress.
        /// </summary>
        public static Task<GetTeamEventInfoResponse> GetTeamEventInfoAsync(this APIInterface api, int characterId, int teamEventCode){
			return GetTeamEventInfoAsync (api, characterId, teamEventCode, null);
		}
			
		/// <summary>
		/// Wraps api.GetTeamEventInfo. GetTeamEventProgressAsync sends the same pair to a different
		/// api method.
		/// </summary>
		public static Task<GetTeamEventInfoResponse> GetTeamEventInfoAsync(this APIInterface api, int characterId, int teamEventCode, IProgress<float> progress){
			var cts = new CancellationTokenSource ();

			Action throwIfCancellationRequested = () => {
				cts.Token.ThrowIfCancellationRequested ();
			};

			Action<float> report = null;
			if (progress != null) {
				report = progress.Report;
			}

			return new Task<GetTeamEventInfoResponse>(
				success => api
					.GetTeamEventInfo(characterId, teamEventCode, success, ThrowOnError, throwIfCancellationRequested, report)
			) { Cancellation = cts };
		}

        /// <summary>
        /// Forwards characterId and teamEventCode with a null progress.
        /// </summary>
        public static Task<GetTeamEventProgressResponse> GetTeamEventProgressAsync(this APIInterface api, int characterId, int teamEventCode){
			return GetTeamEventProgressAsync (api, characterId, teamEventCode, null);
		}
			
		/// <summary>
		/// Wraps api.GetTeamEventProgress. Because each task has its own source, polling progress
		/// repeatedly builds a new source each time rather than reusing one.
		/// </summary>
		public static Task<GetTeamEventProgressResponse> GetTeamEventProgressAsync(this APIInterface api, int characterId, int teamEventCode, IProgress<float> progress){
			var cts = new CancellationTokenSource ();

			Action throwIfCancellationRequested = () => {
				cts.Token.ThrowIfCancellationRequested ();
			};

			Action<float> report = null;
			if (progress != null) {
				report = progress.Report;
			}

			return new Task<GetTeamEventProgressResponse>(
				success => api
					.GetTeamEventProgress(characterId, teamEventCode, success, ThrowOnError, throwIfCancellationRequested, report)
			) { Cancellation = cts };
		}

        /// <summary>
        /// identifier is the only data argument.
        /// </summary>
        public static Task<GetTokenResponse> GetTokenAsync(this APIInterface api, string identifier){
			return GetTokenAsync (api, identifier, null);
		}
			
		/// <summary>
		/// Wraps api.GetToken. The identifier string goes to the api unmodified, and the response
		/// is delivered only through success.
		/// </summary>
		public static Task<GetTokenResponse> GetTokenAsync(this APIInterface api, string identifier, IProgress<float> progress){
			var cts = new CancellationTokenSource ();

			Action throwIfCancellationRequested = () => {
				cts.Token.ThrowIfCancellationRequested ();
			};

			Action<float> report = null;
			if (progress != null) {
				report = progress.Report;
			}

			return new Task<GetTokenResponse>(
				success => api
					.GetToken(identifier, success, ThrowOnError, throwIfCancellationRequested, report)
			) { Cancellation = cts };
		}

        /// <summary>
        /// Forwards characterId and eventCode with a null progress.
        /// </summary>
        public static Task<GetTournamentScoreResponse> GetTournamentScoreAsync(this APIInterface api, int characterId, int eventCode){
			return GetTournamentScoreAsync (api, characterId, eventCode, null);
		}
			
		/// <summary>
		/// Wraps api.GetTournamentScore. ListTournamentRankingsAsync adds a pointType to this pair.
		/// </summary>
		public static Task<GetTournamentScoreResponse> GetTournamentScoreAsync(this APIInterface api, int characterId, int eventCode, IProgress<float> progress){
			var cts = new CancellationTokenSource ();

			Action throwIfCancellationRequested = () => {
				cts.Token.ThrowIfCancellationRequested ();
			};

			Action<float> report = null;
			if (progress != null) {
				report = progress.Report;
			}

			return new Task<GetTournamentScoreResponse>(
				success => api
					.GetTournamentScore(characterId, eventCode, success, ThrowOnError, throwIfCancellationRequested, report)
			) { Cancellation = cts };
		}

        /// <summary>
        /// Forwards characterId and trialEventCode with a null progress.
        /// </summary>
        public static Task<GetTrialEventProgressResponse> GetTrialEventProgressAsync(this APIInterface api, int characterId, int trialEventCode){
			return GetTrialEventProgressAsync (api, characterId, trialEventCode, null);
		}
			
		/// <summary>
		/// Wraps api.GetTrialEventProgress with characterId first. The guild-wide variant,
		/// GetMembersTrialEventProgressAsync, leads with guildId instead.
		/// </summary>
		public static Task<GetTrialEventProgressResponse> GetTrialEventProgressAsync(this APIInterface api, int characterId, int trialEventCode, IProgress<float> progress){
			var cts = new CancellationTokenSource ();

			Action throwIfCancellationRequested = () => {
				cts.Token.ThrowIfCancellationRequested ();
			};

			Action<float> report = null;
			if (progress != null) {
				report = progress.Report;
			}

			return new Task<GetTrialEventProgressResponse>(
				success => api
					.GetTrialEventProgress(characterId, trialEventCode, success, ThrowOnError, throwIfCancellationRequested, report)
			) { Cancellation = cts };
		}

        /// <summary>
        /// Forwards characterId with a null progress.
        /// </summary>
        public static Task<GetTrialProgressResponse> GetTrialProgressAsync(this APIInterface api, int characterId){
			return GetTrialProgressAsync (api, characterId, null);
		}
			
		/// <summary>
		/// Wraps api.GetTrialProgress. Same argument as GetCharacterTrialProgressAsync, different
		/// api method.
		/// </summary>
		public static Task<GetTrialProgressResponse> GetTrialProgressAsync(this APIInterface api, int characterId, IProgress<float> progress){
			var cts = new CancellationTokenSource ();

			Action throwIfCancellationRequested = () => {
				cts.Token.ThrowIfCancellationRequested ();
			};

			Action<float> report = null;
			if (progress != null) {
				report = progress.Report;
			}

			return new Task<GetTrialProgressResponse>(
				success => api
					.GetTrialProgress(characterId, success, ThrowOnError, throwIfCancellationRequested, report)
			) { Cancellation = cts };
		}

        /// <summary>
        /// Parameterless apart from api; it appends the null progress.
        /// </summary>
        public static Task<GetUserFlagsResponse> GetUserFlagsAsync(this APIInterface api){
			return GetUserFlagsAsync (api, null);
		}
			
		/// <summary>
		/// Wraps api.GetUserFlags with only the callbacks. SetUserFlagAsync writes one key and
		/// value, while this call sends no key at all.
		/// </summary>
		public static Task<GetUserFlagsResponse> GetUserFlagsAsync(this APIInterface api, IProgress<float> progress){
			var cts = new CancellationTokenSource ();

			Action throwIfCancellationRequested = () => {
				cts.Token.ThrowIfCancellationRequested ();
			};

			Action<float> report = null;
			if (progress != null) {
				report = progress.Report;
			}

			return new Task<GetUserFlagsResponse>(
				success => api
					.GetUserFlags(success, ThrowOnError, throwIfCancellationRequested, report)
			) { Cancellation = cts };
		}

        /// <summary>
        /// Forwards with a null progress only.
        /// </summary>
        public static Task<GetUserInfoResponse> GetUserInfoAsync(this APIInterface api){
			return GetUserInfoAsync (api, null);
		}
			
		/// <summary>
		/// Wraps api.GetUserInfo. With no data arguments, the api has to identify the user from
		/// state it holds itself.
		/// </summary>
		public static Task<GetUserInfoResponse> GetUserInfoAsync(this APIInterface api, IProgress<float> progress){
			var cts = new CancellationTokenSource ();

			Action throwIfCancellationRequested = () => {
				cts.Token.ThrowIfCancellationRequested ();
			};

			Action<float> report = null;
			if (progress != null) {
				report = progress.Report;
			}

			return new Task<GetUserInfoResponse>(
				success => api
					.GetUserInfo(success, ThrowOnError, throwIfCancellationRequested, report)
			) { Cancellation = cts };
		}

        /// <summary>
        /// Forwards with a null progress only.
        /// </summary>
        public static Task<GetUserTotalPayCpResponse> GetUserTotalPayCpAsync(this APIInterface api){
			return GetUserTotalPayCpAsync (api, null);
		}
			
		/// <summary>
		/// Wraps api.GetUserTotalPayCp, which takes only the four callbacks.
		/// </summary>
		public static Task<GetUserTotalPayCpResponse> GetUserTotalPayCpAsync(this APIInterface api, IProgress<float> progress){
			var cts = new CancellationTokenSource ();

			Action throwIfCancellationRequested = () => {
				cts.Token.ThrowIfCancellationRequested ();
			};

			Action<float> report = null;
			if (progress != null) {
				report = progress.Report;
			}

			return new Task<GetUserTotalPayCpResponse>(
				success => api
					.GetUserTotalPayCp(success, ThrowOnError, throwIfCancellationRequested, report)
			) { Cancellation = cts };
		}

        /// <summary>
        /// Forwards characterId and sessionKey with a null progress.
        /// </summary>
        public static Task<GiveupNightmareStageResponse> GiveupNightmareStageAsync(this APIInterface api, int characterId, string sessionKey){
			return GiveupNightmareStageAsync (api, characterId, sessionKey, null);
		}
			
		/// <summary>
		/// Wraps api.GiveupNightmareStage. It sends the sessionKey string that
		/// StartNightmareStageAsync and FinishNightmareStageAsync also take, with no stage code.
		/// </summary>
		public static Task<GiveupNightmareStageResponse> GiveupNightmareStageAsync(this APIInterface api, int characterId, string sessionKey, IProgress<float> progress){
			var cts = new CancellationTokenSource ();

			Action throwIfCancellationRequested = () => {
				cts.Token.ThrowIfCancellationRequested ();
			};

			Action<float> report = null;
			if (progress != null) {
				report = progress.Report;
			}

			return new Task<GiveupNightmareStageResponse>(
				success => api
					.GiveupNightmareStage(characterId, sessionKey, success, ThrowOnError, throwIfCancellationRequested, report)
			) { Cancellation = cts };
		}

        /// <summary>
        /// Forwards characterId and replayBattleId with a null progress.
        /// </summary>
        public static Task<GiveupReplayBattleResponse> GiveupReplayBattleAsync(this APIInterface api, int characterId, int replayBattleId){
			return GiveupReplayBattleAsync (api, characterId, replayBattleId, null);
		}
			
		/// <summary>
		/// Wraps api.GiveupReplayBattle for one battle. RetireAllUnfinishedReplayBattleAsync covers
		/// every unfinished battle of a character and takes no battle id.
		/// </summary>
		public static Task<GiveupReplayBattleResponse> GiveupReplayBattleAsync(this APIInterface api, int characterId, int replayBattleId, IProgress<float> progress){
			var cts = new CancellationTokenSource ();

			Action throwIfCancellationRequested = () => {
				cts.Token.ThrowIfCancellationRequested ();
			};

			Action<float> report = null;
			if (progress != null) {
				report = progress.Report;
			}

			return new Task<GiveupReplayBattleResponse>(
				success => api
					.GiveupReplayBattle(characterId, replayBattleId, success, ThrowOnError, throwIfCancellationRequested, report)
			) { Cancellation = cts };
		}

        /// <summary>
        /// Two ints then two strings: userId, characterId, googleAchievementKey,
        /// googleAchievementId.
        /// </summary>
        public static Task<InsertAchievementResponse> InsertAchievementAsync(this APIInterface api, int userId, int characterId, string googleAchievementKey, string googleAchievementId){
			return InsertAchievementAsync (api, userId, characterId, googleAchievementKey, googleAchievementId, null);
		}
			
		/// <summary>
		/// Wraps api.InsertAchievement. The key and id are both strings and adjacent, so their
		/// order is fixed only by position.
		/// </summary>
		public static Task<InsertAchievementResponse> InsertAchievementAsync(this APIInterface api, int userId, int characterId, string googleAchievementKey, string googleAchievementId, IProgress<float> progress){
			var cts = new CancellationTokenSource ();

			Action throwIfCancellationRequested = () => {
				cts.Token.ThrowIfCancellationRequested ();
			};

			Action<float> report = null;
			if (progress != null) {
				report = progress.Report;
			}

			return new Task<InsertAchievementResponse>(
				success => api
					.InsertAchievement(userId, characterId, googleAchievementKey, googleAchievementId, success, ThrowOnError, throwIfCancellationRequested, report)
			) { Cancellation = cts };
		}

        /// <summary>
        /// characterId comes first and guildId second, the reverse of CreateGuildRequestApplyAsync.
        /// </summary>
        public static Task<JoinGuildResponse> JoinGuildAsync(this APIInterface api, int characterId, int guildId){
			return JoinGuildAsync (api, characterId, guildId, null);
		}
			
		/// <summary>
		/// Wraps api.JoinGuild with (characterId, guildId). Both are int, so a call written in the
		/// guild-first style used elsewhere in this class still compiles and sends swapped ids.
		/// </summary>
		public static Task<JoinGuildResponse> JoinGuildAsync(this APIInterface api, int characterId, int guildId, IProgress<float> progress){
			var cts = new CancellationTokenSource ();

			Action throwIfCancellationRequested = () => {
				cts.Token.ThrowIfCancellationRequested ();
			};

			Action<float> report = null;
			if (progress != null) {
				report = progress.Report;
			}

			return new Task<JoinGuildResponse>(
				success => api
					.JoinGuild(characterId, guildId, success, ThrowOnError, throwIfCancellationRequested, report)
			) { Cancellation = cts };
		}

        /// <summary>
        /// Three ints: guildId, the acting characterId and kickedCharacterId.
        /// </summary>
        public static Task<KickMemberResponse> KickMemberAsync(this APIInterface api, int guildId, int characterId, int kickedCharacterId){
			return KickMemberAsync (api, guildId, characterId, kickedCharacterId, null);
		}
			
		/// <summary>
		/// Wraps api.KickMember in declared order. Example: (3, 10, 11) sends guild 3, actor 10,
		/// target 11.
		/// </summary>
		public static Task<KickMemberResponse> KickMemberAsync(this APIInterface api, int guildId, int characterId, int kickedCharacterId, IProgress<float> progress){
			var cts = new CancellationTokenSource ();

			Action throwIfCancellationRequested = () => {
				cts.Token.ThrowIfCancellationRequested ();
			};

			Action<float> report = null;
			if (progress != null) {
				report = progress.Report;
			}

			return new Task<KickMemberResponse>(
				success => api
					.KickMember(guildId, characterId, kickedCharacterId, success, ThrowOnError, throwIfCancellationRequested, report)
			) { Cancellation = cts };
		}

        /// <summary>
        /// Forwards characterId with a null progress.
        /// </summary>
        public static Task<LastEnabledCourseResponse> LastEnabledCourseAsync(this APIInterface api, int characterId){
			return LastEnabledCourseAsync (api, characterId, null);
		}
			
		/// <summary>
		/// Wraps api.LastEnabledCourse with the single characterId.
		/// </summary>
		public static Task<LastEnabledCourseResponse> LastEnabledCourseAsync(this APIInterface api, int characterId, IProgress<float> progress){
			var cts = new CancellationTokenSource ();

			Action throwIfCancellationRequested = () => {
				cts.Token.ThrowIfCancellationRequested ();
			};

			Action<float> report = null;
			if (progress != null) {
				report = progress.Report;
			}

			return new Task<LastEnabledCourseResponse>(
				success => api
					.LastEnabledCourse(characterId, success, ThrowOnError, throwIfCancellationRequested, report)
			) { Cancellation = cts };
		}

        /// <summary>
        /// guildId before characterId; a null progress is added.
        /// </summary>
        public static Task<LastGuildMessageResponse> LastGuildMessageAsync(this APIInterface api, int guildId, int characterId){
			return LastGuildMessageAsync (api, guildId, characterId, null);
		}
			
		/// <summary>
		/// Wraps api.LastGuildMessage for a given guild. LastOwnGuildMessageAsync drops guildId and
		/// sends only characterId.
		/// </summary>
		public static Task<LastGuildMessageResponse> LastGuildMessageAsync(this APIInterface api, int guildId, int characterId, IProgress<float> progress){
			var cts = new CancellationTokenSource ();

			Action throwIfCancellationRequested = () => {
				cts.Token.ThrowIfCancellationRequested ();
			};

			Action<float> report = null;
			if (progress != null) {
				report = progress.Report;
			}

			return new Task<LastGuildMessageResponse>(
				success => api
					.LastGuildMessage(guildId, characterId, success, ThrowOnError, throwIfCancellationRequested, report)
			) { Cancellation = cts };
		}

        /// <summary>
        /// characterId is the only data argument.
        /// </summary>
        public static Task<LastOwnGuildMessageResponse> LastOwnGuildMessageAsync(this APIInterface api, int characterId){
			return LastOwnGuildMessageAsync (api, characterId, null);
		}
			
		/// <summary>
		/// Wraps api.LastOwnGuildMessage. Unlike LastGuildMessageAsync, no guildId is sent, so the
		/// api must work out the guild itself.
		/// </summary>
		public static Task<LastOwnGuildMessageResponse> LastOwnGuildMessageAsync(this APIInterface api, int characterId, IProgress<float> progress){
			var cts = new CancellationTokenSource ();

			Action throwIfCancellationRequested = () => {
				cts.Token.ThrowIfCancellationRequested ();
			};

			Action<float> report = null;
			if (progress != null) {
				report = progress.Report;
			}

			return new Task<LastOwnGuildMessageResponse>(
				success => api
					.LastOwnGuildMessage(characterId, success, ThrowOnError, throwIfCancellationRequested, report)
			) { Cancellation = cts };
		}

        /// <summary>
        /// Forwards characterId and attachPoint with a null progress.
        /// </summary>
        public static Task<ListAvatarCustomizeByAttachPointResponse> ListAvatarCustomizeByAttachPointAsync(this APIInterface api, int characterId, int attachPoint){
			return ListAvatarCustomizeByAttachPointAsync (api, characterId, attachPoint, null);
		}
			
		/// <summary>
		/// Wraps api.ListAvatarCustomizeByAttachPoint. attachPoint is a raw int passed unchecked;
		/// ListEquipmentByAttachPointAsync has the same shape.
		/// </summary>
		public static Task<ListAvatarCustomizeByAttachPointResponse> ListAvatarCustomizeByAttachPointAsync(this APIInterface api, int characterId, int attachPoint, IProgress<float> progress){
			var cts = new CancellationTokenSource ();

			Action throwIfCancellationRequested = () => {
				cts.Token.ThrowIfCancellationRequested ();
			};

			Action<float> report = null;
			if (progress != null) {
				report = progress.Report;
			}

			return new Task<ListAvatarCustomizeByAttachPointResponse>(
				success => api
					.ListAvatarCustomizeByAttachPoint(characterId, attachPoint, success, ThrowOnError, throwIfCancellationRequested, report)
			) { Cancellation = cts };
		}

        /// <summary>
        /// Forwards characterId and storeType with a null progress.
        /// </summary>
        public static Task<ListBillingsResponse> ListBillingsAsync(this APIInterface api, int characterId, int storeType){
			return ListBillingsAsync (api, characterId, storeType, null);
		}
			
		/// <summary>
		/// Wraps api.ListBillings. storeType is an unrestricted int at this layer, and any value is
		/// forwarded.
		/// </summary>
		public static Task<ListBillingsResponse> ListBillingsAsync(this APIInterface api, int characterId, int storeType, IProgress<float> progress){
			var cts = new CancellationTokenSource ();

			Action throwIfCancellationRequested = () => {
				cts.Token.ThrowIfCancellationRequested ();
			};

			Action<float> report = null;
			if (progress != null) {
				report = progress.Report;
			}

			return new Task<ListBillingsResponse>(
				success => api
					.ListBillings(characterId, storeType, success, ThrowOnError, throwIfCancellationRequested, report)
			) { Cancellation = cts };
		}

        /// <summary>
        /// Forwards characterId with a null progress.
        /// </summary>
        public static Task<ListCharacterEquipmentResponse> ListCharacterEquipmentAsync(this APIInterface api, int characterId){
			return ListCharacterEquipmentAsync (api, characterId, null);
		}
			
		/// <summary>
		/// Wraps api.ListCharacterEquipment. ChangeCharacterEquipmentAsync is the matching write
		/// call, with its fifteen data arguments.
		/// </summary>
		public static Task<ListCharacterEquipmentResponse> ListCharacterEquipmentAsync(this APIInterface api, int characterId, IProgress<float> progress){
			var cts = new CancellationTokenSource ();

			Action throwIfCancellationRequested = () => {
				cts.Token.ThrowIfCancellationRequested ();
			};

			Action<float> report = null;
			if (progress != null) {
				report = progress.Report;
			}

			return new Task<ListCharacterEquipmentResponse>(
				success => api
					.ListCharacterEquipment(characterId, success, ThrowOnError, throwIfCancellationRequested, report)
			) { Cancellation = cts };
		}

        /// <summary>
        /// Forwards characterId with a null progress.
        /// </summary>
        public static Task<ListCharacterItemsResponse> ListCharacterItemsAsync(this APIInterface api, int characterId){
			return ListCharacterItemsAsync (api, characterId, null);
		}
			
		/// <summary>
		/// Wraps api.ListCharacterItems with just characterId before the callbacks.
		/// </summary>
		public static Task<ListCharacterItemsResponse> ListCharacterItemsAsync(this APIInterface api, int characterId, IProgress<float> progress){
			var cts = new CancellationTokenSource ();

			Action throwIfCancellationRequested = () => {
				cts.Token.ThrowIfCancellationRequested ();
			};

			Action<float> report = null;
			if (progress != null) {
				report = progress.Report;
			}

			return new Task<ListCharacterItemsResponse>(
				success => api
					.ListCharacterItems(characterId, success, ThrowOnError, throwIfCancellationRequested, report)
			) { Cancellation = cts };
		}

        /// <summary>
        /// No data arguments; it adds only the null progress.
        /// </summary>
        public static Task<ListEnabledFeaturesResponse> ListEnabledFeaturesAsync(this APIInterface api){
			return ListEnabledFeaturesAsync (api, null);
		}
			
		/// <summary>
		/// Wraps api.ListEnabledFeatures, which takes the four callbacks only.
		/// </summary>
		public static Task<ListEnabledFeaturesResponse> ListEnabledFeaturesAsync(this APIInterface api, IProgress<float> progress){
			var cts = new CancellationTokenSource ();

			Action throwIfCancellationRequested = () => {
				cts.Token.ThrowIfCancellationRequested ();
			};

			Action<float> report = null;
			if (progress != null) {
				report = progress.Report;
			}

			return new Task<ListEnabledFeaturesResponse>(
				success => api
					.ListEnabledFeatures(success, ThrowOnError, throwIfCancellationRequested, report)
			) { Cancellation = cts };
		}

        /// <summary>
        /// Forwards characterId and attachPoint with a null progress.
        /// </summary>
        public static Task<ListEquipmentByAttachPointResponse> ListEquipmentByAttachPointAsync(this APIInterface api, int characterId, int attachPoint){
			return ListEquipmentByAttachPointAsync (api, characterId, attachPoint, null);
		}
			
		/// <summary>
		/// Wraps api.ListEquipmentByAttachPoint. It has the same two ints as
		/// ListAvatarCustomizeByAttachPointAsync, so only the api method differs.
		/// </summary>
		public static Task<ListEquipmentByAttachPointResponse> ListEquipmentByAttachPointAsync(this APIInterface api, int characterId, int attachPoint, IProgress<float> progress){
			var cts = new CancellationTokenSource ();

			Action throwIfCancellationRequested = () => {
				cts.Token.ThrowIfCancellationRequested ();
			};

			Action<float> report = null;
			if (progress != null) {
				report = progress.Report;
			}

			return new Task<ListEquipmentByAttachPointResponse>(
				success => api
					.ListEquipmentByAttachPoint(characterId, attachPoint, success, ThrowOnError, throwIfCancellationRequested, report)
			) { Cancellation = cts };
		}

        /// <summary>
        /// page is a plain int here, while the guild message and present lists take int? pages.
        /// </summary>
        public static Task<ListGachaLogResponse> ListGachaLogAsync(this APIInterface api, int characterId, int page){
			return ListGachaLogAsync (api, characterId, page, null);
		}
			
		/// <summary>
		/// Wraps api.ListGachaLog with characterId and page. No default page is supplied, so the
		/// caller always chooses one.
		/// </summary>
		public static Task<ListGachaLogResponse> ListGachaLogAsync(this APIInterface api, int characterId, int page, IProgress<float> progress){
			var cts = new CancellationTokenSource ();

			Action throwIfCancellationRequested = () => {
				cts.Token.ThrowIfCancellationRequested ();
			};

			Action<float> report = null;
			if (progress != null) {
				report = progress.Report;
			}

			return new Task<ListGachaLogResponse>(
				success => api
					.ListGachaLog(characterId, page, success, ThrowOnError, throwIfCancellationRequested, report)
			) { Cancellation = cts };
		}

        /// <summary>
        /// Forwards characterId with a null progress.
        /// </summary>
        public static Task<ListGuildInvitationsResponse> ListGuildInvitationsAsync(this APIInterface api, int characterId){
			return ListGuildInvitationsAsync (api, characterId, null);
		}
			
		/// <summary>
		/// Wraps api.ListGuildInvitations, keyed by character rather than by guild.
		/// </summary>
		public static Task<ListGuildInvitationsResponse> ListGuildInvitationsAsync(this APIInterface api, int characterId, IProgress<float> progress){
			var cts = new CancellationTokenSource ();

			Action throwIfCancellationRequested = () => {
				cts.Token.ThrowIfCancellationRequested ();
			};

			Action<float> report = null;
			if (progress != null) {
				report = progress.Report;
			}

			return new Task<ListGuildInvitationsResponse>(
				success => api
					.ListGuildInvitations(characterId, success, ThrowOnError, throwIfCancellationRequested, report)
			) { Cancellation = cts };
		}

        /// <summary>
        /// guildId is the only data argument.
        /// </summary>
        public static Task<ListGuildMembersResponse> ListGuildMembersAsync(this APIInterface api, int guildId){
			return ListGuildMembersAsync (api, guildId, null);
		}
			
		/// <summary>
		/// Wraps api.ListGuildMembers, which identifies the guild without an acting characterId.
		/// </summary>
		public static Task<ListGuildMembersResponse> ListGuildMembersAsync(this APIInterface api, int guildId, IProgress<float> progress){
			var cts = new CancellationTokenSource ();

			Action throwIfCancellationRequested = () => {
				cts.Token.ThrowIfCancellationRequested ();
			};

			Action<float> report = null;
			if (progress != null) {
				report = progress.Report;
			}

			return new Task<ListGuildMembersResponse>(
				success => api
					.ListGuildMembers(guildId, success, ThrowOnError, throwIfCancellationRequested, report)
			) { Cancellation = cts };
		}

        /// <summary>
        /// page is int? and may be null; it is forwarded after guildId and characterId along with a
        /// null progress.
        /// </summary>
        public static Task<ListGuildMessagesResponse> ListGuildMessagesAsync(this APIInterface api, int guildId, int characterId, int? page){
			return ListGuildMessagesAsync (api, guildId, characterId, page, null);
		}
			
		/// <summary>
		/// Wraps api.ListGuildMessages. A null page reaches the api as null, not as page 0 or 1, so
		/// the api decides what an unset page means.
		/// </summary>
		public static Task<ListGuildMessagesResponse> ListGuildMessagesAsync(this APIInterface api, int guildId, int characterId, int? page, IProgress<float> progress){
			var cts = new CancellationTokenSource ();

			Action throwIfCancellationRequested = () => {
				cts.Token.ThrowIfCancellationRequested ();
			};

			Action<float> report = null;
			if (progress != null) {
				report = progress.Report;
			}

			return new Task<ListGuildMessagesResponse>(
				success => api
					.ListGuildMessages(guildId, characterId, page, success, ThrowOnError, throwIfCancellationRequested, report)
			) { Cancellation = cts };
		}

        /// <summary>
        /// guildId before characterId; a null progress is added.
        /// </summary>
        public static Task<ListGuildRequestsResponse> ListGuildRequestsAsync(this APIInterface api, int guildId, int characterId){
			return ListGuildRequestsAsync (api, guildId, characterId, null);
		}
			
		/// <summary>
		/// Wraps api.ListGuildRequests with the two ids in guild-first order.
		/// </summary>
		public static Task<ListGuildRequestsResponse> ListGuildRequestsAsync(this APIInterface api, int guildId, int characterId, IProgress<float> progress){
			var cts = new CancellationTokenSource ();

			Action throwIfCancellationRequested = () => {
				cts.Token.ThrowIfCancellationRequested ();
			};

			Action<float> report = null;
			if (progress != null) {
				report = progress.Report;
			}

			return new Task<ListGuildRequestsResponse>(
				success => api
					.ListGuildRequests(guildId, characterId, success, ThrowOnError, throwIfCancellationRequested, report)
			) { Cancellation = cts };
		}

        /// <summary>
        /// Forwards characterId with a null progress.
        /// </summary>
        public static Task<ListInvitableCharactersResponse> ListInvitableCharactersAsync(this APIInterface api, int characterId){
			return ListInvitableCharactersAsync (api, characterId, null);
		}
			
		/// <summary>
		/// Wraps api.ListInvitableCharacters. Its results would feed the invitedCharacterId of
		/// CreateGuildRequestInviteAsync, but this wrapper does not link them.
		/// </summary>
		public static Task<ListInvitableCharactersResponse> ListInvitableCharactersAsync(this APIInterface api, int characterId, IProgress<float> progress){
			var cts = new CancellationTokenSource ();

			Action throwIfCancellationRequested = () => {
				cts.Token.ThrowIfCancellationRequested ();
			};

			Action<float> report = null;
			if (progress != null) {
				report = progress.Report;
			}

			return new Task<ListInvitableCharactersResponse>(
				success => api
					.ListInvitableCharacters(characterId, success, ThrowOnError, throwIfCancellationRequested, report)
			) { Cancellation = cts };
		}

        /// <summary>
        /// Forwards characterId, nightmareStageCode and startingRank with a null progress.
        /// </summary>
        public static Task<ListNightmareStageRankingResponse> ListNightmareStageRankingAsync(this APIInterface api, int characterId, int nightmareStageCode, int startingRank){
			return ListNightmareStageRankingAsync (api, characterId, nightmareStageCode, startingRank, null);
		}
			
		/// <summary>
		/// Wraps api.ListNightmareStageRanking. startingRank is a plain int that is not adjusted,
		/// so whether ranks start at 0 or 1 is left to the api.
		/// </summary>
		public static Task<ListNightmareStageRankingResponse> ListNightmareStageRankingAsync(this APIInterface api, int characterId, int nightmareStageCode, int startingRank, IProgress<float> progress){
			var cts = new CancellationTokenSource ();

			Action throwIfCancellationRequested = () => {
				cts.Token.ThrowIfCancellationRequested ();
			};

			Action<float> report = null;
			if (progress != null) {
				report = progress.Report;
			}

			return new Task<ListNightmareStageRankingResponse>(
				success => api
					.ListNightmareStageRanking(characterId, nightmareStageCode, startingRank, success, ThrowOnError, throwIfCancellationRequested, report)
			) { Cancellation = cts };
		}

        /// <summary>
        /// The nullable page is forwarded with characterId and a null progress.
        /// </summary>
        public static Task<ListOwnGuildMessagesResponse> ListOwnGuildMessagesAsync(this APIInterface api, int characterId, int? page){
			return ListOwnGuildMessagesAsync (api, characterId, page, null);
		}
			
		/// <summary>
		/// Wraps api.ListOwnGuildMessages. Like ListGuildMessagesAsync it allows a null page, but
		/// it has no guildId.
		/// </summary>
		public static Task<ListOwnGuildMessagesResponse> ListOwnGuildMessagesAsync(this APIInterface api, int characterId, int? page, IProgress<float> progress){
			var cts = new CancellationTokenSource ();

			Action throwIfCancellationRequested = () => {
				cts.Token.ThrowIfCancellationRequested ();
			};

			Action<float> report = null;
			if (progress != null) {
				report = progress.Report;
			}

			return new Task<ListOwnGuildMessagesResponse>(
				success => api
					.ListOwnGuildMessages(characterId, page, success, ThrowOnError, throwIfCancellationRequested, report)
			) { Cancellation = cts };
		}

        /// <summary>
        /// The nullable page is forwarded with characterId and a null progress.
        /// </summary>
        public static Task<ListPresentItemsResponse> ListPresentItemsAsync(this APIInterface api, int characterId, int? page){
			return ListPresentItemsAsync (api, characterId, page, null);
		}
			
		/// <summary>
		/// Wraps api.ListPresentItems. A null page is passed as null, the same as in the guild
		/// message lists.
		/// </summary>
		public static Task<ListPresentItemsResponse> ListPresentItemsAsync(this APIInterface api, int characterId, int? page, IProgress<float> progress){
			var cts = new CancellationTokenSource ();

			Action throwIfCancellationRequested = () => {
				cts.Token.ThrowIfCancellationRequested ();
			};

			Action<float> report = null;
			if (progress != null) {
				report = progress.Report;
			}

			return new Task<ListPresentItemsResponse>(
				success => api
					.ListPresentItems(characterId, page, success, ThrowOnError, throwIfCancellationRequested, report)
			) { Cancellation = cts };
		}

        /// <summary>
        /// Four ints: characterId, rankingType, rankingGroupType, startingRank.
        /// </summary>
        public static Task<ListRankingResponse> ListRankingAsync(this APIInterface api, int characterId, int rankingType, int rankingGroupType, int startingRank){
			return ListRankingAsync (api, characterId, rankingType, rankingGroupType, startingRank, null);
		}
			
		/// <summary>
		/// Wraps api.ListRanking in declared order. rankingType and rankingGroupType are adjacent
		/// ints, so swapping them compiles and sends each in the other's slot.
		/// </summary>
		public static Task<ListRankingResponse> ListRankingAsync(this APIInterface api, int characterId, int rankingType, int rankingGroupType, int startingRank, IProgress<float> progress){
			var cts = new CancellationTokenSource ();

			Action throwIfCancellationRequested = () => {
				cts.Token.ThrowIfCancellationRequested ();
			};

			Action<float> report = null;
			if (progress != null) {
				report = progress.Report;
			}

			return new Task<ListRankingResponse>(
				success => api
					.ListRanking(characterId, rankingType, rankingGroupType, startingRank, success, ThrowOnError, throwIfCancellationRequested, report)
			) { Cancellation = cts };
		}

        /// <summary>
        /// Forwards characterId with a null progress.
        /// </summary>
        public static Task<ListRankingHistoryResponse> ListRankingHistoryAsync(this APIInterface api, int characterId){
			return ListRankingHistoryAsync (api, characterId, null);
		}
			
		/// <summary>
		/// Wraps api.ListRankingHistory with the single characterId.
		/// </summary>
		public static Task<ListRankingHistoryResponse> ListRankingHistoryAsync(this APIInterface api, int characterId, IProgress<float> progress){
			var cts = new CancellationTokenSource ();

			Action throwIfCancellationRequested = () => {
				cts.Token.ThrowIfCancellationRequested ();
			};

			Action<float> report = null;
			if (progress != null) {
				report = progress.Report;
			}

			return new Task<ListRankingHistoryResponse>(
				success => api
					.ListRankingHistory(characterId, success, ThrowOnError, throwIfCancellationRequested, report)
			) { Cancellation = cts };
		}

        /// <summary>
        /// Forwards characterId and startingRank with a null progress.
        /// </summary>
        public static Task<ListReplayBattleRankingResponse> ListReplayBattleRankingAsync(this APIInterface api, int characterId, int startingRank){
			return ListReplayBattleRankingAsync (api, characterId, startingRank, null);
		}
			
		/// <summary>
		/// Wraps api.ListReplayBattleRanking. startingRank is passed as given, with no paging
		/// arithmetic in this layer.
		/// </summary>
		public static Task<ListReplayBattleRankingResponse> ListReplayBattleRankingAsync(this APIInterface api, int characterId, int startingRank, IProgress<float> progress){
			var cts = new CancellationTokenSource ();

			Action throwIfCancellationRequested = () => {
				cts.Token.ThrowIfCancellationRequested ();
			};

			Action<float> report = null;
			if (progress != null) {
				report = progress.Report;
			}

			return new Task<ListReplayBattleRankingResponse>(
				success => api
					.ListReplayBattleRanking(characterId, startingRank, success, ThrowOnError, throwIfCancellationRequested, report)
			) { Cancellation = cts };
		}

        /// <summary>
        /// Forwards characterId, eventCode and pointType with a null progress.
        /// </summary>
        public static Task<ListTournamentRankingsResponse> ListTournamentRankingsAsync(this APIInterface api, int characterId, int eventCode, int pointType){
			return ListTournamentRankingsAsync (api, characterId, eventCode, pointType, null);
		}
			
		/// <summary>
		/// Wraps api.ListTournamentRankings. It extends GetTournamentScoreAsync's (characterId,
		/// eventCode) pair with pointType.
		/// </summary>
		public static Task<ListTournamentRankingsResponse> ListTournamentRankingsAsync(this APIInterface api, int characterId, int eventCode, int pointType, IProgress<float> progress){
			var cts = new CancellationTokenSource ();

			Action throwIfCancellationRequested = () => {
				cts.Token.ThrowIfCancellationRequested ();
			};

			Action<float> report = null;
			if (progress != null) {
				report = progress.Report;
			}

			return new Task<ListTournamentRankingsResponse>(
				success => api
					.ListTournamentRankings(characterId, eventCode, pointType, success, ThrowOnError, throwIfCancellationRequested, report)
			) { Cancellation = cts };
		}

        /// <summary>
        /// Forwards characterId with a null progress.
        /// </summary>
        public static Task<ListTradeShopLogResponse> ListTradeShopLogAsync(this APIInterface api, int characterId){
			return ListTradeShopLogAsync (api, characterId, null);
		}
			
		/// <summary>
		/// Wraps api.ListTradeShopLog. Purchases made through BuyTradeShopAsync are a separate
		/// call.
		/// </summary>
		public static Task<ListTradeShopLogResponse> ListTradeShopLogAsync(this APIInterface api, int characterId, IProgress<float> progress){
			var cts = new CancellationTokenSource ();

			Action throwIfCancellationRequested = () => {
				cts.Token.ThrowIfCancellationRequested ();
			};

			Action<float> report = null;
			if (progress != null) {
				report = progress.Report;
			}

			return new Task<ListTradeShopLogResponse>(
				success => api
					.ListTradeShopLog(characterId, success, ThrowOnError, throwIfCancellationRequested, report)
			) { Cancellation = cts };
		}

        /// <summary>
        /// Forwards characterId with a null progress.
        /// </summary>
        public static Task<ListTransferableGuildsResponse> ListTransferableGuildsAsync(this APIInterface api, int characterId){
			return ListTransferableGuildsAsync (api, characterId, null);
		}
			
		/// <summary>
		/// Wraps api.ListTransferableGuilds with only characterId before the callbacks.
		/// </summary>
		public static Task<ListTransferableGuildsResponse> ListTransferableGuildsAsync(this APIInterface api, int characterId, IProgress<float> progress){
			var cts = new CancellationTokenSource ();

			Action throwIfCancellationRequested = () => {
				cts.Token.ThrowIfCancellationRequested ();
			};

			Action<float> report = null;
			if (progress != null) {
				report = progress.Report;
			}

			return new Task<ListTransferableGuildsResponse>(
				success => api
					.ListTransferableGuilds(characterId, success, ThrowOnError, throwIfCancellationRequested, report)
			) { Cancellation = cts };
		}

        /// <summary>
        /// Forwards characterId and masterHoleCode with a null progress.
        /// </summary>
        public static Task<LockHoleResponse> LockHoleAsync(this APIInterface api, int characterId, int masterHoleCode){
			return LockHoleAsync (api, characterId, masterHoleCode, null);
		}
			
		/// <summary>
		/// Wraps api.LockHole. Its arguments match UnlockHoleAsync, so the two differ only by the
		/// api method in the lambda.
		/// </summary>
		public static Task<LockHoleResponse> LockHoleAsync(this APIInterface api, int characterId, int masterHoleCode, IProgress<float> progress){
			var cts = new CancellationTokenSource ();

			Action throwIfCancellationRequested = () => {
				cts.Token.ThrowIfCancellationRequested ();
			};

			Action<float> report = null;
			if (progress != null) {
				report = progress.Report;
			}

			return new Task<LockHoleResponse>(
				success => api
					.LockHole(characterId, masterHoleCode, success, ThrowOnError, throwIfCancellationRequested, report)
			) { Cancellation = cts };
		}

        /// <summary>
        /// Forwards characterId with a null progress.
        /// </summary>
        public static Task<LoginBonusResponse> LoginBonusAsync(this APIInterface api, int characterId){
			return LoginBonusAsync (api, characterId, null);
		}
			
		/// <summary>
		/// Wraps api.LoginBonus, which takes characterId and the callbacks.
		/// </summary>
		public static Task<LoginBonusResponse> LoginBonusAsync(this APIInterface api, int characterId, IProgress<float> progress){
			var cts = new CancellationTokenSource ();

			Action throwIfCancellationRequested = () => {
				cts.Token.ThrowIfCancellationRequested ();
			};

			Action<float> report = null;
			if (progress != null) {
				report = progress.Report;
			}

			return new Task<LoginBonusResponse>(
				success => api
					.LoginBonus(characterId, success, ThrowOnError, throwIfCancellationRequested, report)
			) { Cancellation = cts };
		}

        /// <summary>
        /// Four strings in a row: loginId, version, baseLogin, deviceInfo.
        /// </summary>
        public static Task<LoginLoginResponse> LoginLoginAsync(this APIInterface api, string loginId, string version, string baseLogin, string deviceInfo){
			return LoginLoginAsync (api, loginId, version, baseLogin, deviceInfo, null);
		}
			
		/// <summary>
		/// Wraps api.LoginLogin. All four data arguments are strings, so position alone separates
		/// them, and a reordering at a call site compiles without warning.
		/// </summary>
		public static Task<LoginLoginResponse> LoginLoginAsync(this APIInterface api, string loginId, string version, string baseLogin, string deviceInfo, IProgress<float> progress){
			var cts = new CancellationTokenSource ();

			Action throwIfCancellationRequested = () => {
				cts.Token.ThrowIfCancellationRequested ();
			};

			Action<float> report = null;
			if (progress != null) {
				report = progress.Report;
			}

			return new Task<LoginLoginResponse>(
				success => api
					.LoginLogin(loginId, version, baseLogin, deviceInfo, success, ThrowOnError, throwIfCancellationRequested, report)
			) { Cancellation = cts };
		}

        /// <summary>
        /// Forwards characterId with a null progress.
        /// </summary>
        public static Task<MatchingReplayBattleSecondSeasonResponse> MatchingReplayBattleSecondSeasonAsync(this APIInterface api, int characterId){
			return MatchingReplayBattleSecondSeasonAsync (api, characterId, null);
		}
			
		/// <summary>
		/// Wraps api.MatchingReplayBattleSecondSeason with the single characterId.
		/// </summary>
		public static Task<MatchingReplayBattleSecondSeasonResponse> MatchingReplayBattleSecondSeasonAsync(this APIInterface api, int characterId, IProgress<float> progress){
			var cts = new CancellationTokenSource ();

			Action throwIfCancellationRequested = () => {
				cts.Token.ThrowIfCancellationRequested ();
			};

			Action<float> report = null;
			if (progress != null) {
				report = progress.Report;
			}

			return new Task<MatchingReplayBattleSecondSeasonResponse>(
				success => api
					.MatchingReplayBattleSecondSeason(characterId, success, ThrowOnError, throwIfCancellationRequested, report)
			) { Cancellation = cts };
		}

        /// <summary>
        /// userId is the only data argument.
        /// </summary>
        public static Task<MonitoridResponse> MonitoridAsync(this APIInterface api, int userId){
			return MonitoridAsync (api, userId, null);
		}
			
		/// <summary>
		/// Wraps api.Monitorid, keyed by userId rather than characterId.
		/// </summary>
		public static Task<MonitoridResponse> MonitoridAsync(this APIInterface api, int userId, IProgress<float> progress){
			var cts = new CancellationTokenSource ();

			Action throwIfCancellationRequested = () => {
				cts.Token.ThrowIfCancellationRequested ();
			};

			Action<float> report = null;
			if (progress != null) {
				report = progress.Report;
			}

			return new Task<MonitoridResponse>(
				success => api
					.Monitorid(userId, success, ThrowOnError, throwIfCancellationRequested, report)
			) { Cancellation = cts };
		}

        /// <summary>
        /// Forwards characterId with a null progress.
        /// </summary>
        public static Task<RankingTopResponse> RankingTopAsync(this APIInterface api, int characterId){
			return RankingTopAsync (api, characterId, null);
		}
			
		/// <summary>
		/// Wraps api.RankingTop. ListRankingAsync is the parameterized listing; this call sends
		/// only characterId.
		/// </summary>
		public static Task<RankingTopResponse> RankingTopAsync(this APIInterface api, int characterId, IProgress<float> progress){
			var cts = new CancellationTokenSource ();

			Action throwIfCancellationRequested = () => {
				cts.Token.ThrowIfCancellationRequested ();
			};

			Action<float> report = null;
			if (progress != null) {
				report = progress.Report;
			}

			return new Task<RankingTopResponse>(
				success => api
					.RankingTop(characterId, success, ThrowOnError, throwIfCancellationRequested, report)
			) { Cancellation = cts };
		}

        /// <summary>
        /// Forwards characterId and receiveTypeCode with a null progress.
        /// </summary>
        public static Task<ReceiveAllPresentItemResponse> ReceiveAllPresentItemAsync(this APIInterface api, int characterId, int receiveTypeCode){
			return ReceiveAllPresentItemAsync (api, characterId, receiveTypeCode, null);
		}
			
		/// <summary>
		/// Wraps api.ReceiveAllPresentItem. receiveTypeCode is a raw int, while
		/// ReceivePresentItemAsync names presents by id list.
		/// </summary>
		public static Task<ReceiveAllPresentItemResponse> ReceiveAllPresentItemAsync(this APIInterface api, int characterId, int receiveTypeCode, IProgress<float> progress){
			var cts = new CancellationTokenSource ();

			Action throwIfCancellationRequested = () => {
				cts.Token.ThrowIfCancellationRequested ();
			};

			Action<float> report = null;
			if (progress != null) {
				report = progress.Report;
			}

			return new Task<ReceiveAllPresentItemResponse>(
				success => api
					.ReceiveAllPresentItem(characterId, receiveTypeCode, success, ThrowOnError, throwIfCancellationRequested, report)
			) { Cancellation = cts };
		}

        /// <summary>
        /// presentIds is List&lt;int&gt;; the list may be null but its entries cannot.
        /// </summary>
        public static Task<ReceivePresentItemResponse> ReceivePresentItemAsync(this APIInterface api, int characterId, List<int> presentIds){
			return ReceivePresentItemAsync (api, characterId, presentIds, null);
		}
			
		/// <summary>
		/// Wraps api.ReceivePresentItem with characterId and the id list. Duplicates in the list
		/// are forwarded unchanged, and this layer does not deduplicate them.
		/// </summary>
		public static Task<ReceivePresentItemResponse> ReceivePresentItemAsync(this APIInterface api, int characterId, List<int> presentIds, IProgress<float> progress){
			var cts = new CancellationTokenSource ();

			Action throwIfCancellationRequested = () => {
				cts.Token.ThrowIfCancellationRequested ();
			};

			Action<float> report = null;
			if (progress != null) {
				report = progress.Report;
			}

			return new Task<ReceivePresentItemResponse>(
				success => api
					.ReceivePresentItem(characterId, presentIds, success, ThrowOnError, throwIfCancellationRequested, report)
			) { Cancellation = cts };
		}

        /// <summary>
        /// Forwards characterId with a null progress.
        /// </summary>
        public static Task<RecommendedGuildsResponse> RecommendedGuildsAsync(this APIInterface api, int characterId){
			return RecommendedGuildsAsync (api, characterId, null);
		}
			
		/// <summary>
		/// Wraps api.RecommendedGuilds with just characterId. SearchGuildAsync adds a name filter.
		/// </summary>
		public static Task<RecommendedGuildsResponse> RecommendedGuildsAsync(this APIInterface api, int characterId, IProgress<float> progress){
			var cts = new CancellationTokenSource ();

			Action throwIfCancellationRequested = () => {
				cts.Token.ThrowIfCancellationRequested ();
			};

			Action<float> report = null;
			if (progress != null) {
				report = progress.Report;
			}

			return new Task<RecommendedGuildsResponse>(
				success => api
					.RecommendedGuilds(characterId, success, ThrowOnError, throwIfCancellationRequested, report)
			) { Cancellation = cts };
		}

        /// <summary>
        /// A null guildRequestId is kept, as in the accept, approve and cancel calls.
        /// </summary>
        public static Task<RejectGuildRequestResponse> RejectGuildRequestAsync(this APIInterface api, int characterId, int? guildRequestId){
			return RejectGuildRequestAsync (api, characterId, guildRequestId, null);
		}
			
		/// <summary>
		/// Wraps api.RejectGuildRequest. It shares its (int, int?) shape with three other
		/// guild-request calls, so the api method in the lambda is the only difference.
		/// </summary>
		public static Task<RejectGuildRequestResponse> RejectGuildRequestAsync(this APIInterface api, int characterId, int? guildRequestId, IProgress<float> progress){
			var cts = new CancellationTokenSource ();

			Action throwIfCancellationRequested = () => {
				cts.Token.ThrowIfCancellationRequested ();
			};

			Action<float> report = null;
			if (progress != null) {
				report = progress.Report;
			}

			return new Task<RejectGuildRequestResponse>(
				success => api
					.RejectGuildRequest(characterId, guildRequestId, success, ThrowOnError, throwIfCancellationRequested, report)
			) { Cancellation = cts };
		}

        /// <summary>
        /// Forwards characterId, masterItemCode and amount with a null progress.
        /// </summary>
        public static Task<RemoveCharacterItemResponse> RemoveCharacterItemAsync(this APIInterface api, int characterId, int masterItemCode, int amount){
			return RemoveCharacterItemAsync (api, characterId, masterItemCode, amount, null);
		}
			
		/// <summary>
		/// Wraps api.RemoveCharacterItem. It mirrors AddCharacterItemAsync argument for argument;
		/// amount is not negated or bounded here.
		/// </summary>
		public static Task<RemoveCharacterItemResponse> RemoveCharacterItemAsync(this APIInterface api, int characterId, int masterItemCode, int amount, IProgress<float> progress){
			var cts = new CancellationTokenSource ();

			Action throwIfCancellationRequested = () => {
				cts.Token.ThrowIfCancellationRequested ();
			};

			Action<float> report = null;
			if (progress != null) {
				report = progress.Report;
			}

			return new Task<RemoveCharacterItemResponse>(
				success => api
					.RemoveCharacterItem(characterId, masterItemCode, amount, success, ThrowOnError, throwIfCancellationRequested, report)
			) { Cancellation = cts };
		}

        /// <summary>
        /// Forwards characterId with a null progress.
        /// </summary>
        public static Task<ResetCharacterResponse> ResetCharacterAsync(this APIInterface api, int characterId){
			return ResetCharacterAsync (api, characterId, null);
		}
			
		/// <summary>
		/// Wraps api.ResetCharacter for one character. ResetUserAsync takes no id at all.
		/// </summary>
		public static Task<ResetCharacterResponse> ResetCharacterAsync(this APIInterface api, int characterId, IProgress<float> progress){
			var cts = new CancellationTokenSource ();

			Action throwIfCancellationRequested = () => {
				cts.Token.ThrowIfCancellationRequested ();
			};

			Action<float> report = null;
			if (progress != null) {
				report = progress.Report;
			}

			return new Task<ResetCharacterResponse>(
				success => api
					.ResetCharacter(characterId, success, ThrowOnError, throwIfCancellationRequested, report)
			) { Cancellation = cts };
		}

        /// <summary>
        /// No data arguments; it adds only the null progress.
        /// </summary>
        public static Task<ResetUserResponse> ResetUserAsync(this APIInterface api){
			return ResetUserAsync (api, null);
		}
			
		/// <summary>
		/// Wraps api.ResetUser with the four callbacks only. Cancelling the task trips the api's
		/// checks but cannot undo anything the api has already changed.
		/// </summary>
		public static Task<ResetUserResponse> ResetUserAsync(this APIInterface api, IProgress<float> progress){
			var cts = new CancellationTokenSource ();

			Action throwIfCancellationRequested = () => {
				cts.Token.ThrowIfCancellationRequested ();
			};

			Action<float> report = null;
			if (progress != null) {
				report = progress.Report;
			}

			return new Task<ResetUserResponse>(
				success => api
					.ResetUser(success, ThrowOnError, throwIfCancellationRequested, report)
			) { Cancellation = cts };
		}

        /// <summary>
        /// Forwards characterId with a null progress.
        /// </summary>
        public static Task<RetireAllUnfinishedReplayBattleResponse> RetireAllUnfinishedReplayBattleAsync(this APIInterface api, int characterId){
			return RetireAllUnfinishedReplayBattleAsync (api, characterId, null);
		}
			
		/// <summary>
		/// Wraps api.RetireAllUnfinishedReplayBattle. No battle id is sent, in contrast to
		/// GiveupReplayBattleAsync.
		/// </summary>
		public static Task<RetireAllUnfinishedReplayBattleResponse> RetireAllUnfinishedReplayBattleAsync(this APIInterface api, int characterId, IProgress<float> progress){
			var cts = new CancellationTokenSource ();

			Action throwIfCancellationRequested = () => {
				cts.Token.ThrowIfCancellationRequested ();
			};

			Action<float> report = null;
			if (progress != null) {
				report = progress.Report;
			}

			return new Task<RetireAllUnfinishedReplayBattleResponse>(
				success => api
					.RetireAllUnfinishedReplayBattle(characterId, success, ThrowOnError, throwIfCancellationRequested, report)
			) { Cancellation = cts };
		}

        /// <summary>
        /// replayBattleId comes first and characterId third, unlike most calls here, which lead
        /// with characterId.
        /// </summary>
        public static Task<SaveHolePlayRecordResponse> SaveHolePlayRecordAsync(this APIInterface api, int replayBattleId, int masterHoleCode, int characterId, string playRecord){
			return SaveHolePlayRecordAsync (api, replayBattleId, masterHoleCode, characterId, playRecord, null);
		}
			
		/// <summary>
		/// Wraps api.SaveHolePlayRecord in the order replayBattleId, masterHoleCode, characterId,
		/// playRecord. The three leading ints are easy to misorder because the usual
		/// characterId-first pattern does not hold here.
		/// </summary>
		public static Task<SaveHolePlayRecordResponse> SaveHolePlayRecordAsync(this APIInterface api, int replayBattleId, int masterHoleCode, int characterId, string playRecord, IProgress<float> progress){
			var cts = new CancellationTokenSource ();

			Action throwIfCancellationRequested = () => {
				cts.Token.ThrowIfCancellationRequested ();
			};

			Action<float> report = null;
			if (progress != null) {
				report = progress.Report;
			}

			return new Task<SaveHolePlayRecordResponse>(
				success => api
					.SaveHolePlayRecord(replayBattleId, masterHoleCode, characterId, playRecord, success, ThrowOnError, throwIfCancellationRequested, report)
			) { Cancellation = cts };
		}

        /// <summary>
        /// tutorialStep is the only data argument.
        /// </summary>
        public static Task<SaveTutorialProgressResponse> SaveTutorialProgressAsync(this APIInterface api, int tutorialStep){
			return SaveTutorialProgressAsync (api, tutorialStep, null);
		}
			
		/// <summary>
		/// Wraps api.SaveTutorialProgress. No characterId is sent, so the step is stored for
		/// whatever user the api holds.
		/// </summary>
		public static Task<SaveTutorialProgressResponse> SaveTutorialProgressAsync(this APIInterface api, int tutorialStep, IProgress<float> progress){
			var cts = new CancellationTokenSource ();

			Action throwIfCancellationRequested = () => {
				cts.Token.ThrowIfCancellationRequested ();
			};

			Action<float> report = null;
			if (progress != null) {
				report = progress.Report;
			}

			return new Task<SaveTutorialProgressResponse>(
				success => api
					.SaveTutorialProgress(tutorialStep, success, ThrowOnError, throwIfCancellationRequested, report)
			) { Cancellation = cts };
		}

        /// <summary>
        /// Forwards characterId and the search name with a null progress.
        /// </summary>
        public static Task<SearchGuildResponse> SearchGuildAsync(this APIInterface api, int characterId, string name){
			return SearchGuildAsync (api, characterId, name, null);
		}
			
		/// <summary>
		/// Wraps api.SearchGuild. The name is sent as is, with no trimming or case folding here.
		/// </summary>
		public static Task<SearchGuildResponse> SearchGuildAsync(this APIInterface api, int characterId, string name, IProgress<float> progress){
			var cts = new CancellationTokenSource ();

			Action throwIfCancellationRequested = () => {
				cts.Token.ThrowIfCancellationRequested ();
			};

			Action<float> report = null;
			if (progress != null) {
				report = progress.Report;
			}

			return new Task<SearchGuildResponse>(
				success => api
					.SearchGuild(characterId, name, success, ThrowOnError, throwIfCancellationRequested, report)
			) { Cancellation = cts };
		}

        /// <summary>
        /// Forwards characterId with a null progress.
        /// </summary>
        public static Task<SelectCharacterResponse> SelectCharacterAsync(this APIInterface api, int characterId){
			return SelectCharacterAsync (api, characterId, null);
		}
			
		/// <summary>
		/// Wraps api.SelectCharacter. The id goes out as the only data argument, and any session
		/// change is up to the api.
		/// </summary>
		public static Task<SelectCharacterResponse> SelectCharacterAsync(this APIInterface api, int characterId, IProgress<float> progress){
			var cts = new CancellationTokenSource ();

			Action throwIfCancellationRequested = () => {
				cts.Token.ThrowIfCancellationRequested ();
			};

			Action<float> report = null;
			if (progress != null) {
				report = progress.Report;
			}

			return new Task<SelectCharacterResponse>(
				success => api
					.SelectCharacter(characterId, success, ThrowOnError, throwIfCancellationRequested, report)
			) { Cancellation = cts };
		}

        /// <summary>
        /// characterItemList is List&lt;int&gt;; the list reference itself is forwarded.
        /// </summary>
        public static Task<SellCharacterEquipmentResponse> SellCharacterEquipmentAsync(this APIInterface api, int characterId, List<int> characterItemList){
			return SellCharacterEquipmentAsync (api, characterId, characterItemList, null);
		}
			
		/// <summary>
		/// Wraps api.SellCharacterEquipment with characterId and the item id list. If the caller
		/// edits the list before the task runs the lambda body, the edited contents are what the
		/// api receives.
		/// </summary>
		public static Task<SellCharacterEquipmentResponse> SellCharacterEquipmentAsync(this APIInterface api, int characterId, List<int> characterItemList, IProgress<float> progress){
			var cts = new CancellationTokenSource ();

			Action throwIfCancellationRequested = () => {
				cts.Token.ThrowIfCancellationRequested ();
			};

			Action<float> report = null;
			if (progress != null) {
				report = progress.Report;
			}

			return new Task<SellCharacterEquipmentResponse>(
				success => api
					.SellCharacterEquipment(characterId, characterItemList, success, ThrowOnError, throwIfCancellationRequested, report)
			) { Cancellation = cts };
		}

        /// <summary>
        /// Forwards characterId, characterItemId and amount with a null progress.
        /// </summary>
        public static Task<SellCharacterItemResponse> SellCharacterItemAsync(this APIInterface api, int characterId, int characterItemId, int amount){
			return SellCharacterItemAsync (api, characterId, characterItemId, amount, null);
		}
			
		/// <summary>
		/// Wraps api.SellCharacterItem. It takes an item instance id plus amount, where
		/// SellCharacterEquipmentAsync takes a list of ids and no amount.
		/// </summary>
		public static Task<SellCharacterItemResponse> SellCharacterItemAsync(this APIInterface api, int characterId, int characterItemId, int amount, IProgress<float> progress){
			var cts = new CancellationTokenSource ();

			Action throwIfCancellationRequested = () => {
				cts.Token.ThrowIfCancellationRequested ();
			};

			Action<float> report = null;
			if (progress != null) {
				report = progress.Report;
			}

			return new Task<SellCharacterItemResponse>(
				success => api
					.SellCharacterItem(characterId, characterItemId, amount, success, ThrowOnError, throwIfCancellationRequested, report)
			) { Cancellation = cts };
		}

        /// <summary>
        /// Forwards key and value with a null progress.
        /// </summary>
        public static Task<SetUserFlagResponse> SetUserFlagAsync(this APIInterface api, string key, string value){
			return SetUserFlagAsync (api, key, value, null);
		}
			
		/// <summary>
		/// Wraps api.SetUserFlag. Both arguments are strings, so key and value must stay in this
		/// order; GetUserFlagsAsync reads the flags back.
		/// </summary>
		public static Task<SetUserFlagResponse> SetUserFlagAsync(this APIInterface api, string key, string value, IProgress<float> progress){
			var cts = new CancellationTokenSource ();

			Action throwIfCancellationRequested = () => {
				cts.Token.ThrowIfCancellationRequested ();
			};

			Action<float> report = null;
			if (progress != null) {
				report = progress.Report;
			}

			return new Task<SetUserFlagResponse>(
				success => api
					.SetUserFlag(key, value, success, ThrowOnError, throwIfCancellationRequested, report)
			) { Cancellation = cts };
		}

        /// <summary>
        /// Forwards deviceUniqueId and snsId with a null progress.
        /// </summary>
        public static Task<SnsActivateResponse> SnsActivateAsync(this APIInterface api, string deviceUniqueId, string snsId){
			return SnsActivateAsync (api, deviceUniqueId, snsId, null);
		}
			
		/// <summary>
		/// Wraps api.SnsActivate, whose arguments match GameLoginAsync and SnsLoginAsync exactly.
		/// </summary>
		public static Task<SnsActivateResponse> SnsActivateAsync(this APIInterface api, string deviceUniqueId, string snsId, IProgress<float> progress){
			var cts = new CancellationTokenSource ();

			Action throwIfCancellationRequested = () => {
				cts.Token.ThrowIfCancellationRequested ();
			};

			Action<float> report = null;
			if (progress != null) {
				report = progress.Report;
			}

			return new Task<SnsActivateResponse>(
				success => api
					.SnsActivate(deviceUniqueId, snsId, success, ThrowOnError, throwIfCancellationRequested, report)
			) { Cancellation = cts };
		}

        /// <summary>
        /// Forwards deviceUniqueId and snsId with a null progress.
        /// </summary>
        public static Task<SnsLoginResponse> SnsLoginAsync(this APIInterface api, string deviceUniqueId, string snsId){
			return SnsLoginAsync (api, deviceUniqueId, snsId, null);
		}
			
		/// <summary>
		/// Wraps api.SnsLogin. Its three look-alike siblings (GameLogin, SnsActivate, SnsLogin)
		/// differ only by the api method, so the lambda's target is what matters.
		/// </summary>
		public static Task<SnsLoginResponse> SnsLoginAsync(this APIInterface api, string deviceUniqueId, string snsId, IProgress<float> progress){
			var cts = new CancellationTokenSource ();

			Action throwIfCancellationRequested = () => {
				cts.Token.ThrowIfCancellationRequested ();
			};

			Action<float> report = null;
			if (progress != null) {
				report = progress.Report;
			}

			return new Task<SnsLoginResponse>(
				success => api
					.SnsLogin(deviceUniqueId, snsId, success, ThrowOnError, throwIfCancellationRequested, report)
			) { Cancellation = cts };
		}

        /// <summary>
        /// Forwards characterId and masterHoleCode with a null progress.
        /// </summary>
        public static Task<StartHoleResponse> StartHoleAsync(this APIInterface api, int characterId, int masterHoleCode){
			return StartHoleAsync (api, characterId, masterHoleCode, null);
		}
			
		/// <summary>
		/// Wraps api.StartHole. FinishHoleAsync takes a sessionKey, but this call sends none, so
		/// any key has to come from elsewhere.
		/// </summary>
		public static Task<StartHoleResponse> StartHoleAsync(this APIInterface api, int characterId, int masterHoleCode, IProgress<float> progress){
			var cts = new CancellationTokenSource ();

			Action throwIfCancellationRequested = () => {
				cts.Token.ThrowIfCancellationRequested ();
			};

			Action<float> report = null;
			if (progress != null) {
				report = progress.Report;
			}

			return new Task<StartHoleResponse>(
				success => api
					.StartHole(characterId, masterHoleCode, success, ThrowOnError, throwIfCancellationRequested, report)
			) { Cancellation = cts };
		}

        /// <summary>
        /// A sessionKey string is sent with the stage code, unlike StartHoleAsync.
        /// </summary>
        public static Task<StartNightmareStageResponse> StartNightmareStageAsync(this APIInterface api, int characterId, int nightmareStageCode, string sessionKey){
			return StartNightmareStageAsync (api, characterId, nightmareStageCode, sessionKey, null);
		}
			
		/// <summary>
		/// Wraps api.StartNightmareStage with characterId, nightmareStageCode and sessionKey. The
		/// key supplied here is passed as is; GiveupNightmareStageAsync and
		/// FinishNightmareStageAsync also take one.
		/// </summary>
		public static Task<StartNightmareStageResponse> StartNightmareStageAsync(this APIInterface api, int characterId, int nightmareStageCode, string sessionKey, IProgress<float> progress){
			var cts = new CancellationTokenSource ();

			Action throwIfCancellationRequested = () => {
				cts.Token.ThrowIfCancellationRequested ();
			};

			Action<float> report = null;
			if (progress != null) {
				report = progress.Report;
			}

			return new Task<StartNightmareStageResponse>(
				success => api
					.StartNightmareStage(characterId, nightmareStageCode, sessionKey, success, ThrowOnError, throwIfCancellationRequested, report)
			) { Cancellation = cts };
		}

        /// <summary>
        /// Forwards characterId, replayBattleId and masterHoleCode with a null progress.
        /// </summary>
        public static Task<StartReplayBattleHoleResponse> StartReplayBattleHoleAsync(this APIInterface api, int characterId, int replayBattleId, int masterHoleCode){
			return StartReplayBattleHoleAsync (api, characterId, replayBattleId, masterHoleCode, null);
		}
			
		/// <summary>
		/// Wraps api.StartReplayBattleHole, which shares its three-int shape with
		/// DecideReplayBattleHoleAsync.
		/// </summary>
		public static Task<StartReplayBattleHoleResponse> StartReplayBattleHoleAsync(this APIInterface api, int characterId, int replayBattleId, int masterHoleCode, IProgress<float> progress){
			var cts = new CancellationTokenSource ();

			Action throwIfCancellationRequested = () => {
				cts.Token.ThrowIfCancellationRequested ();
			};

			Action<float> report = null;
			if (progress != null) {
				report = progress.Report;
			}

			return new Task<StartReplayBattleHoleResponse>(
				success => api
					.StartReplayBattleHole(characterId, replayBattleId, masterHoleCode, success, ThrowOnError, throwIfCancellationRequested, report)
			) { Cancellation = cts };
		}

        /// <summary>
        /// Forwards characterId, trialEventCode and trialEventStageNumber with a null progress.
        /// </summary>
        public static Task<StartTrialEventStageResponse> StartTrialEventStageAsync(this APIInterface api, int characterId, int trialEventCode, int trialEventStageNumber){
			return StartTrialEventStageAsync (api, characterId, trialEventCode, trialEventStageNumber, null);
		}
			
		/// <summary>
		/// Wraps api.StartTrialEventStage. FinishTrialEventStageAsync takes trialEventCode but no
		/// stage number.
		/// </summary>
		public static Task<StartTrialEventStageResponse> StartTrialEventStageAsync(this APIInterface api, int characterId, int trialEventCode, int trialEventStageNumber, IProgress<float> progress){
			var cts = new CancellationTokenSource ();

			Action throwIfCancellationRequested = () => {
				cts.Token.ThrowIfCancellationRequested ();
			};

			Action<float> report = null;
			if (progress != null) {
				report = progress.Report;
			}

			return new Task<StartTrialEventStageResponse>(
				success => api
					.StartTrialEventStage(characterId, trialEventCode, trialEventStageNumber, success, ThrowOnError, throwIfCancellationRequested, report)
			) { Cancellation = cts };
		}

        /// <summary>
        /// Forwards characterId and trialStageNumber with a null progress.
        /// </summary>
        public static Task<StartTrialStageResponse> StartTrialStageAsync(this APIInterface api, int characterId, int trialStageNumber){
			return StartTrialStageAsync (api, characterId, trialStageNumber, null);
		}
			
		/// <summary>
		/// Wraps api.StartTrialStage with two ints before the callbacks.
		/// </summary>
		public static Task<StartTrialStageResponse> StartTrialStageAsync(this APIInterface api, int characterId, int trialStageNumber, IProgress<float> progress){
			var cts = new CancellationTokenSource ();

			Action throwIfCancellationRequested = () => {
				cts.Token.ThrowIfCancellationRequested ();
			};

			Action<float> report = null;
			if (progress != null) {
				report = progress.Report;
			}

			return new Task<StartTrialStageResponse>(
				success => api
					.StartTrialStage(characterId, trialStageNumber, success, ThrowOnError, throwIfCancellationRequested, report)
			) { Cancellation = cts };
		}

        /// <summary>
        /// Forwards characterId and characterItemId with a null progress.
        /// </summary>
        public static Task<SwitchLockCharacterEquipmentResponse> SwitchLockCharacterEquipmentAsync(this APIInterface api, int characterId, int characterItemId){
			return SwitchLockCharacterEquipmentAsync (api, characterId, characterItemId, null);
		}
			
		/// <summary>
		/// Wraps api.SwitchLockCharacterEquipment. No desired lock state is sent, only the item id,
		/// so which state results is up to the api.
		/// </summary>
		public static Task<SwitchLockCharacterEquipmentResponse> SwitchLockCharacterEquipmentAsync(this APIInterface api, int characterId, int characterItemId, IProgress<float> progress){
			var cts = new CancellationTokenSource ();

			Action throwIfCancellationRequested = () => {
				cts.Token.ThrowIfCancellationRequested ();
			};

			Action<float> report = null;
			if (progress != null) {
				report = progress.Report;
			}

			return new Task<SwitchLockCharacterEquipmentResponse>(
				success => api
					.SwitchLockCharacterEquipment(characterId, characterItemId, success, ThrowOnError, throwIfCancellationRequested, report)
			) { Cancellation = cts };
		}

        /// <summary>
        /// Forwards characterId with a null progress.
        /// </summary>
        public static Task<UnlockAllHolesResponse> UnlockAllHolesAsync(this APIInterface api, int characterId){
			return UnlockAllHolesAsync (api, characterId, null);
		}
			
		/// <summary>
		/// Wraps api.UnlockAllHoles, which takes no hole code, in contrast to UnlockHoleAsync.
		/// </summary>
		public static Task<UnlockAllHolesResponse> UnlockAllHolesAsync(this APIInterface api, int characterId, IProgress<float> progress){
			var cts = new CancellationTokenSource ();

			Action throwIfCancellationRequested = () => {
				cts.Token.ThrowIfCancellationRequested ();
			};

			Action<float> report = null;
			if (progress != null) {
				report = progress.Report;
			}

			return new Task<UnlockAllHolesResponse>(
				success => api
					.UnlockAllHoles(characterId, success, ThrowOnError, throwIfCancellationRequested, report)
			) { Cancellation = cts };
		}

        /// <summary>
        /// Forwards characterId and masterHoleCode with a null progress.
        /// </summary>
        public static Task<UnlockHoleResponse> UnlockHoleAsync(this APIInterface api, int characterId, int masterHoleCode){
			return UnlockHoleAsync (api, characterId, masterHoleCode, null);
		}
			
		/// <summary>
		/// Wraps api.UnlockHole for one hole code. It has the same shape as LockHoleAsync and
		/// ConfirmHoleAsync.
		/// </summary>
		public static Task<UnlockHoleResponse> UnlockHoleAsync(this APIInterface api, int characterId, int masterHoleCode, IProgress<float> progress){
			var cts = new CancellationTokenSource ();

			Action throwIfCancellationRequested = () => {
				cts.Token.ThrowIfCancellationRequested ();
			};

			Action<float> report = null;
			if (progress != null) {
				report = progress.Report;
			}

			return new Task<UnlockHoleResponse>(
				success => api
					.UnlockHole(characterId, masterHoleCode, success, ThrowOnError, throwIfCancellationRequested, report)
			) { Cancellation = cts };
		}

        /// <summary>
        /// Forwards characterId with a null progress.
        /// </summary>
        public static Task<UnlockedHoleListResponse> UnlockedHoleListAsync(this APIInterface api, int characterId){
			return UnlockedHoleListAsync (api, characterId, null);
		}
			
		/// <summary>
		/// Wraps api.UnlockedHoleList. It takes the same characterId argument as
		/// CharacterUnlockedHoleListAsync but calls a different api method.
		/// </summary>
		public static Task<UnlockedHoleListResponse> UnlockedHoleListAsync(this APIInterface api, int characterId, IProgress<float> progress){
			var cts = new CancellationTokenSource ();

			Action throwIfCancellationRequested = () => {
				cts.Token.ThrowIfCancellationRequested ();
			};

			Action<float> report = null;
			if (progress != null) {
				report = progress.Report;
			}

			return new Task<UnlockedHoleListResponse>(
				success => api
					.UnlockedHoleList(characterId, success, ThrowOnError, throwIfCancellationRequested, report)
			) { Cancellation = cts };
		}

        /// <summary>
        /// Forwards characterId and characterItemId with a null progress.
        /// </summary>
        public static Task<UseCharacterItemResponse> UseCharacterItemAsync(this APIInterface api, int characterId, int characterItemId){
			return UseCharacterItemAsync (api, characterId, characterItemId, null);
		}
			
		/// <summary>
		/// Wraps api.UseCharacterItem. No amount is sent, unlike SellCharacterItemAsync.
		/// </summary>
		public static Task<UseCharacterItemResponse> UseCharacterItemAsync(this APIInterface api, int characterId, int characterItemId, IProgress<float> progress){
			var cts = new CancellationTokenSource ();

			Action throwIfCancellationRequested = () => {
				cts.Token.ThrowIfCancellationRequested ();
			};

			Action<float> report = null;
			if (progress != null) {
				report = progress.Report;
			}

			return new Task<UseCharacterItemResponse>(
				success => api
					.UseCharacterItem(characterId, characterItemId, success, ThrowOnError, throwIfCancellationRequested, report)
			) { Cancellation = cts };
		}

        /// <summary>
        /// Forwards characterId and inviteCode with a null progress.
        /// </summary>
        public static Task<UseInviteCodeResponse> UseInviteCodeAsync(this APIInterface api, int characterId, string inviteCode){
			return UseInviteCodeAsync (api, characterId, inviteCode, null);
		}
			
		/// <summary>
		/// Wraps api.UseInviteCode. The code string is not normalized here; UsePassCodeAsync and
		/// UseSerialCodeAsync have the same shape.
		/// </summary>
		public static Task<UseInviteCodeResponse> UseInviteCodeAsync(this APIInterface api, int characterId, string inviteCode, IProgress<float> progress){
			var cts = new CancellationTokenSource ();

			Action throwIfCancellationRequested = () => {
				cts.Token.ThrowIfCancellationRequested ();
			};

			Action<float> report = null;
			if (progress != null) {
				report = progress.Report;
			}

			return new Task<UseInviteCodeResponse>(
				success => api
					.UseInviteCode(characterId, inviteCode, success, ThrowOnError, throwIfCancellationRequested, report)
			) { Cancellation = cts };
		}

        /// <summary>
        /// Forwards characterId and passCode with a null progress.
        /// </summary>
        public static Task<UsePassCodeResponse> UsePassCodeAsync(this APIInterface api, int characterId, string passCode){
			return UsePassCodeAsync (api, characterId, passCode, null);
		}
			
		/// <summary>
		/// Wraps api.UsePassCode, with the same argument pattern as the invite and serial code
		/// calls.
		/// </summary>
		public static Task<UsePassCodeResponse> UsePassCodeAsync(this APIInterface api, int characterId, string passCode, IProgress<float> progress){
			var cts = new CancellationTokenSource ();

			Action throwIfCancellationRequested = () => {
				cts.Token.ThrowIfCancellationRequested ();
			};

			Action<float> report = null;
			if (progress != null) {
				report = progress.Report;
			}

			return new Task<UsePassCodeResponse>(
				success => api
					.UsePassCode(characterId, passCode, success, ThrowOnError, throwIfCancellationRequested, report)
			) { Cancellation = cts };
		}

        /// <summary>
        /// Forwards characterId and serialCode with a null progress.
        /// </summary>
        public static Task<UseSerialCodeResponse> UseSerialCodeAsync(this APIInterface api, int characterId, string serialCode){
			return UseSerialCodeAsync (api, characterId, serialCode, null);
		}
			
		/// <summary>
		/// Wraps api.UseSerialCode. GetDistributionSerialCodeAsync takes a distribution code
		/// instead of a serial string.
		/// </summary>
		public static Task<UseSerialCodeResponse> UseSerialCodeAsync(this APIInterface api, int characterId, string serialCode, IProgress<float> progress){
			var cts = new CancellationTokenSource ();

			Action throwIfCancellationRequested = () => {
				cts.Token.ThrowIfCancellationRequested ();
			};

			Action<float> report = null;
			if (progress != null) {
				report = progress.Report;
			}

			return new Task<UseSerialCodeResponse>(
				success => api
					.UseSerialCode(characterId, serialCode, success, ThrowOnError, throwIfCancellationRequested, report)
			) { Cancellation = cts };
		}

        /// <summary>
        /// Matches the api's error callback shape (error type, code, message, target scene) and
        /// never returns normally, because it always throws. Every wrapper passes it, so every
        /// error the api reports becomes an RpcException raised from inside the code that invoked
        /// the callback.
        /// </summary>
        static void ThrowOnError (string errorType, int code, string message, string targetScene)
		{
			// The four values map one-to-one, in order, onto the RpcException constructor. message
			// and targetScene are both strings, so reordering either signature would silently swap
			// them.
			throw new RpcException(errorType, code, message, targetScene);
		}
    }
}
