// Stand-in for the game's application server and asset server (DESIGN.md): answers API posts from data files and serves asset files.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web;
using Newtonsoft.Json;

namespace GameServer
{
	/// <summary>One request the server got. Path: for an API call the path after "/v1" (e.g. "/users/login"); otherwise the URL path.</summary>
	public class Request
	{
		public string Method { get; set; }
		public string Path { get; set; }
		public string Json { get; set; }
		public string Token { get; set; }
		public string Signature { get; set; }

		public override string ToString()
		{
			return Method + " " + Path + (Json != null ? " json=" + Json : string.Empty);
		}
	}

	/// <summary>
	/// HTTP server on 127.0.0.1 at a free port. POST (or GET) /v1/PATH with form fields token, json, signature
	/// (url-encoded or multipart; query string for GET) is answered with the file DATA/PATH.json, or, when there is
	/// none, with {"rpcError": {"errorType": "RETENTION", "code": 404, "message": ...}} (HTTP 200, so that the game
	/// parses it). GET /assets/PATH serves DATA/assets/PATH (404 when missing). Every request is recorded.
	/// </summary>
	public class Server : IDisposable
	{
		private readonly string dataDir;
		private readonly List<Request> requests = new List<Request>();
		private HttpListener listener;
		private Thread thread;

		public Server(string dataDir)
		{
			this.dataDir = Path.GetFullPath(dataDir);
		}

		public string DataDir { get { return dataDir; } }
		public int Port { get; private set; }
		public string BaseUrl { get { return "http://127.0.0.1:" + Port; } }

		/// <summary>A copy of the requests got so far, oldest first.</summary>
		public List<Request> Requests
		{
			get { lock (requests) { return new List<Request>(requests); } }
		}

		public void ClearRequests()
		{
			lock (requests) { requests.Clear(); }
		}

		public void Start()
		{
			if (listener != null) return;
			for (int attempt = 0; ; attempt++) {
				var probe = new TcpListener(IPAddress.Loopback, 0);
				probe.Start();
				int port = ((IPEndPoint)probe.LocalEndpoint).Port;
				probe.Stop();
				var l = new HttpListener();
				l.Prefixes.Add("http://127.0.0.1:" + port + "/");
				try {
					l.Start();
				} catch (HttpListenerException) {
					l.Close();
					if (attempt < 10) continue;
					throw;
				}
				listener = l;
				Port = port;
				break;
			}
			thread = new Thread(Loop) { IsBackground = true, Name = "GameServer" };
			thread.Start();
		}

		public void Stop()
		{
			var l = listener;
			if (l == null) return;
			listener = null;
			l.Close();
			thread.Join(2000);
		}

		public void Dispose()
		{
			Stop();
		}

		private void Loop()
		{
			var l = listener;
			while (l != null && l.IsListening) {
				HttpListenerContext context;
				try {
					context = l.GetContext();
				} catch (Exception) {
					return;
				}
				ThreadPool.QueueUserWorkItem(_ => Handle(context));
			}
		}

		private void Handle(HttpListenerContext context)
		{
			try {
				var urlPath = Uri.UnescapeDataString(context.Request.Url.AbsolutePath);
				if (urlPath == "/v1" || urlPath.StartsWith("/v1/", StringComparison.Ordinal)) {
					HandleApi(context, urlPath.Substring(3));
				} else {
					Record(new Request { Method = context.Request.HttpMethod, Path = urlPath });
					HandleFile(context, urlPath);
				}
			} catch (Exception e) {
				try {
					Reply(context.Response, 500, "text/plain; charset=utf-8", Encoding.UTF8.GetBytes(e.ToString()));
				} catch (Exception) { }
			}
		}

		private void Record(Request request)
		{
			lock (requests) { requests.Add(request); }
		}

