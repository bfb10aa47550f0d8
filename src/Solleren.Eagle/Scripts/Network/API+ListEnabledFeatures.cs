/*
 * Requests the set of enabled feature flags. Unlike the other calls it takes no ids, so it posts
 * an empty JSON object and returns a list built by FeatureFlagInfo.CreateList.
 */
namespace Solleren.Eagle.Network
{
	using System.Collections;
	using System;
	using LitJson;
    using System.Collections.Generic;

	partial class API
	{
		public IEnumerator ListEnabledFeatures(Action<ListEnabledFeaturesResponse> success)
		{
			return ListEnabledFeatures(success, null, null, null);
		}
		public IEnumerator ListEnabledFeatures(Action<ListEnabledFeaturesResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			var path = "/features/enabled";
			// args stays empty but is still sent, and in debug builds its JSON is included in the
			// error message.
			var args = new JsonData();

			string text = null;
			string errorText = null;
			foreach (var x in this.PostTextFromWww (this.BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, (x) => text = x, (x) => errorText = x)) {
				yield return x;
			}

			// The handler is resolved only after the transfer, and both branches below call
			// through this one variable.
			if (error == null) {
				error = this.ErrorHandler;
			}
			if (errorText != null) {
				error (API.RESTART, -1, this.DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson () + "\n" + errorText : string.Empty), null);
			} else {
				ParseResponse ("ListEnabledFeatures", text, ListEnabledFeatures_ParseResponseSuccess, success, error);
			}
		}
		#region ListEnabledFeatures Execution

		private ListEnabledFeaturesResponse ListEnabledFeatures_ParseResponseSuccess(JsonData JsonData)
		{
			return new ListEnabledFeaturesResponse() { Features = FeatureFlagInfo.CreateList(JsonData.GetValueOrDefault("features")) };
		}

		#endregion
	}
}
