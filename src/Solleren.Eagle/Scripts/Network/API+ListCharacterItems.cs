/*
 * Fetches a character's whole inventory and converts the reply's items array into a list via
 * CharacterItemInfo.CreateList.
 */
namespace Solleren.Eagle.Network
{
	using System.Collections;
	using System;
	using LitJson;
    using System.Collections.Generic;

	partial class API
	{
		public IEnumerator ListCharacterItems(int characterId, Action<ListCharacterItemsResponse> success)
		{
			return ListCharacterItems(characterId, success, null, null, null);
		}
		public IEnumerator ListCharacterItems(int characterId, Action<ListCharacterItemsResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			var path = "/inventory/list";
			var args = new JsonData();
			args["characterId"] = (JsonData)characterId;

			string text = null;
			string errorText = null;
			// Passing throwIfCancelRequested and reportProgress through lets the caller's hooks
			// reach the transfer loop; the short overload passes null for both.
			foreach (var x in this.PostTextFromWww (this.BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, (x) => text = x, (x) => errorText = x)) {
				yield return x;
			}

			if (error == null) {
				error = this.ErrorHandler;
			}
			if (errorText != null) {
				error (API.RESTART, -1, this.DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson () + "\n" + errorText : string.Empty), null);
			} else {
				// The operation name goes to ParseResponse beside the parser, the success callback
				// and the resolved error handler.
				ParseResponse ("ListCharacterItems", text, ListCharacterItems_ParseResponseSuccess, success, error);
			}
		}
		#region ListCharacterItems Execution

		private ListCharacterItemsResponse ListCharacterItems_ParseResponseSuccess(JsonData JsonData)
		{
			return new ListCharacterItemsResponse() { Items = CharacterItemInfo.CreateList(JsonData.GetValueOrDefault("items")) };
		}

		#endregion
	}
}
