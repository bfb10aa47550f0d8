/*
 * Retrieves the billing entries for a character and store type. The billings array is wrapped in a
 * ListBillingsResponse built through MasterBillingInfo.CreateList.
 */
namespace Solleren.Eagle.Network
{
	using System.Collections;
	using System;
	using LitJson;
    using System.Collections.Generic;

	partial class API
	{
		public IEnumerator ListBillings(int characterId, int storeType, Action<ListBillingsResponse> success)
		{
			return ListBillings(characterId, storeType, success, null, null, null);
		}
		public IEnumerator ListBillings(int characterId, int storeType, Action<ListBillingsResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			var path = "/billing/list";
			var args = new JsonData();
			args["characterId"] = (JsonData)characterId;
			// storeType is passed through unchecked as a JSON number.
			args["storeType"] = (JsonData)storeType;

			string text = null;
			string errorText = null;
			foreach (var x in this.PostTextFromWww (this.BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, (x) => text = x, (x) => errorText = x)) {
				yield return x;
			}

			if (error == null) {
				error = this.ErrorHandler;
			}
			if (errorText != null) {
				// For a debug build the message grows to the default text, a newline, the full
				// URL, the JSON body such as {"characterId":5,"storeType":1}, a newline and the
				// raw error.
				error (API.RESTART, -1, this.DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson () + "\n" + errorText : string.Empty), null);
			} else {
				ParseResponse ("ListBillings", text, ListBillings_ParseResponseSuccess, success, error);
			}
		}
		#region ListBillings Execution

		private ListBillingsResponse ListBillings_ParseResponseSuccess(JsonData JsonData)
		{
			return new ListBillingsResponse() { Billings = MasterBillingInfo.CreateList(JsonData.GetValueOrDefault("billings")) };
		}

		#endregion
	}
}
