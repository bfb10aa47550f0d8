// Stand-in for UniWebView (UniWebView, UniWebViewMessage, UniWebViewEdgeInsets, UniWebViewHelper): there is no web engine here; the view keeps the page asked for and reports, a frame later, that it could not load.
using System;
using System.Collections.Generic;
using UnityEngine;

public class UniWebViewEdgeInsets
{
	public int top, left, bottom, right;
	public UniWebViewEdgeInsets(int aTop, int aLeft, int aBottom, int aRight) { top = aTop; left = aLeft; bottom = aBottom; right = aRight; }
}

public static class UniWebViewHelper
{
	public static int screenHeight { get { return Screen.height; } }
	public static int screenWidth { get { return Screen.width; } }
}

// A message from a page: a URL of one of the view's schemes, "scheme://path?key=value&...".
public class UniWebViewMessage
{
	public UniWebViewMessage(string rawMessage)
	{
		this.rawMessage = rawMessage ?? "";
		args = new Dictionary<string, string>();
		string rest = this.rawMessage;
		int colon = rest.IndexOf("://", StringComparison.Ordinal);
		scheme = colon >= 0 ? rest.Substring(0, colon) : "";
		if (colon >= 0) rest = rest.Substring(colon + 3);
		int q = rest.IndexOf('?');
		path = Uri.UnescapeDataString(q >= 0 ? rest.Substring(0, q) : rest);
		if (q < 0) return;
		foreach (string pair in rest.Substring(q + 1).Split('&')) {
			if (pair.Length == 0) continue;
			int eq = pair.IndexOf('=');
			string key = Uri.UnescapeDataString(eq >= 0 ? pair.Substring(0, eq) : pair);
			args[key] = eq >= 0 ? Uri.UnescapeDataString(pair.Substring(eq + 1)) : "";
		}
	}

	public string rawMessage { get; private set; }
	public string scheme { get; private set; }
	public string path { get; private set; }
	public Dictionary<string, string> args { get; private set; }
}

public class UniWebView : MonoBehaviour
{
	public delegate void LoadCompleteDelegate(UniWebView webView, bool success, string errorMessage);
	public delegate void ReceivedMessageDelegate(UniWebView webView, UniWebViewMessage message);
	public delegate bool WebViewShouldCloseDelegate(UniWebView webView);

	public event LoadCompleteDelegate OnLoadComplete;
	public event ReceivedMessageDelegate OnReceivedMessage;
	public event WebViewShouldCloseDelegate OnWebViewShouldClose;

	public UniWebViewEdgeInsets insets = new UniWebViewEdgeInsets(0, 0, 0, 0);
	readonly List<string> schemes = new List<string> { "uniwebview" };
	bool loadPending;

	public string url { get; private set; }
	public bool isShowing { get; private set; }
	public bool showSpinnerWhenLoading { get; private set; }

	public void Load(string url)
	{
		this.url = url;
		loadPending = true;
	}

	public void Show() { isShowing = true; }
	public void Hide() { isShowing = false; }
	public void AddUrlScheme(string scheme) { if (!schemes.Contains(scheme)) schemes.Add(scheme); }
	public void SetShowSpinnerWhenLoading(bool show) { showSpinnerWhenLoading = show; }

	// A page's call to one of the view's schemes, as the page would make it.
	public void ReceiveMessage(string rawMessage)
	{
		var message = new UniWebViewMessage(rawMessage);
		if (schemes.Contains(message.scheme) && OnReceivedMessage != null) OnReceivedMessage(this, message);
	}

	// The user closing the view: the handler decides whether it goes now.
	public void RequestClose()
	{
		bool close = OnWebViewShouldClose == null || OnWebViewShouldClose(this);
		if (close) Destroy(gameObject);
	}

	void Update()
	{
		if (!loadPending) return;
		loadPending = false;
		if (OnLoadComplete != null) OnLoadComplete(this, false, "No web view is available to load " + url);
	}
}
