/*
 * Payload-free signal type; it adds nothing to the base Signal class.
 */
using BravoNor.Common;
using BravoNor.Progression;
using strange.extensions.signal.impl;

namespace BravoNor.SplashScreen
{
    public class ShowSplashScreenSignal : Signal
    {
    }
}
