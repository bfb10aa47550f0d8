/*
 * Overload that requests invitable characters for a character id, passing null for the error
 * handler, the cancellation check and the progress reporter.
 */
namespace Solleren.Eagle.Network
{
	using System.Collections;
	using System;
	using LitJson;
    using System.Collections.Generic;

	partial class API
	{
		public IEnumerator ListInvitableCharacters(int characterId, Action<ListInvitableCharactersResponse> success)
		{
			return ListInvitableCharacters(characterId, success, null, null, null);
		}
	}
}
