/*
 * Holds the key and FsmString value for a keyword replacement used from PlayMaker.
 */
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions
{
	public class ReplaceKeyword
	{
		public string key;
		public FsmString value;
	}
}
