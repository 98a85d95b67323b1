using System;
using BravoNor.Engine;

namespace BravoNor.Multiplayer.Networking
{
    /// <summary>
    /// Sends a serialized command tagged with a type name such as "PlayCard".
    /// </summary>
    public interface PvPGameConnector
    {
        void Send(String type, byte[] bytes);
        /// <summary>
        /// onSuccess runs when the server accepts the command, onFailure when it finally fails.
        /// </summary>
        void Send(String type, byte[] bytes, Action onSuccess, Action onFailure);
    }
}
