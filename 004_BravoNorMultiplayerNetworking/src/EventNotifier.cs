/*
 * Subscribes, unsubscribes and raises callbacks keyed by event name strings.
 */
using System;

namespace BravoNor.Multiplayer.Networking
{
    public interface EventNotifier
    {
        void SubscribeForEvent(String connectionEvent, Action action);
        void UnsubscribeFromEvent(String connectionEvent, Action action);
        void NotifyOfEvent(String eventKey);
    }
}
