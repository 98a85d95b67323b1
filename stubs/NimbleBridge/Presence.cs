// Stand-in for the Nimble SDK's presence service: the persona's broadcast status and the statuses of
// the personas it subscribes to. In memory for the run: a subscriber hears the statuses this run
// knows (its own broadcast included).
using System.Collections.Generic;
using System.Linq;

public class NimbleBridge_PresenceService
{
	public delegate void ConnectCallback(NimbleBridge_Error error);
	public delegate void PresenceUpdatedCallback(string personaId, string status);
	public delegate void PresenceErrorCallback(NimbleBridge_Error error, string data);
	public delegate void PresenceDisconnectedCallback(NimbleBridge_MessagingService.DisconnectionReason reason);

	public class PresenceUpdatedListener { internal PresenceUpdatedCallback callback; }
	public class PresenceErrorListener { internal PresenceErrorCallback callback; }
	public class PresenceDisconnectedListener { internal PresenceDisconnectedCallback callback; }

	readonly List<PresenceUpdatedListener> updated = new List<PresenceUpdatedListener>();
	readonly List<PresenceErrorListener> errors = new List<PresenceErrorListener>();
	readonly List<PresenceDisconnectedListener> disconnected = new List<PresenceDisconnectedListener>();
	readonly Dictionary<string, string> statuses = new Dictionary<string, string>();
	readonly HashSet<string> subscribed = new HashSet<string>();
	bool connected;

	public static NimbleBridge_PresenceService GetComponent() { return NimbleBridgeRuntime.World.Presence; }

	public void Connect(ConnectCallback callback)
	{
		NimbleBridgeRuntime.Later(() =>
		{
			if (NimbleBridgeRuntime.FailOnce("presence"))
			{
				callback(new NimbleBridge_Error(1001, "Presence connect timed out", "Presence"));
				return;
			}
			connected = NimbleBridgeRuntime.World.Nexus.IsReady;
			callback(connected ? NimbleBridge_Error.None() : new NimbleBridge_Error(1002, "Nexus not logged in", "Presence"));
		});
	}

	public void Disconnect()
	{
		if (!connected)
		{
			return;
		}
		connected = false;
		subscribed.Clear();
		NimbleBridgeRuntime.Later(() =>
		{
			foreach (var l in disconnected.ToArray())
			{
				l.callback(NimbleBridge_MessagingService.DisconnectionReason.EXPLICIT_DISCONNECT);
			}
		});
	}

	NimbleBridge_Error NotConnected() { return new NimbleBridge_Error(107, "Presence not connected", "Presence"); }

	/// <summary>Subscribes to the personas' statuses; those already known are sent on a later frame.</summary>
	public NimbleBridge_Error Subscribe(List<string> personaIds)
	{
		if (!connected)
		{
			return NotConnected();
		}
		foreach (var id in personaIds)
		{
			subscribed.Add(id);
			string status;
			if (statuses.TryGetValue(id, out status))
			{
				Notify(id, status);
			}
		}
		return NimbleBridge_Error.None();
	}

	public NimbleBridge_Error Unsubscribe(List<string> personaIds)
	{
		if (!connected)
		{
			return NotConnected();
		}
		subscribed.ExceptWith(personaIds);
		return NimbleBridge_Error.None();
	}

	/// <summary>Broadcasts the persona's status to those subscribed to it.</summary>
	public void UpdateStatus(string status)
	{
		var self = NimbleBridgeRuntime.World.Nexus.PersonaId;
		if (!connected || self == null)
		{
			NimbleBridgeRuntime.Later(() =>
			{
				foreach (var l in errors.ToArray())
				{
					l.callback(NotConnected(), status);
				}
			});
			return;
		}
		Publish(self, status);
	}

	/// <summary>A persona's status reaches those subscribed to it (the other players' broadcasts are played by the tests).</summary>
	internal void Publish(string personaId, string status)
	{
		statuses[personaId] = status;
		if (subscribed.Contains(personaId))
		{
			Notify(personaId, status);
		}
	}

	internal string StatusOf(string personaId)
	{
		string status;
		return statuses.TryGetValue(personaId, out status) ? status : null;
	}

	void Notify(string personaId, string status)
	{
		NimbleBridgeRuntime.Later(() =>
		{
			foreach (var l in updated.ToArray())
			{
				l.callback(personaId, status);
			}
		});
	}

	public PresenceUpdatedListener AddPresenceUpdatedListener(PresenceUpdatedCallback callback)
	{
		var l = new PresenceUpdatedListener { callback = callback };
		updated.Add(l);
		return l;
	}

	public PresenceErrorListener AddPresenceerrorListener(PresenceErrorCallback callback)
	{
		var l = new PresenceErrorListener { callback = callback };
		errors.Add(l);
		return l;
	}

	public PresenceDisconnectedListener AddPresenceDisconnectedListener(PresenceDisconnectedCallback callback)
	{
		var l = new PresenceDisconnectedListener { callback = callback };
		disconnected.Add(l);
		return l;
	}

	public void RemovePresenceUpdatedListener(PresenceUpdatedListener listener) { updated.Remove(listener); }
	public void RemovePresenceErrorListener(PresenceErrorListener listener) { errors.Remove(listener); }
	public void RemovePresenceDisconnectedListener(PresenceDisconnectedListener listener) { disconnected.Remove(listener); }
}
