/*
 * Asks the server to add a character to a guild and returns the reply as a JoinGuildResponse
 * holding an isSuccess flag.
 */
namespace Solleren.Eagle.Network
{
	using System.Collections;
	using System;
	using LitJson;
    using System.Collections.Generic;

	partial class API
	{
		public IEnumerator JoinGuild(int characterId, int guildId, Action<JoinGuildResponse> success)
		{
			return JoinGuild(characterId, guildId, success, null, null, null);
		}
		public IEnumerator JoinGuild(int characterId, int guildId, Action<JoinGuildResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			var path = "/guild/join";
			var args = new JsonData();
			args["characterId"] = (JsonData)characterId;
			args["guildId"] = (JsonData)guildId;

			string text = null;
			string errorText = null;
			// Each step of the POST is yielded again so the caller's loop drives it; the two
			// lambdas record either the reply text or the error text for the checks below.
			foreach (var x in this.PostTextFromWww (this.BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, (x) => text = x, (x) => errorText = x)) {
				yield return x;
			}

			// The fallback is chosen after the request finishes, so the ErrorHandler the instance
			// holds at that moment is used, not the one current when the call began.
			if (error == null) {
				error = this.ErrorHandler;
			}
			if (errorText != null) {
				error (API.RESTART, -1, this.DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson () + "\n" + errorText : string.Empty), null);
			} else {
				ParseResponse ("JoinGuild", text, JoinGuild_ParseResponseSuccess, success, error);
			}
		}
		#region JoinGuild Execution

		private JoinGuildResponse JoinGuild_ParseResponseSuccess(JsonData JsonData)
		{
			return new JoinGuildResponse() { IsSuccess = (bool)JsonData.GetValueOrDefault("isSuccess") };
		}

		#endregion
	}
}
