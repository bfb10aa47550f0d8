/*
 * Queries the most recent message of a guild on behalf of a character. It builds a
 * LastGuildMessageResponse from the reply's time string and message object.
 */
namespace Solleren.Eagle.Network
{
	using System.Collections;
	using System;
	using LitJson;
    using System.Collections.Generic;

	partial class API
	{
		public IEnumerator LastGuildMessage(int guildId, int characterId, Action<LastGuildMessageResponse> success)
		{
			return LastGuildMessage(guildId, characterId, success, null, null, null);
		}
		public IEnumerator LastGuildMessage(int guildId, int characterId, Action<LastGuildMessageResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			var path = "/guildmessages/last";
			var args = new JsonData();
			args["guildId"] = (JsonData)guildId;
			args["characterId"] = (JsonData)characterId;

			string text = null;
			string errorText = null;
			// The text and errorText locals are filled only through these callbacks, so they stay
			// null until PostTextFromWww invokes one of them.
			foreach (var x in this.PostTextFromWww (this.BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, (x) => text = x, (x) => errorText = x)) {
				yield return x;
			}

			if (error == null) {
				error = this.ErrorHandler;
			}
			if (errorText != null) {
				error (API.RESTART, -1, this.DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson () + "\n" + errorText : string.Empty), null);
			} else {
				ParseResponse ("LastGuildMessage", text, LastGuildMessage_ParseResponseSuccess, success, error);
			}
		}
		#region LastGuildMessage Execution

		private LastGuildMessageResponse LastGuildMessage_ParseResponseSuccess(JsonData JsonData)
		{
			// The message object is passed to GuildMessageInfo.Create exactly as read, while the
			// time stays the server's string and is not parsed here.
			return new LastGuildMessageResponse() { LastMessageTime = (string)JsonData.GetValueOrDefault("lastMessageTime"), LastMessage = GuildMessageInfo.Create(JsonData.GetValueOrDefault("lastMessage")) };
		}

		#endregion
	}
}
