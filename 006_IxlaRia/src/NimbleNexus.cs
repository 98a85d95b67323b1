/*
 * Declares the identity calls the framework makes on the platform's persona service. Lookups and
 * display-name changes answer through bridge callbacks, while the Get members and IsReady return
 * their values directly. Initialize takes a persona-conflict callback along with its key and
 * returns a bridge error instead of throwing.
 */
using System.Collections.Generic;

/// <summary>
/// The platform identity service as the framework uses it (NimbleNexusWrapper).
/// </summary>
public interface NimbleNexus
{
	NimbleBridge_Error Initialize(string anonymousSecretKey, NimbleBridge_NexusService.PersonaConflictCallback callback);
	void RequestPersona(NimbleBridge_NexusService.PersonaCallback callback);
	void RequestPersonaForFriends(string authenticatorType, HashSet<string> friendIds, NimbleBridge_NexusService.PersonasCallback callback);
	void RequestPersonaForPersonaIds(HashSet<string> personaIds, NimbleBridge_NexusService.PersonasCallback callback);
	NimbleBridge_NexusPersona GetPersona();
	string GetDisplayName();
	void SetDisplayName(string displayName, NimbleBridge_NexusService.DisplayNameCallback callback);
	void GetPersonaByDisplayName(string displayName, NimbleBridge_NexusService.PersonaListCallback callback);
	NimbleBridge_NexusService.StatusInfo GetStatusInfo();
	string GetAccessToken();
	/// <summary>
	/// The returned listener is the handle that RemoveStatusUpdateListener takes to stop these
	/// updates.
	/// </summary>
	NimbleBridge_NexusService.StatusUpdateListener AddStatusUpdateListener(NimbleBridge_NexusService.StatusUpdateCallback callback);
	void RemoveStatusUpdateListener(NimbleBridge_NexusService.StatusUpdateListener listener);
	HashSet<string> GetLoggedInAuthenticators();
	bool IsReady { get; }
}
