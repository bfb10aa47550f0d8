/*
 * Fetches the members of a guild by its id and returns them as CharacterInfo entries, together
 * with a count of special invitations.
 */
namespace Solleren.Eagle.Network
{
	using System.Collections;
	using System;
	using LitJson;
    using System.Collections.Generic;

	partial class API
	{
		public IEnumerator ListGuildMembers(int guildId, Action<ListGuildMembersResponse> success)
		{
			return ListGuildMembers(guildId, success, null, null, null);
		}
		public IEnumerator ListGuildMembers(int guildId, Action<ListGuildMembersResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			var path = "/guild/members";
			var args = new JsonData();
			args["guildId"] = (JsonData)guildId;

			string text = null;
			string errorText = null;
			// Each yielded value is handed back unchanged to whoever iterates this method.
			foreach (var x in this.PostTextFromWww (this.BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, (x) => text = x, (x) => errorText = x)) {
				yield return x;
			}

			if (error == null) {
				error = this.ErrorHandler;
			}
			if (errorText != null) {
				error (API.RESTART, -1, this.DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson () + "\n" + errorText : string.Empty), null);
			} else {
				ParseResponse ("ListGuildMembers", text, ListGuildMembers_ParseResponseSuccess, success, error);
			}
		}
		#region ListGuildMembers Execution

		private ListGuildMembersResponse ListGuildMembers_ParseResponseSuccess(JsonData JsonData)
		{
			// guildMembers becomes a CharacterInfo list, while specialInvitationsCount is cast to
			// int and is expected as a JSON number.
			return new ListGuildMembersResponse() { GuildMembers = CharacterInfo.CreateList(JsonData.GetValueOrDefault("guildMembers")), SpecialInvitationsCount = (int)JsonData.GetValueOrDefault("specialInvitationsCount") };
		}

		#endregion
	}
}
