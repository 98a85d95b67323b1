/*
 * Adapts the bridge Nexus persona service to the NimbleNexus interface by forwarding each call
 * unchanged to the component fetched in the constructor. Persona lookups, display name changes and
 * status listeners report through the bridge's callback delegates. The Get methods return the
 * bridge's current values directly.
 */
using System.Collections.Generic;
using UnityEngine;

public class NimbleNexusWrapper : NimbleNexus
{
	private readonly NimbleBridge_NexusService WrappedNexusService;

	public NimbleNexusWrapper ()
	{
		// GetComponent is called once, so every call goes to the same service instance.
		WrappedNexusService = NimbleBridge_NexusService.GetComponent ();
	}

	/// <summary>
	/// Hands back the bridge's error from initialization instead of throwing.
	/// </summary>
	public NimbleBridge_Error Initialize (
		string anonymousSecretKey,
		NimbleBridge_NexusService.PersonaConflictCallback callback)
	{
		return WrappedNexusService.Initialize (anonymousSecretKey, callback);
	}

	public void RequestPersona (NimbleBridge_NexusService.PersonaCallback callback)
	{
		WrappedNexusService.RequestPersona (callback);
	}

	public void RequestPersonaForFriends (string authenticatorType, HashSet<string> friendIds, NimbleBridge_NexusService.PersonasCallback callback)
	{
		WrappedNexusService.RequestPersonaForFriends (authenticatorType, friendIds, callback);
	}

	////Contextual Bridge Methods
	public NimbleBridge_NexusPersona GetPersona ()
	{
		return WrappedNexusService.GetPersona ();
	}

	public string GetDisplayName ()
	{
		return WrappedNexusService.GetDisplayName ();
	}

	public void SetDisplayName (string displayName, NimbleBridge_NexusService.DisplayNameCallback callback)
	{
		WrappedNexusService.SetDisplayName (displayName, callback);
	}

	public void GetPersonaByDisplayName (string displayName, NimbleBridge_NexusService.PersonaListCallback callback)
	{
		WrappedNexusService.RequestPersonaForDisplayName (displayName, callback);
	}

	public NimbleBridge_NexusService.StatusInfo GetStatusInfo ()
	{
		return WrappedNexusService.GetStatusInfo ();
	}

	public string GetAccessToken ()
	{
		return WrappedNexusService.GetAccessToken ();
	}

	/// <summary>
	/// The returned handle is what RemoveStatusUpdateListener needs to unregister this callback.
	/// </summary>
	public NimbleBridge_NexusService.StatusUpdateListener AddStatusUpdateListener (NimbleBridge_NexusService.StatusUpdateCallback callback)
	{
		return WrappedNexusService.AddStatusUpdateListener (callback);
	}

	public HashSet<string> GetLoggedInAuthenticators ()
	{
		return WrappedNexusService.GetLoggedInAuthenticators ();
	}

	public void RequestPersonaForPersonaIds (HashSet<string> personaIds, NimbleBridge_NexusService.PersonasCallback callback)
	{
		WrappedNexusService.RequestPersonaForPersonaIds (personaIds, callback);
	}

	public void RemoveStatusUpdateListener (NimbleBridge_NexusService.StatusUpdateListener listener)
	{
		WrappedNexusService.RemoveStatusUpdateListener (listener);
	}

	/// <summary>
	/// Ready only when the bridge status value, cast to int, equals 3; every other status counts as
	/// not ready.
	/// </summary>
	public bool IsReady {
		get {
			return 3 == (int)GetStatusInfo ().status;
		}
	}
}
