using System;

namespace Solleren.Eagle.Network
{
	/// <summary>
	/// API呼び出しのエラー (RpcErrorHandler の引数を保持する)
	/// </summary>
	public class RpcException : Exception
	{
		public string ErrorType { get; private set; }
		public int Code { get; private set; }
		public string TargetScene { get; private set; }

		public RpcException(string errorType, int code, string message, string targetScene)
			: base(message)
		{
			ErrorType = errorType;
			Code = code;
			TargetScene = targetScene;
		}
	}
}
