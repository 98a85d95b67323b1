using strange.extensions.signal.impl;

namespace IxlaRia
{
    /// <summary>
    /// Starts the DrateDor login flow.
    /// </summary>
    public class InitiateDrateDorLoginFlowSignal : Signal
    {
    }
}
