/*
 * Defines how an action is put off until a valid auth token is available.
 */
using System;

namespace BravoNor.Multiplayer.Identity
{
    public interface ValidAuthTokenChecker
    {
        void InvokeWhenReady(Action action);
    }
}
