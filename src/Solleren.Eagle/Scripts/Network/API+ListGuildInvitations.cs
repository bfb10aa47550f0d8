/*
 * Lists the guild invitations addressed to a character. The reply's inviteList array becomes a
 * list via GuildRequestInfo.CreateList.
 */
namespace Solleren.Eagle.Network
{
	using System.Collections;
	using System;
	using LitJson;
    using System.Collections.Generic;

	partial class API
	{
		public IEnumerator ListGuildInvitations(int characterId, Action<ListGuildInvitationsResponse> success)
		{
			return ListGuildInvitations(characterId, success, null, null, null);
		}
		public IEnumerator ListGuildInvitations(int characterId, Action<ListGuildInvitationsResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			var path = "/guild_requests/invitations";
			var args = new JsonData();
			args["characterId"] = (JsonData)characterId;

			string text = null;
			string errorText = null;
			// The enumeration must run to completion before text or errorText is read, which is
			// why the checks come after the loop.
			foreach (var x in this.PostTextFromWww (this.BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, (x) => text = x, (x) => errorText = x)) {
				yield return x;
			}

			if (error == null) {
				error = this.ErrorHandler;
			}
			if (errorText != null) {
				error (API.RESTART, -1, this.DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson () + "\n" + errorText : string.Empty), null);
			} else {
				ParseResponse ("ListGuildInvitations", text, ListGuildInvitations_ParseResponseSuccess, success, error);
			}
		}
		#region ListGuildInvitations Execution

		private ListGuildInvitationsResponse ListGuildInvitations_ParseResponseSuccess(JsonData JsonData)
		{
			// Only inviteList is read. The guild request list call parses the same field plus
			// applyList with the same factory.
			return new ListGuildInvitationsResponse() { InviteList = GuildRequestInfo.CreateList(JsonData.GetValueOrDefault("inviteList")) };
		}

		#endregion
	}
}
