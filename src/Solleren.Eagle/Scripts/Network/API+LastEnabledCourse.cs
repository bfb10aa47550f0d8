/*
 * Fetches the code of the last enabled course for one character by posting the character id and
 * turning the reply into a LastEnabledCourseResponse.
 */
namespace Solleren.Eagle.Network
{
	using System.Collections;
	using System;
	using LitJson;
    using System.Collections.Generic;

	partial class API
	{
		public IEnumerator LastEnabledCourse(int characterId, Action<LastEnabledCourseResponse> success)
		{
			// Null is passed for the error handler, the cancellation check and the progress
			// reporter, so failures fall back to this.ErrorHandler once the request completes.
			return LastEnabledCourse(characterId, success, null, null, null);
		}
		public IEnumerator LastEnabledCourse(int characterId, Action<LastEnabledCourseResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			var path = "/courses/last_enabled";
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
				error (API.RESTART, -1, this.DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson () + "\n" + errorText : string.Empty), null);
			} else {
				ParseResponse ("LastEnabledCourse", text, LastEnabledCourse_ParseResponseSuccess, success, error);
			}
		}
		#region LastEnabledCourse Execution

		private LastEnabledCourseResponse LastEnabledCourse_ParseResponseSuccess(JsonData JsonData)
		{
			// The lastEnabledCourseCode field is cast to int, so the reply is expected to carry it
			// as a JSON number.
			return new LastEnabledCourseResponse() { LastEnabledCourseCode = (int)JsonData.GetValueOrDefault("lastEnabledCourseCode") };
		}

		#endregion
	}
}
