/*
 * Carries the host game's ISocialResourceLoader; IxlaRiaInterface.ViewSetResourceLoader dispatches
 * it.
 */
using strange.extensions.signal.impl;

namespace IxlaRia
{
    public class SetupResourceLoaderSignal : Signal<ISocialResourceLoader>
    {
        public SetupResourceLoaderSignal() : base()
        {
        }
    }
}
