/*
 * Carries the host game's ISocialLocalizer; IxlaRiaInterface.ViewSetLocalizer dispatches it.
 */
using strange.extensions.signal.impl;

namespace IxlaRia
{
    public class SetupLocalizerSignal : Signal<ISocialLocalizer>
    {
        public SetupLocalizerSignal() : base()
        {
        }
    }
}
