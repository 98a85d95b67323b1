// Stand-in for the game engine's UnityWebRequest on System.Net.Http: the request runs on a
// worker thread and its operation completes on the main thread at the start of a later frame.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine.Networking
{
	public class DownloadHandler
	{
		public byte[] data { get; internal set; }
		public string text { get { return data == null ? "" : Encoding.UTF8.GetString(data); } }
	}

	public class UnityWebRequestAsyncOperation : AsyncOperation
	{
		public UnityWebRequest webRequest { get; internal set; }
	}

	public class UnityWebRequest : IDisposable
	{
		/// <summary>
		/// Every request here is cut off after a fixed 30 seconds. Unity's UnityWebRequest.timeout
		/// defaults to 0, which means no limit.
		/// </summary>
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };

		readonly Dictionary<string, string> headers = new Dictionary<string, string>();
		readonly CancellationTokenSource abort = new CancellationTokenSource();
		readonly string body;

		public string url { get; set; }
		public string method { get; set; }
		public long responseCode { get; private set; }
		public string error { get; private set; }
		public bool isDone { get; private set; }
		public bool isNetworkError { get; private set; }
		public bool isHttpError { get { return responseCode >= 400; } }
		public DownloadHandler downloadHandler { get; set; } = new DownloadHandler();

		public UnityWebRequest(string url, string method, string body = null)
		{
			this.url = url;
			this.method = method;
			this.body = body;
		}

		public static UnityWebRequest Get(string uri) { return new UnityWebRequest(uri, "GET"); }
		public static UnityWebRequest Post(string uri, string postData) { return new UnityWebRequest(uri, "POST", postData); }

		public void SetRequestHeader(string name, string value) { headers[name] = value; }

		public UnityWebRequestAsyncOperation SendWebRequest()
		{
			var operation = new UnityWebRequestAsyncOperation { webRequest = this };
			Task.Run(async () =>
			{
				long code = 0;
				byte[] data = null;
				string failure = null;
				bool networkError = false;
				try
				{
					using (var message = new HttpRequestMessage(new HttpMethod(method), url))
					{
						if (body != null)
						{
							// A body with no Content-Type header is sent as application/json.
							// Unity's Post(string, string) sends form data as
							// application/x-www-form-urlencoded.
							message.Content = new StringContent(body, Encoding.UTF8, headers.TryGetValue("Content-Type", out var type) ? type : "application/json");
						}
						foreach (var header in headers)
						{
							if (header.Key != "Content-Type")
							{
								message.Headers.TryAddWithoutValidation(header.Key, header.Value);
							}
						}
						using (var response = await client.SendAsync(message, abort.Token))
						{
							code = (long)response.StatusCode;
							data = await response.Content.ReadAsByteArrayAsync();
							if (!response.IsSuccessStatusCode)
							{
								failure = "HTTP/1.1 " + code + " " + response.ReasonPhrase;
							}
						}
					}
				}
				catch (Exception e)
				{
					networkError = true;
					failure = abort.IsCancellationRequested ? "Request aborted" : e.Message;
				}
				EngineLoop.Post(() =>
				{
					responseCode = code;
					downloadHandler.data = data;
					error = failure;
					isNetworkError = networkError;
					isDone = true;
					operation.Complete();
				});
			});
			return operation;
		}

		public void Abort() { abort.Cancel(); }
		/// <summary>
		/// Dispose does nothing in this stub. Unity's Dispose frees the resources the request
		/// holds.
		/// </summary>
		public void Dispose() { }
	}
}
