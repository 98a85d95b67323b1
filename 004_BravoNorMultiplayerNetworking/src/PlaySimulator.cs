/*
 * Defines how a play is carried out and reported back to the remote play service.
 */
using BravoNor.Engine.Dtos;

namespace BravoNor.Multiplayer.Networking
{
    public interface PlaySimulator {
        void Simulate(Play play, RemotePlayService service);
    }
}
