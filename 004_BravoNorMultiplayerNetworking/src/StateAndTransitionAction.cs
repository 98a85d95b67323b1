/*
 * Pairs a state value with the action to run on moving to it.
 */
using System;

namespace BravoNor.Multiplayer.Networking
{
    internal struct StateAndTransitionAction<T>
    {
        public T State;
        public Action TransitionAction;
    }
}
