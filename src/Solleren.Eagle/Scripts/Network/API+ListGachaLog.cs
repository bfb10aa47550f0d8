/*
 * Reads one page of a character's gacha history. The reply carries that page's entries and a pages
 * count that the caller can use to ask for further pages.
 */
namespace Solleren.Eagle.Network
{
	using System.Collections;
	using System;
	using LitJson;
    using System.Collections.Generic;

	partial class API
	{
		public IEnumerator ListGachaLog(int characterId, int page, Action<ListGachaLogResponse> success)
		{
			return ListGachaLog(characterId, page, success, null, null, null);
		}
		public IEnumerator ListGachaLog(int characterId, int page, Action<ListGachaLogResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			var path = "/gacha/log";
			var args = new JsonData();
			args["characterId"] = (JsonData)characterId;
			// page is always sent, unlike the guild message list where it is optional, and no
			// bound is checked here, so 0 or negative numbers go out as given.
			args["page"] = (JsonData)page;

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
				ParseResponse ("ListGachaLog", text, ListGachaLog_ParseResponseSuccess, success, error);
			}
		}
		#region ListGachaLog Execution

		private ListGachaLogResponse ListGachaLog_ParseResponseSuccess(JsonData JsonData)
		{
			// Both the entries and the int pages field come from the same reply object.
			return new ListGachaLogResponse() { GachaLog = GachaLogInfo.CreateList(JsonData.GetValueOrDefault("gachaLog")), Pages = (int)JsonData.GetValueOrDefault("pages") };
		}

		#endregion
	}
}
