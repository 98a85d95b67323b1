/*
 * Polls the network status from a coroutine on the injected routine runner, and logs to the SOCIAL
 * channel only when a reading differs from the previous one.
 */
using System.Collections;
using BravoNor.Engine;
using BravoNor.Engine.Utilities;
using UnityEngine;

namespace BravoNor.Social
{
	/// <summary>
	/// Reads the network status once a second and logs each change.
	/// </summary>
	public class NetworkMonitorService : INetworkMonitorService
	{
		[Inject]
		public NimbleNetwork NimbleNetwork { private get; set; }

		[Inject]
		public IRoutineRunner RoutineRunner { private get; set; }

		[Inject]
		public ChannelLogger ChannelLogger { private get; set; }

		private bool Monitoring;

		public void StartMonitor()
		{
			// The flag is never cleared, so only the first StartMonitor call starts a loop and
			// every later call does nothing.
			if (!Monitoring)
			{
				Monitoring = true;
				RoutineRunner.StartCoroutine(Monitor());
			}
		}

		private IEnumerator Monitor()
		{
			// The status at start is only the baseline and is never logged by itself.
			NimbleBridge_Network.NimbleBridge_Network_Status last = NimbleNetwork.GetNetworkStatus();
			while (true)
			{
				yield return new WaitForSeconds(1f);
				NimbleBridge_Network.NimbleBridge_Network_Status status = NimbleNetwork.GetNetworkStatus();
				if (status != last)
				{
					ChannelLogger.LogDebug("SOCIAL", "Network status " + last + " -> " + status);
					last = status;
				}
			}
		}
	}
}
