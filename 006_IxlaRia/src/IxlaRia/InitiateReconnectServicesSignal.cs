/*
 * Parameterless signals: one starts the service reconnect chain, and the other three mark the
 * messaging, presence and notification services as reconnected.
 */
using strange.extensions.signal.impl;

namespace IxlaRia
{
    public class InitiateReconnectServicesSignal : Signal
    {
    }

    public class NotificationServiceReconnectedSignal : Signal
    {
    }

    public class PresenceServiceReconnectedSignal : Signal
    {
    }
    
    public class MessagingServiceReconnectedSignal : Signal
    {
    }
}
