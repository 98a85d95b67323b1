using strange.extensions.signal.impl;

namespace IxlaRia
{
    /// <summary>
    /// Connects the messaging service during the boot flow (CustomMessageServiceSetupCommand).
    /// </summary>
    public class CustomMessageServiceSetupSignal : Signal
    {
    }
}
