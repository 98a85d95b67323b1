/*
 * An executable that is handed its payload bytes before it runs.
 */
using BravoNor.Engine.Utilities;

namespace BravoNor.Multiplayer.Networking
{
    public interface IEnvelopeExecutable : IExecutable
    {
        byte[] Data { set; }
    }
}
