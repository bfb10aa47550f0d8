namespace Solleren.Eagle.Network
{
	/// <summary>
	/// API呼び出しのエラー通知
	/// </summary>
	public delegate void RpcErrorHandler(string errorType, int code, string message, string targetScene);
}
