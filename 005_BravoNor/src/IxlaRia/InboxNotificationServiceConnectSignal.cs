using strange.extensions.signal.impl;

namespace IxlaRia
{
    /// <summary>
    /// Connects the inbox during the boot flow and on reconnect (InboxNotificationServiceConnectCommand).
    /// </summary>
    public class InboxNotificationServiceConnectSignal : Signal
    {
    }
}
