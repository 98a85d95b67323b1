using strange.extensions.signal.impl;

namespace IxlaRia
{
    /// <summary>
    /// Dispatched by BootstrapController after its delay to connect the inbox again.
    /// </summary>
    public class RetrySetupInboxNotificationsSignal : Signal
    {
    }
}
