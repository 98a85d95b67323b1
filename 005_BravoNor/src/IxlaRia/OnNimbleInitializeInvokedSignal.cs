/*
 * Argument-less signal that BootstrapBinder makes a singleton and maps to FetchCoppaInfoCommand.
 */
using strange.extensions.signal.impl;

namespace IxlaRia
{
    public class OnNimbleInitializeInvokedSignal : Signal
    {
        public OnNimbleInitializeInvokedSignal()
            : base()
        {
        }
    }
}
