// Stand-in for the game's matchmaking and PvP server: starts it on 127.0.0.1 with the port from a
// setting and runs until a line "quit" is read or the process is stopped (Ctrl+C).
using System;
using System.Threading;

namespace GameServer
{
	public static class Program
	{
		public static int Main(string[] args)
		{
			var server = new Server(
				Setting("BRAVONOR_GAME_SERVER_PORT", 8480),
				Setting("BRAVONOR_GAME_SERVER_POLL_SECONDS", 20),
				Setting("BRAVONOR_GAME_SERVER_JOIN_SECONDS", 10));
			var done = new ManualResetEventSlim();
			Console.CancelKeyPress += (sender, e) => { e.Cancel = true; done.Set(); };
			new Thread(() =>
			{
				string line;
				while ((line = Console.ReadLine()) != null)
				{
					if (line.Trim() == "quit")
					{
						done.Set();
					}
				}
			}) { IsBackground = true }.Start();
			server.Start();
			done.Wait();
			server.Stop();
			return 0;
		}

		static int Setting(string name, int fallback)
		{
			return int.TryParse(Environment.GetEnvironmentVariable(name), out var value) ? value : fallback;
		}
	}
}
