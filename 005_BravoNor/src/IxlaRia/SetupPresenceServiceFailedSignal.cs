/*
 * Argument-less signal that BootstrapBinder maps to PresenceServiceSetupFailedCommand.
 */
using strange.extensions.signal.impl;

namespace IxlaRia
{
    public class SetupPresenceServiceFailedSignal : Signal
    {
        public SetupPresenceServiceFailedSignal()
            : base()
        {
        }
    }
}
