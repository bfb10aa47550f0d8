/*
 * Looks up the latest message in the character's own guild by sending only the character id.
 * Unlike the guild-specific lookup, the reply names the guild as well as the message.
 */
namespace Solleren.Eagle.Network
{
	using System.Collections;
	using System;
	using LitJson;
    using System.Collections.Generic;

	partial class API
	{
		public IEnumerator LastOwnGuildMessage(int characterId, Action<LastOwnGuildMessageResponse> success)
		{
			return LastOwnGuildMessage(characterId, success, null, null, null);
		}
		public IEnumerator LastOwnGuildMessage(int characterId, Action<LastOwnGuildMessageResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			var path = "/guildmessages/ownlast";
			var args = new JsonData();
			args["characterId"] = (JsonData)characterId;

			string text = null;
			string errorText = null;
			foreach (var x in this.PostTextFromWww (this.BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, (x) => text = x, (x) => errorText = x)) {
				yield return x;
			}

			if (error == null) {
				error = this.ErrorHandler;
			}
			if (errorText != null) {
				// In release builds the message is just DefaultErrorMessage, because the
				// conditional appends string.Empty when isDebugBuild is false.
				error (API.RESTART, -1, this.DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson () + "\n" + errorText : string.Empty), null);
			} else {
				ParseResponse ("LastOwnGuildMessage", text, LastOwnGuildMessage_ParseResponseSuccess, success, error);
			}
		}
		#region LastOwnGuildMessage Execution

		private LastOwnGuildMessageResponse LastOwnGuildMessage_ParseResponseSuccess(JsonData JsonData)
		{
			// Only GuildId is cast to a nullable int. The time stays a string and the message
			// object goes to GuildMessageInfo.Create, the same way as in the guild-specific query.
			return new LastOwnGuildMessageResponse() { GuildId = (System.Nullable<int>)JsonData.GetValueOrDefault("guildId"), LastMessageTime = (string)JsonData.GetValueOrDefault("lastMessageTime"), LastMessage = GuildMessageInfo.Create(JsonData.GetValueOrDefault("lastMessage")) };
		}

		#endregion
	}
}
