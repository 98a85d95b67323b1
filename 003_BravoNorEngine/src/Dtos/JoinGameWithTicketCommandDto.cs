/*
 * Standalone protobuf contract, not a GameCommandDto, carrying one Ticket string as field 1.
 */
using ProtoBuf;

namespace BravoNor.Engine.Dtos {
    [ProtoContract]
    public class JoinGameWithTicketCommandDto {
        [ProtoMember(1)]
        public string Ticket;
    }
}
