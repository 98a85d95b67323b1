/*
 * An executable that does nothing, returned for unrecognized responses.
 */
using BravoNor.Core.Services;
using BravoNor.Engine.Utilities;

namespace BravoNor.Multiplayer.Networking
{
    public class NullExecutable : IExecutable
    {
        public void Execute()
        {
        }
    }
}
