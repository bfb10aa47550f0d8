/*
 * Posts an achievement record for a user's character to the server and reports the outcome through
 * callbacks. The short overload fills in null handlers and passes everything to the full one. The
 * full one builds a JSON body from the four arguments and drives the POST step by step as an
 * iterator. It then either reports a transport error or hands the reply text to ParseResponse,
 * along with a parser that reads the status string.
 */
namespace Solleren.Eagle.Network
{
	using System.Collections;
	using System;
	using LitJson;
    using System.Collections.Generic;

	partial class API
	{
		public IEnumerator InsertAchievement(int userId, int characterId, string googleAchievementKey, string googleAchievementId, Action<InsertAchievementResponse> success)
		{
			// Nothing is sent here: the full overload is an iterator, so the request starts only
			// when the returned enumerator is stepped.
			return InsertAchievement(userId, characterId, googleAchievementKey, googleAchievementId, success, null, null, null);
		}
		public IEnumerator InsertAchievement(int userId, int characterId, string googleAchievementKey, string googleAchievementId, Action<InsertAchievementResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			var path = "/achievement/insert_achievement";
			var args = new JsonData();
			args["userId"] = (JsonData)userId;
			args["characterId"] = (JsonData)characterId;
			args["googleAchievementKey"] = (JsonData)googleAchievementKey;
			args["googleAchievementId"] = (JsonData)googleAchievementId;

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
				ParseResponse ("InsertAchievement", text, InsertAchievement_ParseResponseSuccess, success, error);
			}
		}
		#region InsertAchievement Execution

		private InsertAchievementResponse InsertAchievement_ParseResponseSuccess(JsonData JsonData)
		{
			return new InsertAchievementResponse() { Status = (string)JsonData.GetValueOrDefault("status") };
		}

		#endregion
	}
}
