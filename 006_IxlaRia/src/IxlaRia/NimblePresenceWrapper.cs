/*
 * Wraps the bridge presence service: connecting, forwarding presence update, error and disconnect
 * events, broadcasting the local status string, and subscribing to other personas. An isConnected
 * flag is set from the connect result. It is cleared by a disconnect event, a real error report,
 * or DisconnectFromPresenceService. Broadcasting and subscribing check this flag before calling
 * the bridge. Bridge events reach three optional consumer callbacks set through
 * SetPresenceStatusCallback, while the connect result goes to a callback used once per connect
 * request.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace IxlaRia
{
	public class NimblePresenceWrapper : NimblePresence
	{
		private NimbleBridge_PresenceService presenceServiceInstance;

		/// <summary>
		/// Listener handles returned by the bridge, kept so the same registrations can be removed
		/// later; null when none are registered.
		/// </summary>
		private NimbleBridge_PresenceService.PresenceUpdatedListener presenceListener;

		private NimbleBridge_PresenceService.PresenceErrorListener presenceErrorListener;

		private NimbleBridge_PresenceService.PresenceDisconnectedListener presenceDisconnectedListener;

		/// <summary>
		/// Consumer callbacks from SetPresenceStatusCallback; each may be null and is then skipped.
		/// </summary>
		private Action <string, string> presenceStatusCallback;

		private Action <NimbleBridge_Error, string> presenceErrorCallback;

		private Action <NimbleBridge_MessagingService.DisconnectionReason> presenceDisconnectionCallback;

		/// <summary>
		/// One-shot callback for the next connect result.
		/// </summary>
		private Action <bool> onConnectCallback;

		private bool isConnected;

		public NimblePresenceWrapper ()
		{
			presenceServiceInstance = NimbleBridge_PresenceService.GetComponent ();

			presenceStatusCallback = null;
			presenceErrorCallback = null;
			presenceDisconnectionCallback = null;
		}

		public void ConnectToPresenceService (Action <bool> callback)
		{
			onConnectCallback = callback;
			presenceServiceInstance.Connect (OnConnect);
			// Old listeners are removed before new ones are added, so repeated connects don't
			// register duplicates.
			RemovePresenceListeners ();
			AddPresenceListeners ();
		}

		void OnConnect (NimbleBridge_Error presenceError)
		{
			// An error whose IsNull reports true means success; the callback is cleared after one
			// call.
			isConnected = presenceError.IsNull ();
			IxlaRiaLog.Log (isConnected ? "=> Nimble Presence Connected" : "=> Nimble Presence NOT Connected");

			if (onConnectCallback != null)
			{
				onConnectCallback (isConnected);
				onConnectCallback = null;
			}
		}

		public void ReconnectToPresenceService (Action <bool> callback)
		{
			// Unlike ConnectToPresenceService, listeners are refreshed before Connect is called.
			RemovePresenceListeners ();
			AddPresenceListeners ();
			onConnectCallback = callback;
			presenceServiceInstance.Connect (OnConnect);
		}

		private void AddPresenceListeners ()
		{
			presenceListener = presenceServiceInstance.AddPresenceUpdatedListener (PresenceCallback);
			presenceErrorListener = presenceServiceInstance.AddPresenceerrorListener (PresenceErrorCallback);
			presenceDisconnectedListener = presenceServiceInstance.AddPresenceDisconnectedListener (PresenceDisconnectedCallback);
		}

		private void RemovePresenceListeners ()
		{
			// Each handle is removed only if set, then all are nulled, so a second call does
			// nothing.
			if (presenceListener != null)
			{
				presenceServiceInstance.RemovePresenceUpdatedListener (presenceListener);
			}

			if (presenceErrorListener != null)
			{
				presenceServiceInstance.RemovePresenceErrorListener (presenceErrorListener);
			}

			if (presenceDisconnectedListener != null)
			{
				presenceServiceInstance.RemovePresenceDisconnectedListener (presenceDisconnectedListener);
			}
			presenceListener = null;
			presenceErrorListener = null;
			presenceDisconnectedListener = null;
		}

		public void SetPresenceStatusCallback (
			Action <string, string> statusCallback,
			Action <NimbleBridge_Error, string> errorCallback,
			Action <NimbleBridge_MessagingService.DisconnectionReason> disconnectedCallback)
		{
			presenceStatusCallback = statusCallback;
			presenceErrorCallback = errorCallback;
			presenceDisconnectionCallback = disconnectedCallback;
		}

		public void SubscribeToUserPresenceUpdates (List <string> personaIds)
		{
			// Nothing is sent when not connected or when the list is null or empty; a bridge error
			// is only logged.
			if (isConnected)
			{
				if (personaIds != null && personaIds.Count > 0)
				{
					NimbleBridge_Error error = presenceServiceInstance.Subscribe (personaIds);

					if (!error.IsNull ())
					{
						IxlaRiaLog.Log ("=> Nimble Presence SubscribeToUserPresenceUpdates returned error " + error.GetReason ());
					}
				}
				else
				{
					IxlaRiaLog.Log ("=> Nimble Presence SubscribeToUserPresenceUpdates personas is empty or null");
				}
			}
			else
			{
				IxlaRiaLog.LogWarning ("=> Nimble Presence is not ready");
			}
		}

		public bool UnsubscribeToUserPresenceUpdates (List <string> personaIds)
		{
			// Returns true only for a non-empty list that the bridge accepts without error;
			// isConnected is not checked here.
			if (personaIds != null && personaIds.Count > 0)
			{
				NimbleBridge_Error error = presenceServiceInstance.Unsubscribe (personaIds);

				if (!error.IsNull ())
				{
					return false;
				}
			}
			else
			{
				return false;
			}

			return true;
		}

		public void DisconnectFromPresenceService ()
		{
			isConnected = false;
			RemovePresenceListeners ();
			presenceServiceInstance.Disconnect ();
		}

		public void BroadcastStatus (string statusString, Action <bool> callback = null)
		{
			if (isConnected)
			{
				presenceServiceInstance.UpdateStatus (statusString);
				IxlaRiaLog.Log ("=> Nimble Presence Broadcasting " + statusString);
			}
			else
			{
				IxlaRiaLog.LogError ("=> Nimble Presence not connected");
			}

			// The callback receives isConnected even when nothing was sent, so false means the
			// status was not broadcast.
			if (callback != null)
			{
				callback (isConnected);
			}
		}

		public void PresenceDisconnectedCallback (NimbleBridge_MessagingService.DisconnectionReason disconnectionReason)
		{
			// Listeners are dropped after notifying the consumer, so a reconnect must add them
			// again.
			isConnected = false;
			IxlaRiaLog.LogError ("=> Nimble Presence disconnected due to " + disconnectionReason.ToString ());
			if (presenceDisconnectionCallback != null)
			{
				presenceDisconnectionCallback (disconnectionReason);
			}
			RemovePresenceListeners ();
		}

		private void PresenceCallback (string personaId, string statusString)
		{
			if (presenceStatusCallback != null)
			{
				presenceStatusCallback (personaId, statusString);
			}
		}

		private void PresenceErrorCallback (NimbleBridge_Error error, string data)
		{
			// Only a real error marks the service disconnected, but the consumer callback sees
			// every report.
			if (!error.IsNull ())
			{
				isConnected = false;
			}

			if (presenceErrorCallback != null)
			{
				presenceErrorCallback (error, data);
			}
		}
	}
}
