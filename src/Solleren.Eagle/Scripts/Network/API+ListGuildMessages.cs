/*
 * Reads guild messages for a character, with an optional page number. The reply holds that page's
 * messages as GuildMessageInfo entries plus a total pages count.
 */
namespace Solleren.Eagle.Network
{
	using System.Collections;
	using System;
	using LitJson;
    using System.Collections.Generic;

	partial class API
	{
		public IEnumerator ListGuildMessages(int guildId, int characterId, System.Nullable<int> page, Action<ListGuildMessagesResponse> success)
		{
			return ListGuildMessages(guildId, characterId, page, success, null, null, null);
		}
		public IEnumerator ListGuildMessages(int guildId, int characterId, System.Nullable<int> page, Action<ListGuildMessagesResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			var path = "/guildmessages/list";
			var args = new JsonData();
			args["guildId"] = (JsonData)guildId;
			args["characterId"] = (JsonData)characterId;
			// When page is null the key is left out of the body rather than sent as JSON null. For
			// example, page = 2 sends {"guildId":g,"characterId":c,"page":2}, while page = null
			// sends only the two ids.
			if (page.HasValue) {
				args["page"] = page.HasValue ? (JsonData)page.Value : null;
			}

			string text = null;
			string errorText = null;
			foreach (var x in this.PostTextFromWww (this.BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, (x) => text = x, (x) => errorText = x)) {
				yield return x;
			}

			if (error == null) {
				error = this.ErrorHandler;
			}
			if (errorText != null) {
				error (API.RESTART, -1, this.DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson () + "\n" + errorText : string.Empty), null);
			} else {
				ParseResponse ("ListGuildMessages", text, ListGuildMessages_ParseResponseSuccess, success, error);
			}
		}
		#region ListGuildMessages Execution

		private ListGuildMessagesResponse ListGuildMessages_ParseResponseSuccess(JsonData JsonData)
		{
			// Pages is cast to int like the gacha log count, so callers can page through with the
			// same pattern.
			return new ListGuildMessagesResponse() { GuildMessages = GuildMessageInfo.CreateList(JsonData.GetValueOrDefault("guildMessages")), Pages = (int)JsonData.GetValueOrDefault("pages") };
		}

		#endregion
	}
}
