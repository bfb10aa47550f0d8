using System.Collections.Generic;

namespace Solleren.Eagle.Network
{
	/// <summary>
	/// APIレスポンスのヘッダ受信通知
	/// </summary>
	public delegate void ResponseHeadersReceived(Dictionary<string, string> headers);
}
