// Stand-in for the server the game downloads its asset bundles and manifests from: a local HTTP
// file server on 127.0.0.1. It serves the folder named by the setting BRAVONOR_BUNDLE_SERVER_ROOT
// (default StreamingAssets/Server in the repo); a GET of a file answers its bytes, a GET of a
// folder the names of its files, one a line (how the WWW stand-in fetches a bundle), anything
// else 404. It listens on BRAVONOR_BUNDLE_SERVER_PORT (default: a free port) and, unless
// BRAVONOR_ASSET_BUNDLE_URL is already set, sets it to its own URL so the client finds it.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using UnityEngine;

namespace BundleServer
{
	public static class FileServer
	{
		static HttpListener listener;

		/// <summary>The URL the server answers on, or null before Start.</summary>
		public static string Url { get; private set; }

		/// <summary>The folder served; read again for every request, so a test or a person can change it during a run.</summary>
		public static string Root { get { return UnityEngine.Settings.Get("BRAVONOR_BUNDLE_SERVER_ROOT", Path.Combine(Application.streamingAssetsPath, "Server")); } }

		/// <summary>Starts the server once per process.</summary>
		public static void Start()
		{
			if (listener != null)
			{
				return;
			}
			var port = int.TryParse(Environment.GetEnvironmentVariable("BRAVONOR_BUNDLE_SERVER_PORT"), out var p) && p > 0 ? p : FreePort();
			Url = "http://127.0.0.1:" + port + "/";
			listener = new HttpListener();
			listener.Prefixes.Add(Url);
			listener.Start();
			if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable("BRAVONOR_ASSET_BUNDLE_URL")))
			{
				Environment.SetEnvironmentVariable("BRAVONOR_ASSET_BUNDLE_URL", Url);
			}
			new Thread(Serve) { IsBackground = true, Name = "BundleServer" }.Start();
		}

		static int FreePort()
		{
			var probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			var port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			return port;
		}

		static void Serve()
		{
			while (listener.IsListening)
			{
				HttpListenerContext context;
				try
				{
					context = listener.GetContext();
				}
				catch (Exception)
				{
					return;
				}
				ThreadPool.QueueUserWorkItem(_ => Answer(context));
			}
		}

		static void Answer(HttpListenerContext context)
		{
			var response = context.Response;
			try
			{
				var root = Path.GetFullPath(Root);
				var relative = Uri.UnescapeDataString(context.Request.Url.AbsolutePath).TrimStart('/');
				var path = Path.GetFullPath(Path.Combine(root, relative));
				byte[] body = null;
				if (path.StartsWith(root, StringComparison.Ordinal))
				{
					if (File.Exists(path))
					{
						body = File.ReadAllBytes(path);
					}
					else if (Directory.Exists(path))
					{
						body = Encoding.UTF8.GetBytes(string.Join("\n", Directory.GetFiles(path).Select(Path.GetFileName).OrderBy(n => n)) + "\n");
					}
				}
				Console.WriteLine("[BundleServer] GET /" + relative + " " + (body != null ? 200 : 404));
				response.StatusCode = body != null ? 200 : 404;
				body = body ?? Encoding.UTF8.GetBytes("not found");
				response.ContentLength64 = body.Length;
				response.OutputStream.Write(body, 0, body.Length);
			}
			catch (Exception e)
			{
				Console.WriteLine("[BundleServer] " + e.Message);
			}
			finally
			{
				response.Close();
			}
		}
	}
}
