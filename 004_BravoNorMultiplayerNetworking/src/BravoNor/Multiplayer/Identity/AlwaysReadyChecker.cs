/*
 * Auth checker that treats the token as always ready and runs the action immediately and
 * synchronously.
 */
using System;

namespace BravoNor.Multiplayer.Identity
{
    public class AlwaysReadyChecker : ValidAuthTokenChecker
    {
        public void InvokeWhenReady(Action actionToInvoke)
        {
            actionToInvoke();
        }
    }
}
