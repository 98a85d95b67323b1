using strange.extensions.signal.impl;

namespace IxlaRia
{
    /// <summary>
    /// Shows, hides or toggles the identity conflict resolver.
    /// </summary>
    public class IdentityPersonaConflictResolverSetVisibilitySignal : Signal<SocialViewVisibilityParams>
    {
    }
}
