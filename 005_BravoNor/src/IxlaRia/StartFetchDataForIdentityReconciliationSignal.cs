using System.Collections.Generic;
using strange.extensions.signal.impl;

namespace IxlaRia
{
    /// <summary>
    /// Asks the game for its data on the conflicting personas (their ids).
    /// </summary>
    public class StartFetchDataForIdentityReconciliationSignal : Signal<List<string>>
    {
    }
}
