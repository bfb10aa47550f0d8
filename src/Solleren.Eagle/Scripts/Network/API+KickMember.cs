/*
 * Requests that a guild member be removed by sending the guild, the acting character and the
 * kicked character. The server's success flag comes back in a KickMemberResponse.
 */
namespace Solleren.Eagle.Network
{
	using System.Collections;
	using System;
	using LitJson;
    using System.Collections.Generic;

	partial class API
	{
		public IEnumerator KickMember(int guildId, int characterId, int kickedCharacterId, Action<KickMemberResponse> success)
		{
			return KickMember(guildId, characterId, kickedCharacterId, success, null, null, null);
		}
		public IEnumerator KickMember(int guildId, int characterId, int kickedCharacterId, Action<KickMemberResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			var path = "/guild_member/kick";
			var args = new JsonData();
			args["guildId"] = (JsonData)guildId;
			args["characterId"] = (JsonData)characterId;
			args["kickedCharacterId"] = (JsonData)kickedCharacterId;

			string text = null;
			string errorText = null;
			foreach (var x in this.PostTextFromWww (this.BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, (x) => text = x, (x) => errorText = x)) {
				yield return x;
			}

			if (error == null) {
				error = this.ErrorHandler;
			}
			if (errorText != null) {
				// A transport failure never reaches ParseResponse. Instead the handler gets
				// API.RESTART, -1 and the default message, and only debug builds append the URL,
				// the JSON body and the raw error text.
				error (API.RESTART, -1, this.DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson () + "\n" + errorText : string.Empty), null);
			} else {
				ParseResponse ("KickMember", text, KickMember_ParseResponseSuccess, success, error);
			}
		}
		#region KickMember Execution

		private KickMemberResponse KickMember_ParseResponseSuccess(JsonData JsonData)
		{
			// The cast expects the success field to hold a JSON boolean.
			return new KickMemberResponse() { Success = (bool)JsonData.GetValueOrDefault("success") };
		}

		#endregion
	}
}
