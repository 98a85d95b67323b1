/*
 * Forwards a play to the opponent as a serialized game command over the game connector. It reports
 * success right after sending, without waiting for any reply.
 */
using BravoNor.Core.Services;
using BravoNor.Engine;
using BravoNor.Engine.Dtos;

namespace BravoNor.Multiplayer.Networking
{
    public class RemoteHorribleFailureService : BaseService, HorribleFailureService {
        [Inject]
        public PvPGameConnector GameConnector { private get; set; }

        [Inject]
        public ISerializationPlatform Serializer { private get; set; }

        public override void Process(Play play)
        {
            // Builds the same command shape as GameCommandSerializer, but calls the serialization
            // platform directly.
            GameCommandDto command = new GameCommandDto();
            command.Play = play;
            byte[] data = Serializer.Serialize(command);
            GameConnector.Send("Play", data);
            DispatchSuccessDelegate();
        }
    }
}
