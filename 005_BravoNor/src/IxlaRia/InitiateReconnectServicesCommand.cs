/*
 * Reconnects the enabled real-time services one after another. Execute builds a queue of reconnect
 * signals in a fixed order (messaging, presence, notifications, inbox) for each service the config
 * enables, appends the done signal, and listens for each enabled service's completion signal.
 * InitiateNextService resets the controller's retry backoff, then pops and dispatches the head of
 * the queue. Each completion listener calls it again, so a service is asked to reconnect only
 * after the one before it reports success. The command stays retained until the done signal has
 * been dispatched.
 */
using System.Collections.Generic;
using strange.extensions.command.impl;
using strange.extensions.signal.impl;

namespace IxlaRia
{
	/// <summary>
	/// Command called upon InitiateReconnect
	/// </summary>
	public class InitiateReconnectServicesCommand : Command
	{
		#region Injections
		[Inject]
		public IIxlaRiaConfig IxlaRiaConfig { private get; set; }
		[Inject]
		public ReconnectMessagingServiceSignal ReconnectMessagingServiceSignal { private get; set;}
		[Inject]
		public ReconnectPresenceServiceSignal ReconnectPresenceServiceSignal { private get; set;}
		[Inject]
		public ReconnectNotificationServiceSignal ReconnectNotificationServiceSignal { private get; set;}
		[Inject]
		public InboxNotificationServiceConnectSignal InboxNotificationServiceConnectSignal { private get; set; }
		[Inject]
		public MessagingServiceReconnectedSignal MessagingServiceReconnectedSignal { private get; set;}
		[Inject]
		public PresenceServiceReconnectedSignal PresenceServiceReconnectedSignal { private get; set;}
		[Inject]
		public NotificationServiceReconnectedSignal NotificationServiceReconnectedSignal { private get; set;}
		[Inject]
		public InboxNotificationsConnectedSignal InboxNotificationsConnectedSignal { private get; set; }
		[Inject]
		public ReconnectRTMComponentsDoneSignal ReconnectRTMComponentsDoneSignal { private get; set;}
		[Inject]
		public ReconnectRTMComponentsController ReconnectController { private get; set;}
		#endregion

		/// <summary>
		/// Queue of signals still to dispatch, consumed from the front; its last entry is always
		/// ReconnectRTMComponentsDoneSignal.
		/// </summary>
		private List<Signal> ListOfAntelopeComponentsToReconnect;

		//--------------------------------------------------------------------------------
		//  API
		//--------------------------------------------------------------------------------
			
		/// <summary>
		/// This Executes a sequence to connect all the RTM Antelope Components
		/// </summary>
		public override void Execute()
		{
			// Retained because the steps complete through later signal callbacks, long after
			// Execute returns.
			Retain();

			ListOfAntelopeComponentsToReconnect = new List<Signal>();

			if (IxlaRiaConfig.GetBool (GeneralConfigKey.EnableMessagingService)) 
			{
				ListOfAntelopeComponentsToReconnect.Add (ReconnectMessagingServiceSignal);
				MessagingServiceReconnectedSignal.AddListener (OnMessagingServiceReconnected);
			}

			if (IxlaRiaConfig.GetBool (GeneralConfigKey.EnablePresenceService)) 
			{
				ListOfAntelopeComponentsToReconnect.Add (ReconnectPresenceServiceSignal);
				PresenceServiceReconnectedSignal.AddListener (OnPresenceServiceReconnected);
			}

			if (IxlaRiaConfig.GetBool (GeneralConfigKey.EnableFriendsService)) 
			{
				ListOfAntelopeComponentsToReconnect.Add (ReconnectNotificationServiceSignal);
				NotificationServiceReconnectedSignal.AddListener (OnNotificationServiceReconnected);
			}

			if (IxlaRiaConfig.GetBool (GeneralConfigKey.EnableInboxService)) 
			{
				ListOfAntelopeComponentsToReconnect.Add (InboxNotificationServiceConnectSignal);
				InboxNotificationsConnectedSignal.AddListener (OnInboxNotificationServiceReconnected);
			}

			// Added regardless of config, so with every service disabled the queue holds only this
			// signal, which the first InitiateNextService call dispatches before releasing the
			// command.
			ListOfAntelopeComponentsToReconnect.Add (ReconnectRTMComponentsDoneSignal);

			InitiateNextService();
		}

		#region Listener Methods

		private void OnMessagingServiceReconnected()
		{
			// Each listener is added once per run and removes itself after advancing, so a later
			// reconnect of the same service does not advance the queue again.
			InitiateNextService();
			MessagingServiceReconnectedSignal.RemoveListener(OnMessagingServiceReconnected);
		}

		private void OnPresenceServiceReconnected()
		{
			InitiateNextService();
			PresenceServiceReconnectedSignal.RemoveListener(OnPresenceServiceReconnected);
		}

		private void OnNotificationServiceReconnected()
		{
			InitiateNextService();
			NotificationServiceReconnectedSignal.RemoveListener(OnNotificationServiceReconnected);
		}

		private void OnInboxNotificationServiceReconnected()
		{
			InitiateNextService();
			InboxNotificationsConnectedSignal.RemoveListener(OnInboxNotificationServiceReconnected);
		}

		#endregion

		private void InitiateNextService()
		{
			// Each newly started service begins its retries at the initial wait time rather than
			// the backoff left by the previous one.
			ReconnectController.ResetRetryDelayAndAttempts();

			if (ListOfAntelopeComponentsToReconnect.Count > 0) 
			{
				// Taken off the list before it is dispatched, since a component that reconnects at
				// once starts the next one from inside this dispatch.
				Signal next = ListOfAntelopeComponentsToReconnect [0];
				ListOfAntelopeComponentsToReconnect.RemoveAt(0);
				next.Dispatch ();

				// With messaging and presence enabled, the queue starts as [messaging, presence,
				// done]. Execute dispatches messaging, and each completion dispatches the next
				// entry. After done is dispatched the count reaches zero and the command is
				// released.
				if (ListOfAntelopeComponentsToReconnect.Count == 0) 
				{
					Release ();
				}
			}
		}
	}
}
