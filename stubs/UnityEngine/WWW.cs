// Stand-in for UnityEngine.WWW (Unity engine): real HTTP GET/POST with System.Net.Http on a background task; isDone flips when the answer is in.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;
using System.Web;

namespace UnityEngine
{
	public sealed class WWW : CustomYieldInstruction, IDisposable
	{
		static readonly HttpClient client = new HttpClient(new HttpClientHandler { UseProxy = false });
		internal static int inFlight;

		readonly string url;
		volatile bool done;
		byte[] data;
		string err;
		Dictionary<string, string> headers;
		AssetBundle bundle;

		public WWW(string url) : this(url, null) { }

		public WWW(string url, byte[] postData)
		{
			this.url = url;
			var request = new HttpRequestMessage(postData == null ? HttpMethod.Get : HttpMethod.Post, url);
			if (postData != null) {
				request.Content = new ByteArrayContent(postData);
				request.Content.Headers.ContentType = new MediaTypeHeaderValue("application/x-www-form-urlencoded");
			}
			Interlocked.Increment(ref inFlight);
			Task.Run(() => Run(request));
		}

		async Task Run(HttpRequestMessage request)
		{
			try {
				using (HttpResponseMessage response = await client.SendAsync(request)) {
					var h = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
					h["STATUS"] = "HTTP/" + response.Version + " " + (int)response.StatusCode + " " + response.ReasonPhrase;
					foreach (var pair in response.Headers) h[pair.Key] = string.Join(", ", pair.Value);
					foreach (var pair in response.Content.Headers) h[pair.Key] = string.Join(", ", pair.Value);
					headers = h;
					data = await response.Content.ReadAsByteArrayAsync();
					if (!response.IsSuccessStatusCode) err = (int)response.StatusCode + " " + response.ReasonPhrase;
				}
			} catch (Exception e) {
				err = e.InnerException != null ? e.InnerException.Message : e.Message;
			} finally {
				done = true;
				Interlocked.Decrement(ref inFlight);
			}
		}

		// Engine.Step: lets requests in flight finish before the next frame.
		internal static void WaitInFlight(TimeSpan timeout)
		{
			SpinWait.SpinUntil(() => Volatile.Read(ref inFlight) == 0, timeout);
		}

		public override bool keepWaiting { get { return !done; } }
		public bool isDone { get { return done; } }
		public float progress { get { return done ? 1f : 0f; } }
		public string error { get { return done ? err : null; } }
		public string text { get { return done && data != null ? Resources.Decode(data) : ""; } }
		public byte[] bytes { get { return done ? data : null; } }
		public Dictionary<string, string> responseHeaders { get { return done && headers != null ? headers : new Dictionary<string, string>(); } }

		public AssetBundle assetBundle
		{
			get {
				if (!done || data == null || err != null) return null;
				return bundle ?? (bundle = new AssetBundle(data, Path.GetFileNameWithoutExtension(new Uri(url).AbsolutePath)));
			}
		}

		public void Dispose() { }

		public static string EscapeURL(string s) { return HttpUtility.UrlEncode(s); }
	}
}
