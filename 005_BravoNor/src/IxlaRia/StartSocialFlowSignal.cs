/*
 * Argument-less signal that BootstrapBinder maps to StartSocialFlowCommand.
 */
using strange.extensions.signal.impl;

namespace IxlaRia
{
    public class StartSocialFlowSignal : Signal
    {
        public StartSocialFlowSignal() : base()
        {
        }
    }
}
