using strange.extensions.signal.impl;

namespace BravoNor.Identity
{
	/// <summary>
	/// Asks for what the game knows of each conflicting persona (SocialService.GetConflictedPersonaIDs).
	/// </summary>
	public class LookUpDataForIdentityReconciliationSignal : Signal
	{
	}
}
