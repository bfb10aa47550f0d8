namespace Solleren.Eagle.Network
{
	/// <summary>
	/// API通信のログ出力
	/// </summary>
	public delegate void RpcLogger(string log);
}
