/*
 * Lists both the outgoing invitations and the incoming applications of a guild, as seen by a given
 * character, in one call.
 */
namespace Solleren.Eagle.Network
{
	using System.Collections;
	using System;
	using LitJson;
    using System.Collections.Generic;

	partial class API
	{
		public IEnumerator ListGuildRequests(int guildId, int characterId, Action<ListGuildRequestsResponse> success)
		{
			return ListGuildRequests(guildId, characterId, success, null, null, null);
		}
		public IEnumerator ListGuildRequests(int guildId, int characterId, Action<ListGuildRequestsResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			var path = "/guild_requests/list";
			var args = new JsonData();
			args["guildId"] = (JsonData)guildId;
			args["characterId"] = (JsonData)characterId;

			string text = null;
			string errorText = null;
			// The POST runs through the shared PostTextFromWww helper, so cancellation and
			// progress behave the same way as in every other call in this class.
			foreach (var x in this.PostTextFromWww (this.BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, (x) => text = x, (x) => errorText = x)) {
				yield return x;
			}

			if (error == null) {
				error = this.ErrorHandler;
			}
			if (errorText != null) {
				error (API.RESTART, -1, this.DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson () + "\n" + errorText : string.Empty), null);
			} else {
				ParseResponse ("ListGuildRequests", text, ListGuildRequests_ParseResponseSuccess, success, error);
			}
		}
		#region ListGuildRequests Execution

		private ListGuildRequestsResponse ListGuildRequests_ParseResponseSuccess(JsonData JsonData)
		{
			// inviteList and applyList are parsed independently with the same factory, so the
			// response holds two separate lists.
			return new ListGuildRequestsResponse() { InviteList = GuildRequestInfo.CreateList(JsonData.GetValueOrDefault("inviteList")), ApplyList = GuildRequestInfo.CreateList(JsonData.GetValueOrDefault("applyList")) };
		}

		#endregion
	}
}
