/*
 * Dispatched after a delay by BootstrapController; it triggers PresenceServiceSetupRetryCommand.
 */
using strange.extensions.signal.impl;

namespace IxlaRia
{
    public class RetrySetupPresenceServiceSignal : Signal
    {
        public RetrySetupPresenceServiceSignal()
            : base()
        {
        }
    }
}
