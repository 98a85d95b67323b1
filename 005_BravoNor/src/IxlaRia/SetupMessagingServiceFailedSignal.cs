/*
 * Argument-less signal that BootstrapBinder maps to CustomMessageServiceSetupFailedCommand.
 */
using strange.extensions.signal.impl;

namespace IxlaRia
{
    public class SetupMessagingServiceFailedSignal : Signal
    {
        public SetupMessagingServiceFailedSignal()
            : base()
        {
        }
    }
}
