/*
 * Keeps a list of callbacks for each event name and runs them when that name is notified.
 * Subscriptions with an empty name or a null action are ignored. The same action may be added more
 * than once, and it then runs once per subscription.
 */
using System;
using System.Collections.Generic;

namespace BravoNor.Multiplayer.Networking
{
    public class EventNotifierImpl : EventNotifier
    {
        private readonly Dictionary<string, List<Action>> ConnectionEventSubscribers = new Dictionary<string, List<Action>>();

        public void SubscribeForEvent(string connectionEvent, Action action)
        {
            if (string.IsNullOrEmpty(connectionEvent)) return;
            if (action == null) return;
            if (ConnectionEventSubscribers.ContainsKey(connectionEvent))
            {
                ConnectionEventSubscribers[connectionEvent].Add(action);
            }
            else
            {
                ConnectionEventSubscribers.Add(connectionEvent, new List<Action> {action});
            }
        }

        public void UnsubscribeFromEvent(string connectionEvent, Action action)
        {
            if (ConnectionEventSubscribers.ContainsKey(connectionEvent))
            {
                // List.Remove drops only the first matching entry, so an action subscribed twice
                // needs two unsubscribes. An emptied list stays in the dictionary.
                ConnectionEventSubscribers[connectionEvent].Remove(action);
            }
        }

        public void NotifyOfEvent(string key)
        {
            if (ConnectionEventSubscribers.ContainsKey(key))
            {
                // Copying the collection before enumerating to avoid issues if the collection is modified during enumeration (i.e unsubscribe is called)
                foreach (var action in ConnectionEventSubscribers[key].ToArray())
                {   
                    // Actions run in subscription order. An action added during this loop does not
                    // run until the next notification.
                    action.Invoke();
                }
            }
        }
    }
}
