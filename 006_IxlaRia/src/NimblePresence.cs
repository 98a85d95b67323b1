/*
 * Declares the presence calls the framework makes. Connecting and reconnecting report a success
 * flag, and status, error and disconnection events go to the callbacks given to
 * SetPresenceStatusCallback.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// The presence service as the framework uses it (NimblePresenceWrapper).
/// </summary>
public interface NimblePresence
{
	void ConnectToPresenceService(Action<bool> callback);
	void ReconnectToPresenceService(Action<bool> callback);
	void SetPresenceStatusCallback(Action<string, string> statusCallback, Action<NimbleBridge_Error, string> errorCallback, Action<NimbleBridge_MessagingService.DisconnectionReason> disconnectedCallback);
	void SubscribeToUserPresenceUpdates(List<string> personaIds);
	bool UnsubscribeToUserPresenceUpdates(List<string> personaIds);
	void DisconnectFromPresenceService();
	void BroadcastStatus(string statusString, Action<bool> callback = null);
}
