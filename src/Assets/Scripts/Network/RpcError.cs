/*
 * Holds one failed RPC's error type, numeric code, message and target scene; the constructor sets
 * all four and nothing else in the class changes them.
 */
using UnityEngine;

namespace Solleren.Eagle.Network
{
	public class RpcError
	{
		public string ErrorType { get; private set; }
		public string Message { get; private set; }
		public string TargetScene { get; private set; }
		public int Code { get; private set; }

		public RpcError(string errorType, int code, string message, string targetScene)
		{
			ErrorType = errorType;
			Message = message;
			TargetScene = targetScene;
			Code = code;
		}
	}
}
