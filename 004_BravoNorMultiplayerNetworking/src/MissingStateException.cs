/*
 * Raised by BasicStateMachine when the current state name has no registered entry.
 */
using System;

namespace BravoNor.Multiplayer.Networking
{
    public class MissingStateException : Exception
    {
        public MissingStateException(string message) : base(message)
        {
        }
    }
}
