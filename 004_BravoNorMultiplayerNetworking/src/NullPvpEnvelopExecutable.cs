/*
 * An executable whose Execute does nothing at all.
 */
using BravoNor.Engine.Utilities;

namespace BravoNor.Multiplayer.Networking
{
    public class NullPvpEnvelopExecutable : IExecutable
    {
        public void Execute()
        {
        }
    }
}
