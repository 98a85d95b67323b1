/*
 * Dispatched after a delay by BootstrapController; it triggers
 * CustomMessageServiceSetupRetryCommand.
 */
using strange.extensions.signal.impl;

namespace IxlaRia
{
    public class RetrySetupMessagingServiceSignal : Signal
    {
        public RetrySetupMessagingServiceSignal()
            : base()
        {
        }
    }
}
