namespace Solleren.Eagle.Network
{
	using System.Collections;
	using System;
	using LitJson;
    using System.Collections.Generic;

	partial class API
	{
		#region Request and Response classes

		public partial class ListInvitableCharactersResponse
		{
			public System.Collections.Generic.List<Network.CharacterInfo> Characters { get; set; }
		}

		#endregion

		public IEnumerator ListInvitableCharacters(int characterId, Action<ListInvitableCharactersResponse> success)
		{
			return ListInvitableCharacters(characterId, success, null, null, null);
		}
	}
}
