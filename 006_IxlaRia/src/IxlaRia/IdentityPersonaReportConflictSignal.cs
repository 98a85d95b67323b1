using strange.extensions.signal.impl;

namespace IxlaRia
{
	/// <summary>
	/// Nimble found the player's identity tied to more than one persona; the resolver settles it.
	/// </summary>
	public class IdentityPersonaReportConflictSignal : Signal<PersonaConflictResolverWrapper>
	{
	}
}
