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
    }
}
