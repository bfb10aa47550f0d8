/*
 * Gets a character's equipment as a single CharacterEquipmentInfo object rather than a list. It
 * posts the character id to the equipment list path and parses the characterEquipmentInfo field.
 */
namespace Solleren.Eagle.Network
{
	using System.Collections;
	using System;
	using LitJson;
    using System.Collections.Generic;

	partial class API
	{
		public IEnumerator ListCharacterEquipment(int characterId, Action<ListCharacterEquipmentResponse> success)
		{
			return ListCharacterEquipment(characterId, success, null, null, null);
		}
		public IEnumerator ListCharacterEquipment(int characterId, Action<ListCharacterEquipmentResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			var path = "/equipment/list";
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
			// errorText wins over text: if the POST reported an error, any reply text is ignored
			// and the handler is called once with the restart code.
			if (errorText != null) {
				error (API.RESTART, -1, this.DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson () + "\n" + errorText : string.Empty), null);
			} else {
				ParseResponse ("ListCharacterEquipment", text, ListCharacterEquipment_ParseResponseSuccess, success, error);
			}
		}
		#region ListCharacterEquipment Execution

		private ListCharacterEquipmentResponse ListCharacterEquipment_ParseResponseSuccess(JsonData JsonData)
		{
			// A single object is read here, so CharacterEquipmentInfo.Create is used instead of a
			// CreateList factory.
			return new ListCharacterEquipmentResponse() { CharacterEquipmentInfo = CharacterEquipmentInfo.Create(JsonData.GetValueOrDefault("characterEquipmentInfo")) };
		}

		#endregion
	}
}
