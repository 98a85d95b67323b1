using strange.extensions.signal.impl;

namespace IxlaRia
{
    /// <summary>
    /// Logs the player out of DrateDor.
    /// </summary>
    public class LogoutOfDrateDorSignal : Signal
    {
    }
}
