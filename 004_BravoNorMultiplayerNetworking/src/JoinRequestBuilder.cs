/*
 * Builds the binary join-game message. The ticket goes into a JoinGameWithTicketCommandDto, and
 * that DTO is serialized. The resulting bytes become the Data of a PvpEnvelopeMessage marked as a
 * JoinGame command, which is serialized again.
 */
using BravoNor.Engine.Dtos;

namespace BravoNor.Multiplayer.Networking
{
    public class JoinRequestBuilder
    {
        private readonly ISerializationPlatform SerializationPlatform;

        public JoinRequestBuilder(ISerializationPlatform serializationPlatform)
        {
            SerializationPlatform = serializationPlatform;
        }

        public byte[] BuildJoinGameRequest(string ticket)
        {
            var joinData = new JoinGameWithTicketCommandDto()
            {
                Ticket = ticket
            };

            // Data holds bytes that are already serialized, so the payload is encoded twice: once
            // alone and once inside the envelope.
            var envelopeMessage = new PvpEnvelopeMessage()
            {
                Type = "Command",
                DataType = "JoinGame",
                Data = SerializationPlatform.Serialize(joinData)
            };

            return SerializationPlatform.Serialize(envelopeMessage);
        }
    }
}
