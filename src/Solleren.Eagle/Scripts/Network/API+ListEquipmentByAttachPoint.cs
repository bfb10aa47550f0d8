/*
 * Lists the equipment items a character has for one attach point, posting the character id and
 * attach point to the inventory equipment path. The characterItems array in the reply is parsed
 * with the same CharacterItemInfo.CreateList call that the avatar customization query uses.
 */
namespace Solleren.Eagle.Network
{
	using System.Collections;
	using System;
	using LitJson;
    using System.Collections.Generic;

	partial class API
	{
		public IEnumerator ListEquipmentByAttachPoint(int characterId, int attachPoint, Action<ListEquipmentByAttachPointResponse> success)
		{
			return ListEquipmentByAttachPoint(characterId, attachPoint, success, null, null, null);
		}
		public IEnumerator ListEquipmentByAttachPoint(int characterId, int attachPoint, Action<ListEquipmentByAttachPointResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			var path = "/inventory/equipment";
			var args = new JsonData();
			args["characterId"] = (JsonData)characterId;
			// Both ids are cast to JsonData and stored under the keys the server reads, so
			// renaming a key here changes the request body.
			args["attachPoint"] = (JsonData)attachPoint;

			string text = null;
			string errorText = null;
			foreach (var x in this.PostTextFromWww (this.BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, (x) => text = x, (x) => errorText = x)) {
				yield return x;
			}

			if (error == null) {
				error = this.ErrorHandler;
			}
			// The error path passes null as the last handler argument and -1 as the second,
			// whatever the failure was.
			if (errorText != null) {
				error (API.RESTART, -1, this.DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson () + "\n" + errorText : string.Empty), null);
			} else {
				ParseResponse ("ListEquipmentByAttachPoint", text, ListEquipmentByAttachPoint_ParseResponseSuccess, success, error);
			}
		}
		#region ListEquipmentByAttachPoint Execution

		private ListEquipmentByAttachPointResponse ListEquipmentByAttachPoint_ParseResponseSuccess(JsonData JsonData)
		{
			return new ListEquipmentByAttachPointResponse() { CharacterItems = CharacterItemInfo.CreateList(JsonData.GetValueOrDefault("characterItems")) };
		}

		#endregion
	}
}
