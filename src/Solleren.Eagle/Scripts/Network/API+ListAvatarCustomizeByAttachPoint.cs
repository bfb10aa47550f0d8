/*
 * Lists a character's avatar customization items for one attach point by posting to the inventory
 * avatar_customize path. The reply's characterItems array becomes a list through
 * CharacterItemInfo.CreateList, the same shape the equipment-by-attach-point query returns.
 */
namespace Solleren.Eagle.Network
{
	using System.Collections;
	using System;
	using LitJson;
    using System.Collections.Generic;

	partial class API
	{
		public IEnumerator ListAvatarCustomizeByAttachPoint(int characterId, int attachPoint, Action<ListAvatarCustomizeByAttachPointResponse> success)
		{
			return ListAvatarCustomizeByAttachPoint(characterId, attachPoint, success, null, null, null);
		}
		public IEnumerator ListAvatarCustomizeByAttachPoint(int characterId, int attachPoint, Action<ListAvatarCustomizeByAttachPointResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			var path = "/inventory/avatar_customize";
			var args = new JsonData();
			args["characterId"] = (JsonData)characterId;
			// attachPoint is sent as a plain number with no range check on this side, so whatever
			// int the caller passes goes into the body.
			args["attachPoint"] = (JsonData)attachPoint;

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
				// The parser below runs only when no transport error was recorded; ParseResponse
				// receives it together with the success callback and the resolved error handler.
				ParseResponse ("ListAvatarCustomizeByAttachPoint", text, ListAvatarCustomizeByAttachPoint_ParseResponseSuccess, success, error);
			}
		}
		#region ListAvatarCustomizeByAttachPoint Execution

		private ListAvatarCustomizeByAttachPointResponse ListAvatarCustomizeByAttachPoint_ParseResponseSuccess(JsonData JsonData)
		{
			return new ListAvatarCustomizeByAttachPointResponse() { CharacterItems = CharacterItemInfo.CreateList(JsonData.GetValueOrDefault("characterItems")) };
		}

		#endregion
	}
}