		private void HandleApi(HttpListenerContext context, string path)
		{
			var fields = ReadFields(context.Request);
			Record(new Request {
				Method = context.Request.HttpMethod,
				Path = path,
				Json = fields["json"],
				Token = fields["token"],
				Signature = fields["signature"],
			});
			string file = LocalPath(path.TrimEnd('/') + ".json");
			string body;
			if (file != null && File.Exists(file)) {
				// A data file names this server as {BASE_URL}: its port is known only now.
				body = File.ReadAllText(file, Encoding.UTF8).Replace("{BASE_URL}", BaseUrl);
			} else {
				body = JsonConvert.SerializeObject(new {
					rpcError = new { errorType = "RETENTION", code = 404, message = "No data for " + path },
				});
			}
			Reply(context.Response, 200, "application/json; charset=utf-8", Encoding.UTF8.GetBytes(body));
		}

		private void HandleFile(HttpListenerContext context, string urlPath)
		{
			string file = urlPath.StartsWith("/assets/", StringComparison.Ordinal) ? LocalPath(urlPath) : null;
			if (context.Request.HttpMethod != "GET" || file == null || !File.Exists(file)) {
				Reply(context.Response, 404, "text/plain; charset=utf-8", Encoding.UTF8.GetBytes("Not found: " + urlPath));
				return;
			}
			string type = file.EndsWith(".json", StringComparison.OrdinalIgnoreCase) ? "application/json; charset=utf-8"
				: file.EndsWith(".txt", StringComparison.OrdinalIgnoreCase) ? "text/plain; charset=utf-8"
				: "application/octet-stream";
			Reply(context.Response, 200, type, File.ReadAllBytes(file));
		}

		/// <summary>The file under the data folder for an URL path, or null when the path leaves the folder.</summary>
		private string LocalPath(string urlPath)
		{
			string full = Path.GetFullPath(Path.Combine(dataDir, urlPath.TrimStart('/')));
			string root = dataDir.EndsWith(Path.DirectorySeparatorChar.ToString()) ? dataDir : dataDir + Path.DirectorySeparatorChar;
			return full.StartsWith(root, StringComparison.Ordinal) ? full : null;
		}

		private static void Reply(HttpListenerResponse response, int status, string contentType, byte[] body)
		{
			response.StatusCode = status;
			response.ContentType = contentType;
			response.ContentLength64 = body.Length;
			response.OutputStream.Write(body, 0, body.Length);
			response.Close();
		}

		/// <summary>Form fields of a request: the query string, then the url-encoded or multipart body.</summary>
		private static NameValueCollection ReadFields(HttpListenerRequest request)
		{
			var fields = HttpUtility.ParseQueryString(request.Url.Query);
			if (!request.HasEntityBody) return fields;
			byte[] body;
			using (var ms = new MemoryStream()) {
				request.InputStream.CopyTo(ms);
				body = ms.ToArray();
			}
			string contentType = request.ContentType ?? string.Empty;
			if (contentType.StartsWith("multipart/form-data", StringComparison.OrdinalIgnoreCase)) {
				ReadMultipart(body, contentType, fields);
			} else {
				fields.Add(HttpUtility.ParseQueryString(Encoding.UTF8.GetString(body)));
			}
			return fields;
		}

		private static void ReadMultipart(byte[] body, string contentType, NameValueCollection fields)
		{
			int b = contentType.IndexOf("boundary=", StringComparison.OrdinalIgnoreCase);
			if (b < 0) return;
			string boundary = contentType.Substring(b + 9).Split(';')[0].Trim().Trim('"');
			// Latin-1 keeps one char per byte, so offsets found in the text are byte offsets.
			string text = Encoding.Latin1.GetString(body);
			foreach (var part in text.Split(new[] { "--" + boundary }, StringSplitOptions.None)) {
				int headerEnd = part.IndexOf("\r\n\r\n", StringComparison.Ordinal);
				if (headerEnd < 0) continue;
				string headers = part.Substring(0, headerEnd);
				var name = Regex.Match(headers, "\\bname=(?:\"([^\"]*)\"|([^;\\s]+))", RegexOptions.IgnoreCase);
				if (!name.Success) continue;
				string value = part.Substring(headerEnd + 4);
				if (value.EndsWith("\r\n", StringComparison.Ordinal)) value = value.Substring(0, value.Length - 2);
				fields.Add(name.Groups[1].Success ? name.Groups[1].Value : name.Groups[2].Value, Encoding.UTF8.GetString(Encoding.Latin1.GetBytes(value)));
			}
		}
	}
}
