using strange.extensions.signal.impl;

namespace IxlaRia
{
    /// <summary>
    /// The game's data for the conflicting identities has arrived.
    /// </summary>
    public class OnCompleteFetchDataForIdentityReconciliationSignal : Signal<IdentityData[]>
    {
    }
}
