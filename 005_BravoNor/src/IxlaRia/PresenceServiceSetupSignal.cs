using strange.extensions.signal.impl;

namespace IxlaRia
{
    /// <summary>
    /// Connects the presence service during the boot flow (PresenceServiceSetupCommand).
    /// </summary>
    public class PresenceServiceSetupSignal : Signal
    {
    }
}
