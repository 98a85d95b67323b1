/*
 * Serializes a play to bytes by wrapping it in a game command DTO and passing that to the
 * serialization platform, so the bytes encode the command rather than the bare play.
 */
using BravoNor.Engine.Dtos;

namespace BravoNor.Multiplayer.Networking
{
    public class GameCommandSerializer {

        [Inject]
        public ISerializationPlatform Serializer { private get; set; }

        public byte[] SerializePlay(Play play)
        {
            GameCommandDto command = new GameCommandDto();
            command.Play = play;
            byte[] data = Serializer.Serialize (command);

            return data;
        }
    }
}
