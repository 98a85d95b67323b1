/*
 * Polls the network once per second on a coroutine while any listener is registered, and passes
 * each Wifi on/off change to every listener. The first AddListener starts the coroutine through
 * RoutineRunner, and the RemoveListener that empties the set stops it. NimbleNetwork, WaitFactory
 * and RoutineRunner are injected and must be set before listeners are added. LastStatus starts
 * false, so the first poll notifies listeners only when Wifi is on.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using BravoNor.Common;
using BravoNor.Engine.Utilities;
using strange.extensions.injector.api;

namespace BravoNor.Application
{
	public class WifiEventSubject
	{
		private bool LastStatus;
		private readonly HashSet<Action<WifiStatus>> Listeners;
		private IEnumerator Polling;

		public WifiEventSubject ()
		{
			Listeners = new HashSet<Action<WifiStatus>> ();
		}
		
		[Inject]
		public NimbleNetwork NimbleNetwork { private get; set; }

		[Inject]
		public WaitForSecondsFactory WaitFactory { private get; set; }

		[Inject]
		public IRoutineRunner RoutineRunner { get; set; }

		public void AddListener(Action<WifiStatus> listener)
		{
			Listeners.Add(listener);
			// A count of one after adding means this is the first listener and no poll is running
			// yet.
			if (ShouldStartCoroutine())
			{
				Polling = PollForUpdates();
				RoutineRunner.StartCoroutine(Polling);
			}
		}

		public WifiStatus GetCurrentStatus()
		{
			bool status = NimbleNetwork.IsNetworkWifi();
			return BooleanStatusToEnum(status);
		}

		private bool ShouldStartCoroutine()
		{
			return Listeners.Count == 1;
		}

		public void RemoveListener(Action<WifiStatus> listener)
		{
			Listeners.Remove(listener);
			if (ShouldStopCoroutine())
			{
				RoutineRunner.StopCoroutine(Polling);
			}
		}

		private bool ShouldStopCoroutine()
		{
			return Listeners.Count <= 0;
		}

		private IEnumerator PollForUpdates()
		{
			// The loop also ends on its own once the set is empty.
			while (Listeners.Count > 0)
			{
				bool newStatus = NimbleNetwork.IsNetworkWifi();
				if (newStatus != LastStatus)
				{
					NotifyListeners(newStatus);
				}
				// LastStatus is kept after polling stops, so a restarted poll compares against the
				// last value seen.
				LastStatus = newStatus;
				// One-second pause between network checks.
				yield return WaitFactory.Create(1.0f);
			}
		}

		private void NotifyListeners(bool newStatus)
		{
			WifiStatus currentStatus = BooleanStatusToEnum(newStatus);
			foreach (Action<WifiStatus> listener in Listeners)
			{
				listener(currentStatus);
			}
		}

		private static WifiStatus BooleanStatusToEnum(bool newStatus)
		{
			return newStatus ? WifiStatus.On : WifiStatus.Off;
		}
	}
}
