using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using Newtonsoft.Json.Linq;
using strange.extensions.context.impl;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BravoNor.Tests
{
	/// <summary>
	/// Each test starts from an empty scene with its own saved-data folder, and a simulated clock
	/// (a frame is a tenth of a second).
	/// </summary>
	public abstract class Scene : IDisposable
	{
		protected readonly string DataFolder;

		protected Scene()
		{
			DataFolder = Path.Combine(Path.GetTempPath(), "bravonor-tests", Guid.NewGuid().ToString("N"));
			Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", DataFolder);
			Environment.SetEnvironmentVariable("UNITY_TEMPORARY_CACHE_PATH", Path.Combine(DataFolder, "cache"));
			Reset();
		}

		/// <summary>Ends the run as a quit would and empties the scene; the saved data stays (a restart).</summary>
		protected static void Reset()
		{
			EngineLoop.Reset();
			EngineLoop.SimulatedDeltaTime = 0.1f;
			Context.firstContext = null;
			PlayerPrefs.Reload();
		}

		public void Dispose()
		{
			Reset();
			try
			{
				Directory.Delete(DataFolder, true);
			}
			catch (IOException)
			{
				// A download of the ended run may still be writing here; the folder is temporary.
			}
		}
	}

	/// <summary>
	/// A scene with the game server stand-in running on a free port (polls and match confirmations
	/// of two seconds), the client's base URL pointing at it.
	/// </summary>
	public abstract class ServerScene : Scene, IDisposable
	{
		protected readonly GameServer.Server Server;
		protected readonly string ServerUrl;

		protected ServerScene()
		{
			var probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			var port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			Server = new GameServer.Server(port, 2, 2);
			Server.Start();
			ServerUrl = "http://127.0.0.1:" + port;
			Environment.SetEnvironmentVariable("BRAVONOR_GAME_SERVER_URL", ServerUrl);
		}

		/// <summary>A request of another player's client (the persona's) to the server stand-in; its JSON answer.</summary>
		protected JObject Post(string persona, string path, JObject body)
		{
			var request = new HttpRequestMessage(HttpMethod.Post, ServerUrl + path) { Content = new StringContent(body.ToString(), Encoding.UTF8, "application/json") };
			request.Headers.Add("PELBERIX-PERSONA-ID", persona);
			request.Headers.Add("PELBERIX-AUTH-TOKEN", "token-" + persona);
			return JObject.Parse(new HttpClient().Send(request).Content.ReadAsStringAsync().Result);
		}

		public new void Dispose()
		{
			Server.Stop();
			Environment.SetEnvironmentVariable("BRAVONOR_GAME_SERVER_URL", null);
			base.Dispose();
		}
	}
}
