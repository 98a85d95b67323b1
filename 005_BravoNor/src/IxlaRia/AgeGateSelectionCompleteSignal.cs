/*
 * Argument-less signal that BootstrapBinder binds to a sequence: FetchCoppaInfoCommand, then
 * PresenceBroadcastAfterCoppaCommand.
 */
using strange.extensions.signal.impl;

namespace IxlaRia
{
    public class AgeGateSelectionCompleteSignal : Signal
    {
        public AgeGateSelectionCompleteSignal()
            : base()
        {
        }
    }
}
